/*
 * Runs one of three command-line verbs and writes its result to standard output, so a calling
 * process can read it. The first argument picks the branch, and the argument count must match it
 * exactly. Any other combination prints the usage line on standard error and exits with 2; every
 * handled branch exits with 0.
 */
using System;
using System.Windows.Forms;

namespace EEG
{
    static class Program
    {
        /// <summary>
        /// lang [tag] | update text caption icon | download db set record uri localfile
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            string sCommand = args.Length > 0 ? args[0] : "";

            if (sCommand == "lang" && args.Length <= 2)
            {
                if (args.Length == 2)
                    LanguageSet.SetLang(args[1]);
                Console.WriteLine(LanguageSet.GetLang());
            }
            else if (sCommand == "update" && args.Length == 4)
            {
                // Enum.Parse ignores case here, so "warning" and "Warning" both name the same
                // icon. An unknown name throws ArgumentException before any dialog opens.
                MessageBoxIcon icon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), args[3], true);
                using (LiveUpdateConfirmForm form = new LiveUpdateConfirmForm(args[1], args[2], icon))
                {
                    Console.WriteLine(form.ShowDialog() + " IgnoreUpdate=" + form.IgnoreUpdate);
                }
            }
            else if (sCommand == "download" && args.Length == 6)
            {
                using (DownloadForm form = new DownloadForm(args[1], args[2], args[3], args[4], args[5]))
                {
                    Console.WriteLine(form.ShowDialog() + " " + form.s_sDownloadFailed);
                }
            }
            else
            {
                Console.Error.WriteLine("usage: EEG.exe lang [tag] | update <text> <caption> <icon name> | download <db> <set> <record> <uri> <local file>");
                return 2;
            }
            return 0;
        }
    }
}
