// Stand-in for the part of DetailProviderRowHeaderCell that the suite's code generator makes from
// its [C1DependencyProperty] fields: IsExpanded (true by default) and the two icon templates,
// with the callbacks the fields name.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class DetailProviderRowHeaderCell
    {
        public static readonly DependencyProperty IsExpandedProperty = DependencyPropertyEx.Register<DetailProviderRowHeaderCell, bool>(
            nameof(IsExpanded), true, null, (c, o, n) => c.OnIsExpandedChanged());

        public static readonly DependencyProperty ExpandedIconTemplateProperty = DependencyPropertyEx.Register<DetailProviderRowHeaderCell, C1IconTemplate>(
            nameof(ExpandedIconTemplate), null, null, (c, o, n) => c.UpdateIcons());

        public static readonly DependencyProperty CollapsedIconTemplateProperty = DependencyPropertyEx.Register<DetailProviderRowHeaderCell, C1IconTemplate>(
            nameof(CollapsedIconTemplate), null, null, (c, o, n) => c.UpdateIcons());

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public C1IconTemplate ExpandedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(ExpandedIconTemplateProperty); }
            set { SetValue(ExpandedIconTemplateProperty, value); }
        }

        public C1IconTemplate CollapsedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(CollapsedIconTemplateProperty); }
            set { SetValue(CollapsedIconTemplateProperty, value); }
        }
    }
}
