/*
 * Builds an Excel-style number format pattern for a grid cell from the cell's value and a
 * .NET-style standard format string such as "C2", "N0" or "P1". FormatCell sorts the value into
 * one of three kinds: an int, something whose text parses as a double, or neither.
 * FormatByNumericFormat then builds the pattern from the format's first letter, an optional digit
 * count and the current culture's symbols and separators. Zero values get patterns that start with
 * "0", so a zero still shows a digit, while other values get "#"-based patterns. The result is a
 * pattern string, not the formatted text.
 */
using System;
using System.Globalization;
using System.Linq;

namespace C1.WPF.Grid
{
    internal static class ExcelCellFormatter
    {
        /// <summary>
        /// Returns null when the value is neither an int nor text that double.TryParse accepts
        /// under the current culture. The value must not be null, because its ToString is called.
        /// Ints are passed without decimal precision and every other parsable value with it, so a
        /// "C" column gives an int a pattern without decimals but gives a double the culture's
        /// currency digits.
        /// </summary>
        internal static string FormatCell(object valueToBeSwitched, string columnFormat)
        {
            if (valueToBeSwitched is int intVal)
            {
                if (intVal == 0)
                {
                    return FormatByNumericFormat(columnFormat, false, true);
                }

                return FormatByNumericFormat(columnFormat);
            }

            // Any value other than an int, such as a long, a decimal or a numeric string, takes
            // this branch once its text parses as a double.
            if (double.TryParse(valueToBeSwitched.ToString(), out var doubleVal))
            {
                if (doubleVal == 0)
                {
                    return FormatByNumericFormat(columnFormat, true, true);
                }

                return FormatByNumericFormat(columnFormat, true);
            }

            return null;
        }

        /// <summary>
        /// The upper-cased format's first letter picks the case, and any text after it is read as a
        /// digit count. Example, for a culture with "$", "," and "." and two currency digits: "c"
        /// gives "$#,##0.00" for a nonzero double, "$0.00" for zero, and "$#,#" for a nonzero int.
        /// </summary>
        internal static string FormatByNumericFormat(string fullColumnFormat, bool withDecimalPrecision = false, bool isZero = false)//use only with numeric formats
        {
            // Every pattern takes its symbols and separators from the current culture, so the same
            // format string yields different patterns under different cultures.
            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            string currencyGroupSeparator = numberFormat.CurrencyGroupSeparator;
            string currencySymbol = numberFormat.CurrencySymbol;
            string currencyDecimalSeparator = numberFormat.CurrencyDecimalSeparator;
            int currencyDecimalDigits = numberFormat.CurrencyDecimalDigits;
            string negativeSign = numberFormat.NegativeSign;
            string numberGroupSeparator = numberFormat.NumberGroupSeparator;
            string numberDecimalSeparator = numberFormat.NumberDecimalSeparator;
            int numberDecimalDigits = numberFormat.NumberDecimalDigits;

            string columnFormat = null;
            string fullFormat = fullColumnFormat?.ToUpper();

            // A null or empty format switches on null or "" and falls to the default case.
            switch (fullFormat?.Length > 0 ? fullFormat.Substring(0, 1) : fullFormat)
            {
                case "C":
                    {
                        string currencyDecimalPrecision = fullFormat?.Length > 1 ? fullFormat.Substring(1) : "";
                        if (!string.IsNullOrEmpty(currencyDecimalPrecision))
                        {
                            // A suffix that is not a number makes TryParse set the digit count to
                            // 0 instead of keeping the culture default, so "CX" yields a pattern
                            // without decimals.
                            int.TryParse(currencyDecimalPrecision, out currencyDecimalDigits);
                        }

                        // Int values stop here, so a digit count in the format has no effect on
                        // them.
                        if (!withDecimalPrecision)
                        {
                            if (isZero)
                            {
                                columnFormat = $"{currencySymbol}0";
                                break;
                            }

                            columnFormat = $"{currencySymbol}#{currencyGroupSeparator}#";
                            break;
                        }

                        if (isZero)
                        {
                            if (currencyDecimalDigits > 0)
                            {
                                // Repeat with Aggregate joins currencyDecimalDigits zeros; the ">
                                // 0" guard is needed because Aggregate without a seed throws on an
                                // empty sequence.
                                columnFormat = $"{currencySymbol}0{currencyDecimalSeparator}{Enumerable.Repeat("0", currencyDecimalDigits).ToList().Aggregate((x, y) => x + y)}";
                                break;
                            }
                            else
                            {
                                columnFormat = $"{currencySymbol}0";
                                break;
                            }
                        }

                        if (currencyDecimalDigits > 0)
                        {
                            columnFormat = $"{currencySymbol}#{currencyGroupSeparator}##0{currencyDecimalSeparator}{Enumerable.Repeat("0", currencyDecimalDigits).ToList().Aggregate((x, y) => x + y)}";
                            break;
                        }
                        else
                        {
                            columnFormat = $"{currencySymbol}#{currencyGroupSeparator}##0";
                            break;
                        }
                    }
                case "D":
                    {
                        // A digit suffix sets the pattern to that many zeros, e.g. "D4" gives
                        // "0000", and both isZero and withDecimalPrecision are ignored on that
                        // path.
                        string decimalFormatLength = fullFormat?.Length > 1 ? fullFormat.Substring(1) : "";
                        if (!string.IsNullOrEmpty(decimalFormatLength))
                        {
                            int.TryParse(decimalFormatLength, out int decimalLength);
                            columnFormat = "".PadLeft(decimalLength, '0');
                            break;
                        }
                        else
                        {
                            if (isZero)
                            {
                                columnFormat = "0";
                                break;
                            }

                            columnFormat = "#####";
                            break;
                        }
                    }
                // F and N share one grouped pattern and never look at withDecimalPrecision, so
                // even an int under "N2" gets "#,##0.00" (or "0.00" for zero) with "," and ".".
                case "F":
                case "N":
                    {
                        string decimalPrecision = fullFormat?.Length > 1 ? fullFormat.Substring(1) : "";
                        if (!string.IsNullOrEmpty(decimalPrecision))
                        {
                            int.TryParse(decimalPrecision, out numberDecimalDigits);
                        }

                        if (isZero)
                        {
                            if (numberDecimalDigits > 0)
                            {
                                columnFormat = $"0{numberDecimalSeparator}{Enumerable.Repeat("0", numberDecimalDigits).ToList().Aggregate((x, y) => x + y)}";
                                break;
                            }
                            else
                            {
                                columnFormat = $"0";
                                break;
                            }
                        }

                        if (numberDecimalDigits > 0)
                        {
                            columnFormat = $"#{numberGroupSeparator}##0{numberDecimalSeparator}{Enumerable.Repeat("0", numberDecimalDigits).ToList().Aggregate((x, y) => x + y)}";
                            break;
                        }
                        else
                        {
                            columnFormat = $"#{numberGroupSeparator}##0";
                            break;
                        }
                    }
                case "P":
                    {
                        // Percent settings come from their own culture properties, so they are
                        // read only in this case.
                        string percentSymbol = numberFormat.PercentSymbol;
                        string percentGroupSeparator = numberFormat.PercentGroupSeparator;
                        int percentDecimalDigits = numberFormat.PercentDecimalDigits;
                        string percentDecimalSeparator = numberFormat.PercentDecimalSeparator;

                        string percentDecimalPrecision = fullFormat?.Length > 1 ? fullFormat.Substring(1) : "";
                        if (!string.IsNullOrEmpty(percentDecimalPrecision))
                        {
                            int.TryParse(percentDecimalPrecision, out percentDecimalDigits);
                        }

                        if (isZero)
                        {
                            if (percentDecimalDigits > 0)
                            {
                                columnFormat =
                                    $"0{percentDecimalSeparator}{Enumerable.Repeat("0", percentDecimalDigits).ToList().Aggregate((x, y) => x + y)}{percentSymbol}";
                                break;
                            }
                            else
                            {
                                // Zero with no decimal digits yields plain "0" without the percent
                                // symbol, unlike the nonzero pattern below.
                                columnFormat = $"0";
                                break;
                            }
                        }

                        if (percentDecimalDigits > 0)
                        {
                            columnFormat =
                                $"#{percentGroupSeparator}##0{percentDecimalSeparator}{Enumerable.Repeat("0", percentDecimalDigits).ToList().Aggregate((x, y) => x + y)}{percentSymbol}";
                            break;
                        }
                        else
                        {
                            // With zero digits this format still carries the percent symbol.
                            columnFormat = $"#{percentGroupSeparator}##0{percentSymbol}";
                            break;
                        }
                    }
                // Unknown letters, null and empty formats end here, and only the int/double
                // distinction matters: with "." a nonzero double gives "#####.#####", a nonzero
                // int "#####", and any zero "0".
                default:
                    if (!withDecimalPrecision)
                    {
                        if (isZero)
                        {
                            columnFormat = $"0";
                        }
                        else
                        {
                            columnFormat = "#####";
                        }
                    }
                    else
                    {
                        columnFormat = isZero ? "0" : $"#####{numberDecimalSeparator}#####";
                    }

                    break;
            }

            // Every case assigns columnFormat before it breaks, so this returns a pattern for any
            // format string.
            return columnFormat;
        }
    }
}
