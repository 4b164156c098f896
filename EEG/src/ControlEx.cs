using System.Drawing;
using System.Windows.Forms;

namespace FormControlEx
{
    public class ControlEx
    {
        /// <summary>
        /// Gives the form the program's own icon.
        /// </summary>
        public static void UpdateFormIcon(Form form)
        {
            form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}
