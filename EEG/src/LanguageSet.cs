/*
 * Stores the interface language as a string value under a per-user registry key and reads it back,
 * falling back to English. GetLang reads whatever SetLang last wrote, so the two methods share
 * only that registry value.
 */
using Microsoft.Win32;
using System.Management;

namespace EEG
{
   class LanguageSet
    {
        const string c_sSECGKeyName = @"Software\Mivoza\SECG";
        const string c_sLangValueName = @"Language";

        /// <summary>
        /// Returns "en" unless the stored value is exactly one of the two Chinese tags. The
        /// comparison is case-sensitive, so "zh-hans", an empty value or any other tag also yields
        /// "en".
        /// </summary>
        public static string GetLang()
        {
            string sLang = "en";

            RegistryKey key = Registry.CurrentUser.OpenSubKey(c_sSECGKeyName);

            if (key != null)
            {
                object objLang = key.GetValue(c_sLangValueName);
                // The key is closed as soon as the value object is read, because the rest of the
                // method only needs that object.
                key.Close();

                if (objLang != null)
                {
                    string sKeyLang = objLang.ToString();

                    if ((sKeyLang == "zh-Hans") || (sKeyLang == "zh-Hant"))
                    {
                        sLang = sKeyLang;
                    }
                }
            }

            return sLang;
        }

        public static void SetLang(string sLang)
        {
            // CreateSubKey opens the key or creates it if it is absent. Any string is written
            // unchecked, and GetLang reads an unsupported value back as "en".
            using(RegistryKey key=Registry.CurrentUser.CreateSubKey(c_sSECGKeyName))
            {
                key.SetValue(c_sLangValueName, sLang);
            }
        }

    }
}
