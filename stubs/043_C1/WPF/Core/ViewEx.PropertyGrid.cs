// Stand-in for C1.WPF.Core's ViewEx members that the property grid's editors call: a dialog opened
// from an element takes the element's direction, language, font and the given resources; and an
// element's automation switch is set.
using System.Windows;
using System.Windows.Documents;

namespace C1.WPF.Core
{
    public static partial class ViewEx
    {
        internal static void PropagatePropertiesToDialog(this FrameworkElement owner, Window window, ResourceDictionary resources)
        {
            window.FlowDirection = owner.FlowDirection;
            window.Language = owner.Language;
            window.FontFamily = TextElement.GetFontFamily(owner);
            window.FontSize = TextElement.GetFontSize(owner);
            if (resources != null && !window.Resources.MergedDictionaries.Contains(resources))
            {
                window.Resources.MergedDictionaries.Add(resources);
            }
        }

        internal static void SetAutomationEnabled(this DependencyObject element, bool enabled)
        {
            AutomationProperties.SetEnabled(element, enabled);
        }
    }
}
