/*
 * Tests for SLNrControl, reaching its inner text box as the control's first child. They type,
 * paste and set text for each ID type. They check which keys are refused, when the valid event
 * fires, when the error provider shows text, and how IdentifyIDType sorts numbers. Several checks
 * rest on the key numbers. For 0101901238 the digits times 4,3,2,7,6,5,4,3,2,1 sum to 88, which is
 * a multiple of 11. Ending in 9 instead gives 89, which is not.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using EIDType = PelnoTia.IDTypeValidation.EIDType;

namespace PelnoTia.Tests
{
    public class SLNrControlTests
    {
        private readonly Form form = new Form();
        private readonly SLNrControl control = new SLNrControl();
        private readonly TextBox box;

        public SLNrControlTests()
        {
            form.Controls.Add(control);
            box = (TextBox)control.Controls[0];
        }

        [Fact]
        public void TypingRefusesKeysTheTypeCannotTakeAndRaisesValidWithTheNumber()
        {
            control.SLNrType = EIDType.CprNr;
            string slNrInHandler = null;
            // The handler reads SLNr, which shows that SLNr already holds the new number when
            // InputChangedToValid is raised.
            control.InputChangedToValid += (sender, e) => slNrInHandler = control.SLNr;

            // The letter is refused. The first minus is refused because a hyphen may only follow
            // the sixth digit. The second minus is refused because only one hyphen is allowed.
            // That leaves "010190-1238".
            Keyboard.Type(box, "a-010190--1238");

            Assert.Equal("010190-1238", box.Text);
            Assert.True(control.IsValidSLNr());
            Assert.Equal("010190-1238", control.SLNr);
            Assert.Equal("010190-1238", slNrInHandler);

            // A fifth digit after the hyphen is more than a CprNr can take, so the text stays as
            // it was.
            Keyboard.Type(box, "9");
            Assert.Equal("010190-1238", box.Text);
        }

        [Fact]
        public void ValidatedShowsTheErrorOnlyForNonEmptyInvalidText()
        {
            control.SLNrType = EIDType.CprNr;
            // The error provider is a private field, so the test reads it by reflection to see
            // what text it holds.
            ErrorProvider errorProvider = (ErrorProvider)typeof(SLNrControl).GetField("errorProvider1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

            Keyboard.Type(box, "010190-1239");
            form.ValidateChildren();
            Assert.Equal("Ugyldigt format.", errorProvider.GetError(box));

            // Empty text counts as no error, even though it is not a valid number.
            box.Clear();
            form.ValidateChildren();
            Assert.Equal("", errorProvider.GetError(box));
        }

        [Fact]
        public void IdentifyIDTypeTellsTheTypesApart()
        {
            // Each number fits only one format: ten digits for CprNr, eight for CvrNr, six for
            // DBNr, six-hyphen-three for ForsNr and five for RammeAftaleNr. "1234" fits none of
            // these, so the result is Invalid.
            string[] numbers = { "0101901238", "13585628", "123456", "123456-789", "12345", "1234" };
            EIDType[] types = { EIDType.CprNr, EIDType.CvrNr, EIDType.DBNr, EIDType.ForsNr, EIDType.RammeAftaleNr, EIDType.Invalid };
            for (int i = 0; i < numbers.Length; i++)
            {
                control.SetValue(numbers[i]);
                Assert.Equal(types[i], control.IdentifyIDType());
            }
        }

        [Fact]
        public void PasteTakesOnlyAValidNumberAndDropsTheForsNrHyphen()
        {
            control.SLNrType = EIDType.CprNr;
            // The trailing line break is trimmed before validation, so the pasted number is
            // accepted.
            Keyboard.Paste(box, "010190-1238\r\n");
            Assert.Equal("010190-1238", control.SLNr);

            // 31 February does not exist, so the paste is refused and the earlier number stays.
            Keyboard.Paste(box, "310290-1234");
            Assert.Equal("010190-1238", box.Text);

            control.SLNrType = EIDType.ForsNr;
            Keyboard.Paste(box, "123456-789");
            // A valid ForsNr is stored without its hyphen, and the shorter text still validates.
            Assert.Equal("123456789", box.Text);
            Assert.True(control.IsValidSLNr());
        }

        /// <summary>
        /// Each case is refused, and SLNr comes back empty instead of returning the refused text.
        /// </summary>
        [Theory]
        [InlineData(EIDType.CprNr, "310290-1234")] // no such date
        [InlineData(EIDType.CprNr, "010190-1239")] // wrong key number
        [InlineData(EIDType.CprNr, "01019-01238")] // misplaced hyphen
        [InlineData(EIDType.ForsNr, "123456--789")] // second hyphen
        [InlineData(EIDType.CvrNr, "13585627")] // wrong key number
        [InlineData(EIDType.CvrNr, "03585628")] // leading zero
        [InlineData(EIDType.All, "")]
        public void InvalidNumbersAreRefused(EIDType type, string text)
        {
            control.SLNrType = type;
            control.SetValue(text);
            Assert.False(control.IsValidSLNr());
            Assert.Equal("", control.SLNr);
        }
    }
}
