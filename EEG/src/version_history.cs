/*
 * Holds release notes as private static methods. Each method returns one verbatim string that
 * starts with a version heading, followed by numbered change items.
 */
namespace EEG
{
    class version_history
    {
        /// <summary>
        /// A verbatim literal keeps its line breaks and the leading spaces of every continuation
        /// line, so the source indentation becomes part of the returned text. Re-indenting these
        /// lines changes the output.
        /// </summary>
        private static string V_20160412()
        {
            return @"20160412 - v0.0.5.46

    1. Support Telec analysis";
        }

        private static string V_20160329()
        {
            return @"20160329 - v0.0.5.45

    1. Support export data for SnapEEG
    2. PPV analysis for spike/seizure driven by breath record";
        }

        private static string V_20160328()
        {
            return @"20160328 - v0.0.5.44

    1. Support Diagnostic mode
    2. Support lead-off window
    3. Support pop-up window when shortcuts are protected";
        }

        private static string V_20151028()
        {
            return @"20151028 - v0.0.5.43

    1. New marker B (anesthetic blockage), E (Shock End), H (heart rate abnormal), S (shock), V (Ventilator disconnect)";
        }

        private static string V_20151027()
        {
            return @"20151027 - v0.0.5.42

    1. New GUI icon
    2. Change the file format of EEG/Raw to collect sample count";
        }

        /// <summary>
        /// The blank lines between items here are part of the string, unlike entries whose items
        /// sit on consecutive lines.
        /// </summary>
        private static string V_20151026()
        {
            return @"20151026 - v0.0.5.41

    1. Frame sample timestamp is obsolete

    2. Close GPIS data files when signal interrupted";
        }

        private static string V_20151023()
        {
            return @"20151023 - v0.0.5.40

    1. Clean code, remove unused files";
        }

        /// <summary>
        /// Lines nested under an item are indented further in the source, and that extra
        /// indentation appears in the returned text as well.
        /// </summary>
        private static string V_20151021()
        {
            return @"20151021 - v0.0.5.39

    1. Revert

        Revert amplitude threshold for no-shock detection

        Limited amplitude range for spike detection";
        }

        private static string V_20151020()
        {
            return @"20151020 - v0.0.5.38

    1. Change text for file existing check";
        }

        private static string V_20151019()
        {
            return @"20151019 - v0.0.5.37

    1. Page design setting for printer

    2. Support seperated channel order for NicoletOne";
        }

        private static string V_20151015()
        {
            return @"20151015 - v0.0.5.36

    1. Shut down secg when summary failed

    2. Fixed suppression ratio calculation";
        }

        /// <summary>
        /// Characters such as semicolons and "&lt;=" need no escaping in a verbatim string. Only a
        /// double quote would have to be written twice. The trailing space after the second
        /// semicolon is also kept in the text.
        /// </summary>
        private static string V_20151014()
        {
            return @"20151014 - v0.0.5.35

    1. Clean and format text

    2. New page setting for printing

        Set default page top-margin and bottom-margin 0.3 inch ;
        Set default page left-margin and right-margin 0.5 inch ; 

    3. Fixed an error in scrolling control

    4. Mouse current value movement Tooltip <= 100";
        }
    }
}
