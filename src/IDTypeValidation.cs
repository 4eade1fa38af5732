using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PelnoTia
{
    /// <summary>
    /// Format and key number rules for the ID numbers that SLTextBox accepts.
    /// </summary>
    public static class IDTypeValidation
    {
        /// <summary>
        /// The ID types in the order IdentifyIDType tries them. All has the value of Invalid: no
        /// chosen type, so any of the others is accepted.
        /// </summary>
        public enum EIDType
        {
            Invalid,
            CprNr,
            CvrNr,
            DBNr,
            ForsNr,
            RammeAftaleNr,
            All = Invalid
        }

        /// <summary>
        /// Matches the hyphen of a CprNr or ForsNr.
        /// </summary>
        public static readonly Regex ExpHyphen = new Regex("-");

        private static readonly Regex expCprNr = new Regex("^([0-9]{6})-?([0-9]{4})$");
        private static readonly Regex expCvrNr = new Regex("^[1-9][0-9]{7}$");
        private static readonly Regex expDBNr = new Regex("^[0-9]{6}$");
        private static readonly Regex expForsNr = new Regex("^[0-9]{6}-?[0-9]{3}$");
        private static readonly Regex expRammeAftaleNr = new Regex("^[0-9]{5}$");

        private static readonly int[] cprNrWeights = { 4, 3, 2, 7, 6, 5, 4, 3, 2, 1 };
        private static readonly int[] cvrNrWeights = { 2, 7, 6, 5, 4, 3, 2, 1 };

        // What the text may be while it is typed: digits up to the type's count, and a hyphen
        // only after the sixth digit.
        private static readonly Regex expCprNrPart = new Regex("^([0-9]{0,6}|[0-9]{6}-?[0-9]{0,4})$");
        private static readonly Regex expCvrNrPart = new Regex("^[0-9]{0,8}$");
        private static readonly Regex expDBNrPart = new Regex("^[0-9]{0,6}$");
        private static readonly Regex expForsNrPart = new Regex("^([0-9]{0,6}|[0-9]{6}-?[0-9]{0,3})$");
        private static readonly Regex expRammeAftaleNrPart = new Regex("^[0-9]{0,5}$");

        public static bool Validate(string text, EIDType type)
        {
            string converted;
            return Validate(text, type, out converted);
        }

        /// <summary>
        /// Validates the text as the given ID type. Invalid (and so All) accepts the text when it
        /// is valid as any of the types.
        /// </summary>
        /// <param name="converted">The text without surrounding white space</param>
        public static bool Validate(string text, EIDType type, out string converted)
        {
            converted = (text == null) ? "" : text.Trim();
            if (converted.Length == 0)
            {
                return false;
            }

            switch (type)
            {
                case EIDType.CprNr:
                    Match match = expCprNr.Match(converted);
                    DateTime date;
                    return match.Success == true
                        && DateTime.TryParseExact(match.Groups[1].Value, "ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) == true
                        && HasValidKeyNumber(match.Groups[1].Value + match.Groups[2].Value, cprNrWeights);
                case EIDType.CvrNr:
                    return expCvrNr.IsMatch(converted) && HasValidKeyNumber(converted, cvrNrWeights);
                case EIDType.DBNr:
                    return expDBNr.IsMatch(converted);
                case EIDType.ForsNr:
                    return expForsNr.IsMatch(converted);
                case EIDType.RammeAftaleNr:
                    return expRammeAftaleNr.IsMatch(converted);
                default:
                    foreach (EIDType idType in Enum.GetValues(typeof(EIDType)))
                    {
                        if (idType != EIDType.Invalid && Validate(converted, idType) == true)
                        {
                            return true;
                        }
                    }
                    return false;
            }
        }

        /// <summary>
        /// Modulus 11: the digits times their weights add up to a multiple of 11.
        /// </summary>
        private static bool HasValidKeyNumber(string digits, int[] weights)
        {
            int sum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                sum += (digits[i] - '0') * weights[i];
            }
            return sum % 11 == 0;
        }

        public static bool IsValidCprNrChar(TextBox textBox, char c)
        {
            return expCprNrPart.IsMatch(GetTextAfterKey(textBox, c));
        }

        public static bool IsValidCvrNrChar(TextBox textBox, char c)
        {
            return expCvrNrPart.IsMatch(GetTextAfterKey(textBox, c));
        }

        public static bool IsValidDBNrChar(TextBox textBox, char c)
        {
            return expDBNrPart.IsMatch(GetTextAfterKey(textBox, c));
        }

        public static bool IsValidForsNrChar(TextBox textBox, char c)
        {
            return expForsNrPart.IsMatch(GetTextAfterKey(textBox, c));
        }

        public static bool IsValidRammeAftaleNrChar(TextBox textBox, char c)
        {
            return expRammeAftaleNrPart.IsMatch(GetTextAfterKey(textBox, c));
        }

        /// <summary>
        /// The text the key would leave: the selection replaced by the character.
        /// </summary>
        private static string GetTextAfterKey(TextBox textBox, char c)
        {
            return textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, c.ToString());
        }
    }
}
