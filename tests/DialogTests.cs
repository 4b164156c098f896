/*
 * Exercises the EEG dialogs both in process and through the built program. The dialog tests hook
 * Shown so that clicks happen inside the modal loop, then read the DialogResult and the form's
 * public fields. The download test drives DownloadForm against LocalHttp in three cases: a full
 * file, a 404 and a cancelled slow transfer. The language test starts EEG.exe under mono with one
 * fresh HOME, so each run sees the setting stored by the run before it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EEG;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Passing true searches nested containers too. If the name is absent, [0] throws
        /// IndexOutOfRangeException and the test fails.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>Shows the dialog and, once it is on screen, lets answer act on it.</summary>
        static DialogResult Show(Form form, Action answer)
        {
            // The handler must be attached before ShowDialog. It runs inside the modal loop, so a
            // click that closes the form makes ShowDialog return.
            form.Shown += (s, e) => answer();
            return form.ShowDialog();
        }

        static int[] Pixels(Icon icon)
        {
            Bitmap bitmap = icon.ToBitmap();
            // Flattens the bitmap row by row: index i maps to column i % Width and row i / Width.
            // For example, a 32x32 icon gives 1024 ARGB values that Assert.Equal can compare.
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).ToArray();
        }

        [Fact]
        public void DialogsOpenWithTheirResourcesAndTheProgramsIcon()
        {
            int[] programIcon = Pixels(Icon.ExtractAssociatedIcon(Application.ExecutablePath));
            using (LiveUpdateConfirmForm update = new LiveUpdateConfirmForm("text", "caption", MessageBoxIcon.Question))
            {
                Assert.Equal("Yes", Find<Button>(update, "buttonYes").Text);
                Assert.Equal("No", Find<Button>(update, "buttonNo").Text);
                Assert.NotEqual("", Find<CheckBox>(update, "checkIgnore").Text);
                // The icons are separate objects, so they are compared pixel by pixel.
                Assert.Equal(programIcon, Pixels(update.Icon));
            }
            using (DownloadForm download = new DownloadForm("db", "set", "record", "http://127.0.0.1/", "file"))
                Assert.Equal(programIcon, Pixels(download.Icon));
        }

        [Fact]
        public void UpdateDialogAnswersByItsButtons()
        {
            using (LiveUpdateConfirmForm form = new LiveUpdateConfirmForm("Update now?", "Live Update", MessageBoxIcon.Warning))
            {
                DialogResult result = Show(form, () =>
                {
                    Find<CheckBox>(form, "checkIgnore").Checked = true;
                    Find<Button>(form, "buttonYes").PerformClick();
                });
                Assert.Equal(DialogResult.Yes, result);
                Assert.True(form.IgnoreUpdate);
            }
            using (LiveUpdateConfirmForm form = new LiveUpdateConfirmForm("Update now?", "Live Update", MessageBoxIcon.Error))
            {
                Assert.Equal(DialogResult.No, Show(form, () => Find<Button>(form, "buttonNo").PerformClick()));
                Assert.False(form.IgnoreUpdate);
            }
            // The constructor must reject MessageBoxIcon.None.
            Assert.Throws<InvalidEnumArgumentException>(() => new LiveUpdateConfirmForm("t", "c", MessageBoxIcon.None));
        }

        [Fact]
        public void DownloadDialogSavesTheFileOrRemovesIt()
        {
            // GetTempFileName creates the file. Deleting it leaves a unique path that does not
            // exist yet, so the later File.Exists checks are meaningful.
            string file = Path.GetTempFileName();
            File.Delete(file);
            byte[] data = new byte[300000];
            // Seed 1 gives the same bytes on every run.
            new Random(1).NextBytes(data);
            using (LocalHttp server = new LocalHttp())
            {
                server.Files["/100.dat"] = data;
                using (DownloadForm form = new DownloadForm("db", "set", "100", server.Url + "100.dat", file))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    Assert.Null(form.s_sDownloadFailed);
                    Assert.Equal(data, File.ReadAllBytes(file));
                }
                File.Delete(file);

                // Record 101 is not in Files, so LocalHttp answers 404. The dialog must close with
                // Cancel, report the status and leave no file behind.
                using (DownloadForm form = new DownloadForm("db", "set", "101", server.Url + "101.dat", file))
                {
                    Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                    Assert.Contains("404", form.s_sDownloadFailed);
                    Assert.False(File.Exists(file));
                }

                using (DownloadForm form = new DownloadForm("db", "set", "slow", server.Url + "slow", file))
                {
                    // This Forms timer ticks on the UI thread after 800 ms, long before /slow has
                    // finished, so the cancel lands mid-transfer.
                    Timer timer = new Timer { Interval = 800 };
                    // Stopping the timer first keeps a later tick from clicking a second time.
                    timer.Tick += (s, e) => { timer.Stop(); form.BtnCancel.PerformClick(); };
                    Assert.Equal(DialogResult.Cancel, Show(form, timer.Start));
                    Assert.NotNull(form.s_sDownloadFailed);
                    Assert.False(File.Exists(file));
                }
            }
        }

        /// <summary>Runs the program as a user does, with the registry in a scratch HOME.</summary>
        static string Run(string home, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "EEG.exe " + arguments)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Giving the child its own HOME keeps the stored language apart from the user's.
            start.EnvironmentVariables["HOME"] = home;
            using (Process program = Process.Start(start))
            {
                // Output is read before WaitForExit so that a full pipe cannot stall the child.
                string output = program.StandardOutput.ReadToEnd().Trim();
                program.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void LanguageIsKeptForChineseTagsOnly()
        {
            string home = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            try
            {
                // A fresh HOME has no stored language, so the default is en.
                Assert.Equal("en", Run(home, "lang"));
                Assert.Equal("zh-Hant", Run(home, "lang zh-Hant"));
                Assert.Equal("zh-Hant", Run(home, "lang"));
                Assert.Equal("zh-Hans", Run(home, "lang zh-Hans"));
                // A lowercase tag is not kept, and the output falls back to en.
                Assert.Equal("en", Run(home, "lang zh-hans"));
            }
            finally
            {
                Directory.Delete(home, true);
            }
        }
    }
}
