// Stand-in for C1.WPF.Core's ContentControlEx: sets the content template of a content control
// (the list view's item views).
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    internal static class ContentControlEx
    {
        public static void SetContentTemplate(ContentControl control, DataTemplate template)
        {
            if (control != null && control.ContentTemplate != template)
                control.ContentTemplate = template;
        }
    }
}
