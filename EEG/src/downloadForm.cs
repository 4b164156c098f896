/*
 * Downloads one URI to a local file and reports progress in a modal dialog. The dialog closes
 * itself with OK on success and Cancel on an error or user cancel, with s_sDownloadFailed then
 * holding the reason, or with Abort if starting the download throws. The constructor only stores
 * the labels and paths and sets process-wide TLS settings. The transfer starts in the Load
 * handler, and the Cancel button only asks the client to stop, so every outcome after a successful
 * start passes through the completed handler.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using FormControlEx;

namespace EEG
{
    public partial class DownloadForm : Form
    {
        WebClient client;
        string sUri;
        string sLocalFile;
        bool s_IsDownloadFailed = false;
        public string s_sDownloadFailed = null;


        public DownloadForm(string DB, string Set, string Record, string Uri, string LocalFile)
        {
            InitializeComponent();

            ControlEx.UpdateFormIcon(this);

            label_DB.Text = "Database: " + DB;
            label_Set.Text = "Set: " + Set;
            label_Record.Text = "Record: " + Record;
            sUri = Uri;
            sLocalFile = LocalFile;

            // Event before certificate authentication
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            // ServicePointManager settings are static, so the TLS 1.2 protocol on the previous
            // line and this callback apply to every later request in the process, not just this
            // form. A certificate is accepted only when there are no policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                ((object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) =>
                {
                    // If certificate is valid
                    return sslPolicyErrors == SslPolicyErrors.None;

                });
        }

        /// <summary>
        /// ProgressPercentage runs from 0 to 100, which matches the progress bar's default range.
        /// Both branches do the same work, with the first one marshalling it to the UI thread when
        /// the event arrives on another thread.
        /// </summary>
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => 
                {
                    label_Percent.Text = e.ProgressPercentage.ToString() + " %";
                    progressBar1.Value = e.ProgressPercentage;
                }));
            }
            else
            {
                label_Percent.Text = e.ProgressPercentage.ToString() + " %";
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Cancellation and errors end up here alike. For example, a cancel leaves e.Error null, so
        /// the stored reason becomes "Download cancelled".
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled == true || e.Error != null)
            {
                s_IsDownloadFailed = true;
                s_sDownloadFailed = (e.Error != null) ? e.Error.Message : "Download cancelled";

                // A failed delete is only reported in a message box and does not change the Cancel
                // result.
                if (System.IO.File.Exists(sLocalFile) == true)
                {
                    try
                    {
                        System.IO.File.Delete(sLocalFile);
                    }
                    catch (System.Exception ex)
                    {
                        string sWarning = "Remove partial downloading file failed";
                        System.Windows.Forms.MessageBox.Show(sLocalFile + "\n\n" + ex.Message, sWarning);
                    }
                }
            }

            // Setting DialogResult on the modal form closes it, so this step must come after the
            // failure state and partial-file cleanup above.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    if (s_IsDownloadFailed) 
                        DialogResult = DialogResult.Cancel;
                    else
                        DialogResult = DialogResult.OK;
                }));
            }
            else
            {
                if (s_IsDownloadFailed)
                    DialogResult = DialogResult.Cancel;
                else
                    DialogResult = DialogResult.OK;
            }
        }

        void onFormLoad(object sender, EventArgs e)
        {
            // The Uri is built before the try block, so a malformed string throws out of this
            // handler instead of producing Abort.
            Uri uri = new Uri(sUri);

            client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.DownloadProgressChanged += client_DownloadProgressChanged;

            // Start downloading
            try
            {
                // The failure state is reset before starting so that the completed handler decides
                // the result from this download only.
                s_IsDownloadFailed = false;
                s_sDownloadFailed = null;
                client.DownloadFileAsync(uri, sLocalFile);

                // Wait one hundred milliseconds to get all information ready
                Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                // Only exceptions thrown while starting the download land here. Errors during the
                // transfer arrive through the completed handler's e.Error.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Network Downloading Failed");

                DialogResult = DialogResult.Abort;
            }
        }

        private void onCancelClick(object sender, EventArgs e)
        {
            // CancelAsync makes the completed handler run with Cancelled set, which deletes the
            // partial file and closes the dialog with Cancel.
            client.CancelAsync();
        }
    }
}
