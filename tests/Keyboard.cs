using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelnoTia.Tests
{
    /// <summary>
    /// Raises keystrokes and pastes through a box's own handlers, as Windows Forms does.
    /// </summary>
    internal static class Keyboard
    {
        /// <summary>
        /// Each key goes to OnKeyPress; a key that is not handled is inserted at the caret, as the
        /// base TextBox would, then OnKeyUp follows.
        /// </summary>
        public static void Type(TextBoxBase box, string keys)
        {
            foreach (char key in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                Raise(box, "OnKeyPress", e);
                if (e.Handled == false)
                {
                    box.SelectedText = key.ToString();
                }
                Raise(box, "OnKeyUp", new KeyEventArgs(Keys.None));
            }
        }

        public static void Paste(TextBoxBase box, string clipboardText)
        {
            Clipboard.SetText(clipboardText);
            Message m = Message.Create(box.Handle, 0x0302, IntPtr.Zero, IntPtr.Zero);
            box.WindowTarget.OnMessage(ref m);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
