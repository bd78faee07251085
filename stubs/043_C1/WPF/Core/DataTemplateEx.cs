// Stand-in for C1.WPF.Core's DataTemplateEx: builds the content of a template, as C1IconTemplate
// calls it.
using System.Windows;

namespace C1.WPF.Core
{
    internal static partial class DataTemplateEx
    {
        /// <summary>
        /// A new instance of the template's visual tree, or null when it is not a
        /// <typeparamref name="T"/>.
        /// </summary>
        public static T CreateContent<T>(this DataTemplate template) where T : class
        {
            return template.LoadContent() as T;
        }
    }
}
