/*
 * Static text helpers over the WPF system Clipboard: test for text, read it, and place a string on
 * it.
 */
using System.Windows;

namespace C1.WPF.Core
{
    internal static class ClipboardEx
    {
        public static bool HasText()
        {
            return Clipboard.ContainsText();
        }

        public static string GetText()
        {
            return Clipboard.GetText();
        }

        public static void SetText(string text)
        {
            Clipboard.SetDataObject(text);
        }
    }
}
