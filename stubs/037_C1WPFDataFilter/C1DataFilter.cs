// Stand-in for C1.WPF.DataFilter's C1DataFilter and FilterAutoGeneratingEventArgs, as the grid's
// column filter uses them: the filters of a data source, shown one per expander (the filter editors
// can't be had here, so each expander shows only the filter's header), and applied to the items source as the And of the filters' expressions, at each change
// of a filter when AutoApply is set, else on ApplyFilterAsync. Filters are not generated from the
// item type: AutoGenerateFilters is kept and FilterAutoGenerating is never raised.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using C1.DataCollection;
using C1.WPF.Accordion;
using C1.WPF.Core;

namespace C1.WPF.DataFilter
{
    public class FilterAutoGeneratingEventArgs : CancelEventArgs
    {
        public FilterAutoGeneratingEventArgs(PropertyInfo property, Filter filter)
        {
            Property = property;
            Filter = filter;
        }

        /// <summary>
        /// The property of the items that a filter is made for.
        /// </summary>
        public PropertyInfo Property { get; }

        public Filter Filter { get; set; }
    }

    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1DataFilter : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyPropertyEx.Register<C1DataFilter, object>(nameof(ItemsSource), null);
        public static readonly DependencyProperty AutoApplyProperty = DependencyPropertyEx.Register<C1DataFilter, bool>(nameof(AutoApply), true);
        public static readonly DependencyProperty AutoGenerateFiltersProperty = DependencyPropertyEx.Register<C1DataFilter, bool>(nameof(AutoGenerateFilters), true);
        public static readonly DependencyProperty ChecklistEmptyFilterBehaviorProperty = DependencyPropertyEx.Register<C1DataFilter, EmptyFilterBehavior>(nameof(ChecklistEmptyFilterBehavior), default(EmptyFilterBehavior));
        public static readonly DependencyProperty PopupStyleProperty = DependencyPropertyEx.Register<C1DataFilter, Style>(nameof(PopupStyle), null);
        public static readonly DependencyProperty ItemContainerStyleProperty = DependencyPropertyEx.Register<C1DataFilter, Style>(nameof(ItemContainerStyle), null, null, (c, o, n) => c._panel.ItemContainerStyle = n);
        public static readonly DependencyProperty HeaderStyleProperty = DependencyPropertyEx.Register<C1DataFilter, Style>(nameof(HeaderStyle), null);
        public static readonly DependencyProperty IsTextSearchEnabledProperty = DependencyPropertyEx.Register<C1DataFilter, bool>(nameof(IsTextSearchEnabled), false);

        private readonly FilterList _panel = new FilterList();

        public C1DataFilter()
        {
            SA3.LicenseHelper.Validate(typeof(C1DataFilter), this);
            Filters.CollectionChanged += OnFiltersChanged;
            _panel.ItemsSource = Filters;
            var template = new ControlTemplate(typeof(C1DataFilter));
            template.VisualTree = new FrameworkElementFactory(typeof(ContentPresenter));
            template.VisualTree.SetValue(ContentPresenter.ContentProperty, _panel);
            Template = template;
        }

        /// <summary>
        /// Occurs for each filter made from the item type, before it is added.
        /// </summary>
        public event EventHandler<FilterAutoGeneratingEventArgs> FilterAutoGenerating;

        public ObservableCollection<Filter> Filters { get; } = new ObservableCollection<Filter>();

        /// <summary>
        /// Gets or sets the data that the filters apply to (a data collection that can filter).
        /// </summary>
        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether each change of a filter is applied at once.
        /// </summary>
        public bool AutoApply
        {
            get { return (bool)GetValue(AutoApplyProperty); }
            set { SetValue(AutoApplyProperty, value); }
        }

        public bool AutoGenerateFilters
        {
            get { return (bool)GetValue(AutoGenerateFiltersProperty); }
            set { SetValue(AutoGenerateFiltersProperty, value); }
        }

        public EmptyFilterBehavior ChecklistEmptyFilterBehavior
        {
            get { return (EmptyFilterBehavior)GetValue(ChecklistEmptyFilterBehaviorProperty); }
            set { SetValue(ChecklistEmptyFilterBehaviorProperty, value); }
        }

        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the expanders that hold the filters.
        /// </summary>
        public Style ItemContainerStyle
        {
            get { return (Style)GetValue(ItemContainerStyleProperty); }
            set { SetValue(ItemContainerStyleProperty, value); }
        }

        public Style HeaderStyle
        {
            get { return (Style)GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        public bool IsTextSearchEnabled
        {
            get { return (bool)GetValue(IsTextSearchEnabledProperty); }
            set { SetValue(IsTextSearchEnabledProperty, value); }
        }

        /// <summary>
        /// Filters the items source by the And of the filters' expressions; with no expression the
        /// filter is removed.
        /// </summary>
        public Task ApplyFilterAsync()
        {
            if (!(ItemsSource is ISupportFiltering filtering))
                return Task.CompletedTask;
            var expressions = Filters.Select(f => f.GetExpression()).Where(e => e != null).ToList();
            var expression = expressions.Count == 0 ? null
                : expressions.Count == 1 ? expressions[0]
                : new FilterNaryExpression(FilterCombination.And, expressions);
            return filtering.FilterAsync(expression);
        }

        /// <summary>
        /// Clears the values of all filters.
        /// </summary>
        public void Reset()
        {
            foreach (var filter in Filters)
                filter.Reset();
        }

        private void OnFiltersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (Filter filter in e.OldItems)
                    filter.PropertyChanged -= OnFilterPropertyChanged;
            if (e.NewItems != null)
                foreach (Filter filter in e.NewItems)
                    filter.PropertyChanged += OnFilterPropertyChanged;
        }

        private async void OnFilterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AutoApply)
                await ApplyFilterAsync();
        }

        /// <summary>
        /// The list of filters, each in an expander headed by the filter's header.
        /// </summary>
        private class FilterList : ItemsControl
        {
            protected override bool IsItemItsOwnContainerOverride(object item) => item is C1Expander;

            protected override DependencyObject GetContainerForItemOverride() => new C1Expander { IsExpanded = true };

            protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
            {
                base.PrepareContainerForItemOverride(element, item);
                if (element is C1Expander expander && item is Filter filter)
                    expander.Header = filter.ActualHeaderText;
            }
        }
    }
}
