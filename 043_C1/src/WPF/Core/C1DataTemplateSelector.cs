using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    /// <summary>
    /// Selects data template.
    /// </summary>
    public class C1DataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the resource dictionary that contains predefined styling templates that can be selected based on exception details. 
        /// </summary>
        public virtual ResourceDictionary Resources { get; set; } = null!;
    }
}
