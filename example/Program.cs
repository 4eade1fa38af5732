/*
 * Builds a demo form that holds one of each of the three controls, stacked down the left edge. The
 * middle control shows a search icon on its button. Clicking that button prints the number it
 * holds and the ID type found for it. The form runs until it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoTia.Example
{
    /// <summary>
    /// Puts the three controls on one form.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            SLNrControl slNrControl = new SLNrControl();
            slNrControl.Location = new Point(12, 12);

            SLNrAndButtonControl slNrAndButtonControl = new SLNrAndButtonControl();
            slNrAndButtonControl.Location = new Point(12, 44);
            slNrAndButtonControl.IconType = SLNrAndButtonControl.EActionButtonIconType.Search;
            // The handler reads the control through the captured local, so it reports the number
            // and type at the moment of the click, not at the moment the handler was added.
            slNrAndButtonControl.ActionButtonClick += (sender, e) =>
                Console.WriteLine(slNrAndButtonControl.SLNr + " " + slNrAndButtonControl.IdentifyIDType());

            NumericTextBox numericTextBox = new NumericTextBox();
            numericTextBox.Location = new Point(12, 80);

            Form form = new Form();
            form.Text = "PelnoTia";
            form.Controls.Add(slNrControl);
            form.Controls.Add(slNrAndButtonControl);
            form.Controls.Add(numericTextBox);
            // Application.Run blocks on the message loop, so Main returns only after the form is
            // closed.
            Application.Run(form);
        }
    }
}
