using Prisarix.Core.BaseTerm;
using Prisarix.Properties;
using System;

namespace Prisarix.Utils
{
    /// <summary>
    /// メイン画面用のStaticメソッドを一箇所に。
    /// </summary>
    public static class MainUtils
    {
        /// <summary>
        /// Builds the StringFormat part of a binding string, including its leading comma, so the
        /// result can be appended directly.
        /// </summary>
        public static string GetStringFormat(DisplayTerm term) {
            // A null or empty format adds nothing to the binding.
            if (string.IsNullOrEmpty(term.StringFormat)) {
                return "";
            }
            // Every format is quoted, with a ' in it escaped as \', so commas and other binding
            // separators stay part of it. Example: "#,##0" becomes ", StringFormat='#,##0'".
            string format = term.StringFormat.Replace("'", "\\'");
            // A format beginning with "{" is also prefixed with "{}". Without the "{}"
            // escape, the XAML parser would read the brace as the start of a markup extension.
            // Example: "{0:N0}" becomes ", StringFormat='{}{0:N0}'".
            if (format.StartsWith("{"))
            {
                return ", StringFormat='{}" + format + "'";
            }

            return ", StringFormat='" + format + "'";
        }

        /// <summary>
        /// IsNanを扱った共通化メソッド
        /// </summary>
        public static bool IsDoubleNumber(double d) {
            // Rejects NaN and both infinities, so only finite values count as numbers.
            return !double.IsNaN(d) && !double.IsInfinity(d);
        }


        /// <summary>
        /// アップグレード設定
        /// </summary>
        public static void UpgradeSettings() {
            // Copies user settings saved under an earlier application version into the current
            // one.
            Properties.Settings.Default.Upgrade();
        }



    }
}
