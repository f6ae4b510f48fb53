/*
 * Formats and parses numbers with the current culture's group and decimal separators.
 */
using System.Globalization;

namespace TaskManager.API.Client.Formaters
{
    /// <summary>
    /// Shows numbers in the inputs with group separators in the current culture, and reads them back.
    /// </summary>
    public static class NumberFormater
    {
        /// <summary>
        /// This style allows surrounding whitespace, a leading or trailing sign, a decimal point
        /// and group separators, but no currency symbol or exponent.
        /// </summary>
        private const NumberStyles Styles = NumberStyles.Number;

        /// <summary>
        /// Only the first character of the culture's decimal separator is returned.
        /// </summary>
        public static char DecimalSeparator => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

        /// <summary>
        /// Shows at least one integer digit with grouping and up to 28 fraction digits, dropping
        /// trailing zeros. In en-US, 1234.50 gives "1,234.5" and 0.25 gives "0.25".
        /// </summary>
        public static string FormatNumber(decimal value) => value.ToString("#,0.############################", CultureInfo.CurrentCulture);

        /// <summary>
        /// Rounds to at most maxFraction digits; with 2, 1234.567 gives "1,234.57" in en-US.
        /// </summary>
        public static string FormatNumber(decimal value, int maxFraction) => value.ToString("#,0." + new string('#', maxFraction), CultureInfo.CurrentCulture);

        public static string FormatNumber(decimal? value) => value.HasValue ? FormatNumber(value.Value) : null;

        public static string FormatNumber(decimal? value, int maxFraction) => value.HasValue ? FormatNumber(value.Value, maxFraction) : null;

        public static string FormatNumber(int value) => value.ToString("#,0", CultureInfo.CurrentCulture);

        public static string FormatNumber(int? value) => value.HasValue ? FormatNumber(value.Value) : null;

        public static bool TryParse(string text, out decimal value) => decimal.TryParse(text, Styles, CultureInfo.CurrentCulture, out value);

        /// <summary>
        /// In en-US, "1,234" parses to 1234.
        /// </summary>
        public static bool TryParse(string text, out int value) => int.TryParse(text, Styles, CultureInfo.CurrentCulture, out value);

        /// <summary>
        /// An empty text parses to null.
        /// </summary>
        public static bool TryParse(string text, out decimal? value)
        {
            value = null;
            // Text made only of whitespace also counts as empty.
            if (string.IsNullOrWhiteSpace(text))
                return true;
            // Invalid text returns false and leaves value null.
            if (!TryParse(text, out decimal number))
                return false;
            value = number;
            return true;
        }

        /// <summary>
        /// An empty text parses to null.
        /// </summary>
        public static bool TryParse(string text, out int? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
                return true;
            if (!TryParse(text, out int number))
                return false;
            value = number;
            return true;
        }
    }
}
