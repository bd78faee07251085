// Stand-in for the part of FlexGridDetailProvider<TItem> that the suite's code generator makes
// from its [C1DependencyProperty] fields: the detail rows' height, when they open, their template
// and the expand button with its icons.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class FlexGridDetailProvider<TItem>
    {
        public static readonly DependencyProperty HeightProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, GridLength>(
            nameof(Height), new GridLength(120));

        public static readonly DependencyProperty DetailVisibilityModeProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, GridDetailVisibilityMode>(
            nameof(DetailVisibilityMode), GridDetailVisibilityMode.ExpandMultiple);

        public static readonly DependencyProperty RowDetailTemplateProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, DataTemplate>(
            nameof(RowDetailTemplate), null);

        public static readonly DependencyProperty ShowExpandButtonProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, bool>(
            nameof(ShowExpandButton), true, null, (c, o, n) => c.UpdateDetailIcon());

        public static readonly DependencyProperty DetailExpandedIconTemplateProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, C1IconTemplate>(
            nameof(DetailExpandedIconTemplate), null, null, (c, o, n) => c.UpdateDetailIcon());

        public static readonly DependencyProperty DetailCollapsedIconTemplateProperty = DependencyPropertyEx.Register<FlexGridDetailProvider<TItem>, C1IconTemplate>(
            nameof(DetailCollapsedIconTemplate), null, null, (c, o, n) => c.UpdateDetailIcon());

        public GridLength Height
        {
            get { return (GridLength)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public GridDetailVisibilityMode DetailVisibilityMode
        {
            get { return (GridDetailVisibilityMode)GetValue(DetailVisibilityModeProperty); }
            set { SetValue(DetailVisibilityModeProperty, value); }
        }

        public DataTemplate RowDetailTemplate
        {
            get { return (DataTemplate)GetValue(RowDetailTemplateProperty); }
            set { SetValue(RowDetailTemplateProperty, value); }
        }

        public bool ShowExpandButton
        {
            get { return (bool)GetValue(ShowExpandButtonProperty); }
            set { SetValue(ShowExpandButtonProperty, value); }
        }

        public C1IconTemplate DetailExpandedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(DetailExpandedIconTemplateProperty); }
            set { SetValue(DetailExpandedIconTemplateProperty, value); }
        }

        public C1IconTemplate DetailCollapsedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(DetailCollapsedIconTemplateProperty); }
            set { SetValue(DetailCollapsedIconTemplateProperty, value); }
        }
    }
}
