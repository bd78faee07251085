// Stand-in for the member of C1.WPF.Core's DataTemplateEx that builds a template's content
// whatever its type, as the calendar and the grid call it.
using System.Windows;

namespace C1.WPF.Core
{
    internal static partial class DataTemplateEx
    {
        /// <summary>
        /// A new instance of the template's visual tree.
        /// </summary>
        public static object CreateContent(this DataTemplate template)
        {
            return template?.LoadContent();
        }
    }
}
