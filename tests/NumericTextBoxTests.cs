/*
 * Tests for NumericTextBox, driven through the Keyboard helper so that key presses and pastes go
 * through the box's own handlers. xUnit builds a new instance for each test, so every test starts
 * with a new form and an empty box at default settings. Together the tests show that the default
 * limit is two decimals, since 2.345 and -3.456 both come back rounded to two places. They also
 * show that lowering the limit or turning off negatives reworks the value already in the box.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PelnoTia.Tests
{
    public class NumericTextBoxTests
    {
        private readonly Form form = new Form();
        private readonly NumericTextBox box;

        /// <summary>
        /// The culture has to be set before the box is created, because a box made afterwards keeps
        /// whatever separator it took.
        /// </summary>
        public NumericTextBoxTests()
        {
            // The box takes its decimal separator from the culture when it is made.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            box = new NumericTextBox();
            form.Controls.Add(box);
        }

        [Fact]
        public void KeyPressTakesOnlyWhatKeepsANumber()
        {
            // A lone sign is a number begun, not an error. The timer ticks only while a dialog
            // holds the test, and closes it.
            System.Windows.Forms.Timer closeDialog = new System.Windows.Forms.Timer();
            closeDialog.Tick += (sender, e) => Application.OpenForms[Application.OpenForms.Count - 1].Close();
            closeDialog.Start();
            Keyboard.Type(box, "-");
            closeDialog.Stop();
            Assert.Equal(0, box.Number);
            box.Clear();

            // Tracing the keys gives the expected text. The minus is refused because it is not at
            // the start, the letter is refused, and so is the second point. The final 5 would be a
            // third decimal, so it is refused too. That leaves "12.34".
            Keyboard.Type(box, "1-2a.3.45");
            Assert.Equal("12.34", box.Text);
            Assert.Equal(12.34, box.Number);

            // With the caret moved in front of the digits, a minus is allowed, and it turns 12.34
            // into -12.34.
            box.SelectionStart = 0;
            Keyboard.Type(box, "-");
            Assert.Equal(-12.34, box.Number);

            box.NegativeIsAllowed = false;
            box.Clear();
            // Once negatives are off, the minus key is refused, and only the 5 gets in.
            Keyboard.Type(box, "-5");
            Assert.Equal("5", box.Text);
        }

        [Fact]
        public void MaxNumberOfDecimalsAndNegativeIsAllowedRevalidateTheNumber()
        {
            box.SetValue(-3.456);
            Assert.Equal("-3.46", box.Text);

            // Lowering the limit rounds the stored value, so -3.46 becomes -3.5.
            box.MaxNumberOfDecimals = 1;
            Assert.Equal(-3.5, box.Number);

            // Turning negatives off keeps the magnitude and drops the sign, and the text follows.
            box.NegativeIsAllowed = false;
            Assert.Equal(3.5, box.Number);
            Assert.Equal("3.5", box.Text);
        }

        [Fact]
        public void SetValueAndPasteTakeOnlyANumber()
        {
            box.SetValue(7);
            // A text that is not a number is refused with a false return, and the earlier 7 stays.
            Assert.False(box.SetValue("abc"));
            Assert.Equal(7, box.Number);

            // A paste replaces the whole text, not only the text at the caret, and it is rounded
            // like SetValue, so 2.345 becomes 2.35.
            Keyboard.Paste(box, "2.345");
            Assert.Equal("2.35", box.Text);
            Assert.Equal(2.35, box.Number);

            Keyboard.Paste(box, "x1");
            Assert.Equal("2.35", box.Text);

            box.NegativeIsAllowed = false;
            // A pasted minus sign is dropped rather than the whole paste being refused.
            Keyboard.Paste(box, "-4");
            Assert.Equal("4", box.Text);
            Assert.Equal(4, box.Number);
        }
    }
}
