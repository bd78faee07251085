// Stand-in for C1.WPF.Core's UriEx, as the property grid's Uri and image editors turn typed text
// into a Uri: an absolute Uri as given, a relative one against the application's folder.
using System;

namespace C1.WPF.Core
{
    internal static class UriEx
    {
        public static Uri GetAbsoluteUri(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            if (Uri.TryCreate(text, UriKind.Absolute, out var uri))
                return uri;
            return new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), text);
        }
    }
}
