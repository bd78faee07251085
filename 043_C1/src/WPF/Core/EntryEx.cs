/*
 * Extension methods that give shared code one way to read and set a WPF TextBox's text, read-only
 * state, foreground, padding, alignment and selection. Each passes straight through to the
 * matching TextBox property or method.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class EntryEx
    {
        #region Entry
        public static string GetText(this TextBox entry)
        {
            return entry.Text;
        }

        public static void SetText(this TextBox entry, string text)
        {
            entry.Text = text;
        }

        public static void SetIsReadOnly(this TextBox entry, bool isReadOnly)
        {
            entry.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Wraps the colour in a new SolidColorBrush on each call.
        /// </summary>
        public static void SetForeground(this TextBox entry, Color color)
        {
            entry.Foreground = new SolidColorBrush(color);
        }

        /// <summary>
        /// Passes the brush to ViewEx.SetForeground with this TextBox as the target.
        /// </summary>
        public static void SetForeground(this TextBox entry, Brush brush)
        {
            ViewEx.SetForeground(entry, brush);
        }


        internal static void SetPadding(this TextBox entry, System.Windows.Thickness padding)
        {
            entry.Padding = padding;
        }

        public static void SetTextAlignment(this TextBox entry, System.Windows.TextAlignment textAlignment)
        {
            entry.TextAlignment = textAlignment;
        }

        public static void SelectAll(this TextBox entry)
        {
            entry.SelectAll();
        }
        #endregion Entry
    }
}
