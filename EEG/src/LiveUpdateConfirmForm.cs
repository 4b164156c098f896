/*
 * Shows a fixed-size dialog with a caller-supplied message, caption and system icon. The Yes and
 * No buttons close it through the DialogResult values set in the designer. After the dialog
 * closes, the caller reads the check box through IgnoreUpdate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FormControlEx;

namespace EEG
{
    public partial class LiveUpdateConfirmForm : Form
    {
        public LiveUpdateConfirmForm(string text, string caption, MessageBoxIcon icon)
        {
            InitializeComponent();
            ControlEx.UpdateFormIcon(this);

            pictureIcon.Image = SystemIcons.Question.ToBitmap();
            labelMessage.Text = text;
            this.Text = caption;

            // Hand, Asterisk and Exclamation share values with Error/Stop, Information and
            // Warning, so those enum names select the same images. None, or any undefined value,
            // throws.
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    pictureIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Asterisk:
                    pictureIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pictureIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    pictureIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        public bool IgnoreUpdate
        {
            get { return checkIgnore.Checked; }
        }

        /// <summary>
        /// Clicking the message label moves focus to the form itself.
        /// </summary>
        private void onMessageClick(object sender, EventArgs e)
        {
            this.Focus();
        }
    }
}
