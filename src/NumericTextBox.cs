using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Globalization;

namespace PelnoTia
{
    /// <summary>
    /// TextBox that accepts only a signed decimal number. Keystrokes are filtered in KeyPress,
    /// pastes are replaced in WndProc by the parsed and rounded value, and Number is re-read from
    /// the text on every KeyUp.
    /// </summary>
    public class NumericTextBox : System.Windows.Forms.TextBox
    {
        private System.ComponentModel.IContainer components;

        #region Instance variables~

        // instance variables~

        private const char minusSign = '-';

        /// <summary>
        /// This is taken once, at construction. Parsing and ToString use the culture current at
        /// call time, so the two agree only while the culture is unchanged.
        /// </summary>
        private readonly char decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        
        private double number;
        private bool negativeIsAllowed = true;
        private byte maxNumberOfDecimals = 2;

        /// <summary>
        /// Because this is static, the Ctrl state is shared by all NumericTextBox instances.
        /// </summary>
        private static bool ctrlDown;

        #endregion~

        #region Public methods~

        // Public methods~

        public NumericTextBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NumericTextBox
            // 
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumericTextBox_KeyUp);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumericTextBox_KeyDown);
            this.ResumeLayout(false);
        }

        public string AssemblyVersion
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public bool NegativeIsAllowed
        {
            get
            {
                return negativeIsAllowed;
            }
            set
            {
                negativeIsAllowed = value;
                ValidateMinusSign();
            }
        }

        public byte MaxNumberOfDecimals
        {
            get
            {
                return maxNumberOfDecimals;
            }
            set
            {
                maxNumberOfDecimals = value;
                ValidateDecimals();
            }
        }

        public double Number
        {
            get
            {
                return number;
            }
            set
            {
                Text = value.ToString();
                number = value;
            }
        }
        
        #endregion~

        #region Private methods~

        /// <summary>
        /// When negatives are disallowed the sign is dropped rather than the value being cleared,
        /// e.g. -3.5 becomes 3.5.
        /// </summary>
        private void ValidateMinusSign()
        {
            if (negativeIsAllowed == false && number < 0)
            {
                number = Math.Abs(number);
                Text = number.ToString();
            }
        }

        /// <summary>
        /// Math.Round rounds halves to even: with 2 decimals, 0.125 becomes 0.12. It accepts only 0
        /// to 15 digits, so a MaxNumberOfDecimals above 15 throws here.
        /// </summary>
        private void ValidateDecimals()
        {
            // trims excess decimals
            number = Math.Round(number, maxNumberOfDecimals);
            this.Text = number.ToString();
        }

        /// <summary>
        /// A digit is rejected only when the caret is after the separator, nothing is selected and
        /// the decimals are already full. With "1.25" and 2 decimals, typing at the end is refused,
        /// but typing before the point is not.
        /// </summary>
        private bool IsValidDigitInsert()
        {
            // is there an existing decimal separator, and are we trying to insert digits after it?
            int indexOfDecimalSeparator = Text.IndexOf(decimalSeparator);

            if (indexOfDecimalSeparator != -1 && this.SelectionStart > indexOfDecimalSeparator)
            {
                if (this.SelectionLength == 0)
                {
                    if (GetNumberOfDecimals(this.Text) >= maxNumberOfDecimals)
                    {
                        // cannot insert digits beyond max number of decimals
                        return false;
                    }
                }
                else // this.SelectionLength != 0
                {
                    // our text selection will be overwritten on keypress
                    return true;
                }
            }

            return true;
        }

        private int GetNumberOfDecimals(string text)
        {
            if (text.Length == 0)
            {
                return 0;
            }

            int indexOfDecimalSeparator = text.IndexOf(decimalSeparator);

            if (indexOfDecimalSeparator == -1)
            {
                return 0; // could not find decimal separator
            }

            // For example, "12.345" gives 6 - 2 - 1 = 3 decimals.
            return text.Length - indexOfDecimalSeparator - 1;
        }

        /// <summary>
        /// determines whether the current selection is allowed with respect to the position of the decimal seprator
        /// </summary>
        /// <returns>true if the setup
        /// <list type="bullet">
        /// <item>allows selection of the decimal separator</item>
        /// <item>or places the decimal separator within the selection to be deleted</item>
        /// </list>
        /// </returns>
        private bool ValidDecimalSeparatorPosition()
        {
            // only allow decimal separator as first digit when using decimal numbers
            if (maxNumberOfDecimals == 0)
            {
                return false;
            }

            // Without a separator, one may be typed only where at most maxNumberOfDecimals
            // characters follow it. With "12345" and 2 decimals, the selection must end at index 3
            // or later, giving at most "123.45".
            int indexOfDecimalSeparator = Text.IndexOf(decimalSeparator);
          
            if (indexOfDecimalSeparator != -1)
            {
                // SelectionLength still has the pre-keypress value even in WndProc
                if (indexOfDecimalSeparator >= this.SelectionStart && indexOfDecimalSeparator < this.SelectionStart + this.SelectionLength)
                {
                    return true; // the separator is within the current selection and will be deleted
                }
            }
            else if (this.SelectionStart + this.SelectionLength >= Text.Length - maxNumberOfDecimals)
            {
                // the selection is a place where descimals can exist
                return true;
            }

            return false;
        }

        #endregion~

        #region Overrides of base class methods~

        // Overrides of base class methods~

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // TextBox class does not pass these windows messages to its WndProc
            // so we need to parse it ourself

            // This interface helps us to interact with the clipboard
            IDataObject iData = null;
            try
            {
                iData = Clipboard.GetDataObject();
            }
            catch (COMException)
            {
                base.WndProc(ref m);
                return;
            }

            bool isHandled = false;

            switch (m.Msg)
            {
                case WndProcRelatedConstants.WM_KEYDOWN:
                    // Ctrl and V arrive as separate WM_KEYDOWN messages. ctrlDown remembers Ctrl
                    // between them until its WM_KEYUP or until the box loses focus.
                    if ((int)m.WParam == WndProcRelatedConstants.VK_CONTROL)
                    {
                        if (ctrlDown == false)
                        {
                            ctrlDown = true;
                        }
                    }
                    else if (ctrlDown == true && (int)m.WParam == WndProcRelatedConstants.LETTER_V)
                    {
                        // we don't want to paste the value in the textbox.
                        // So we will just return the value from this overriden WndProc class
                        // without calling the base class WndProc.

                        SetValue((string)iData.GetData(DataFormats.Text));

                        isHandled = true;
                    }
                    break;

                case WndProcRelatedConstants.WM_KEYUP:
                    if ((int)m.WParam == WndProcRelatedConstants.VK_CONTROL)
                    {
                        ctrlDown = false;
                    }
                    break;

                case WndProcRelatedConstants.WM_KILLFOCUS:
                    ctrlDown = false;
                    break;

                case WndProcRelatedConstants.WM_PASTE:
                    // A paste from the context menu, or a WM_PASTE sent by code, takes the same
                    // path as Ctrl+V.
                    SetValue((string)iData.GetData(DataFormats.Text));

                    isHandled = true;

                    break;

                default:
                    break;
            }

            // Swallowing the message keeps the raw clipboard text out of the box. The whole text
            // is replaced by the parsed value, or left unchanged when the clipboard text is not a
            // number.
            if (isHandled == true)
            {
                // No need to handle now, because user is trying to past some value.
                m.Result = new System.IntPtr(0);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// This returns false and leaves number and Text untouched when the text is null or does
        /// not parse as a double in the current culture.
        /// </summary>
        public bool SetValue(string text)
        {
            try
            {
                this.number = double.Parse(text);

                ValidateMinusSign();
                ValidateDecimals();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public void SetValue(int value)
        {
            number = value;
            ValidateDecimals();
        }

        public void SetValue(double value)
        {
            number = value;
            ValidateDecimals();
        }
        
        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace, char 8, passes unfiltered, so deleting is always allowed, including
            // deleting the sign or the separator.
            if (e.KeyChar == 8)
            {
                // backspace~
                return;
            }

            if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != decimalSeparator && e.KeyChar != minusSign)
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == minusSign)
            {
                // only allow minus as first character, then either replace or insert at the start

                if (negativeIsAllowed == false || Text.Contains("-") || this.SelectionStart != 0)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (Char.IsDigit(e.KeyChar) == true && IsValidDigitInsert() == false)
            {
                e.Handled = true;
                return;
            }

            if (e.KeyChar == decimalSeparator && ValidDecimalSeparatorPosition() == false)
            {
                e.Handled = true; // only allow decimal separator as first digit when using decimal numbers
            }
        }

        private void NumericTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The text is re-parsed after every key release so that Number follows what is typed.
        /// Empty text, or a sign or separator with no digit yet, reads as 0.
        /// </summary>
        private void NumericTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (Text.Trim(minusSign, decimalSeparator).Length > 0)
                {
                    number = double.Parse(Text);
                }
                else
                {
                    number = 0;
                }
            }
            catch (FormatException exc)
            {
                // Other text that does not parse sets number to -1 and shows the exception.
                number = -1;
                ExceptionMessageBox.Show(exc);
            }
        }

        #endregion~
    }
}
