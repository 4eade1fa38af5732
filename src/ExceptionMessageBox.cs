using System;
using System.Windows.Forms;

namespace PelnoTia
{
    /// <summary>
    /// Shows an exception to the user.
    /// </summary>
    internal static class ExceptionMessageBox
    {
        /// <summary>
        /// Shows the exception's message in a message box with an OK button and the error icon.
        /// </summary>
        public static void Show(Exception exc)
        {
            MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
