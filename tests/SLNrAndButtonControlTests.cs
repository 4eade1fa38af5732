/*
 * Tests for SLNrAndButtonControl. The text box is reached as the first child of the inner control,
 * and the button as the second child of the control. One test types a CVR number key by key and
 * checks that the button is enabled only once the number is valid. It also checks that changing
 * the type or turning validation off re-evaluates the button at once. The other test checks the
 * sizes and image that each icon type sets.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using EIDType = PelnoTia.IDTypeValidation.EIDType;
using EActionButtonIconType = PelnoTia.SLNrAndButtonControl.EActionButtonIconType;

namespace PelnoTia.Tests
{
    public class SLNrAndButtonControlTests
    {
        private readonly Form form = new Form();
        private readonly SLNrAndButtonControl control = new SLNrAndButtonControl();
        private readonly Button button;

        public SLNrAndButtonControlTests()
        {
            form.Controls.Add(control);
            // The form is shown so that the controls are created and visible before the button is
            // clicked.
            form.Show();
            button = (Button)control.Controls[1];
        }

        [Fact]
        public void TheButtonIsEnabledWhileTheNumberIsValidAndRaisesActionButtonClick()
        {
            control.SLNrType = EIDType.CvrNr;
            TextBox box = (TextBox)control.Controls[0].Controls[0];
            string clicked = null;
            control.ActionButtonClick += (sender, e) => clicked = control.SLNr;

            // Seven digits are not yet a CvrNr, so the button stays disabled.
            Keyboard.Type(box, "1358562");
            Assert.False(button.Enabled);
            // The eighth digit completes 13585628. Its digits times 2,7,6,5,4,3,2,1 sum to 143,
            // which is 13 × 11, so the key number holds and the button turns on.
            Keyboard.Type(box, "8");
            Assert.True(button.Enabled);
            button.PerformClick();
            Assert.Equal("13585628", clicked);

            // The same eight digits are not a six-digit DBNr, so the button turns off with no new
            // keystroke.
            control.SLNrType = EIDType.DBNr;
            Assert.False(button.Enabled);
            // With validation off, the button is enabled whatever the text holds.
            control.ValidateSLNr = false;
            Assert.True(button.Enabled);
        }

        [Fact]
        public void IconTypeSetsTheIconAndTheSizes()
        {
            // Both the Search and Open icons give the same 26-pixel height and a 16 × 16 image.
            // Only None differs.
            foreach (EActionButtonIconType iconType in new[] { EActionButtonIconType.Search, EActionButtonIconType.Open })
            {
                control.IconType = iconType;
                Assert.Equal(new Size(182, 26), control.Size);
                Assert.Equal(new Size(75, 26), button.Size);
                Assert.Equal(new Size(16, 16), button.Image.Size);
            }

            control.IconType = EActionButtonIconType.None;
            Assert.Equal(new Size(182, 22), control.Size);
            Assert.Equal(new Size(75, 22), button.Size);
            Assert.Null(button.Image);
        }
    }
}
