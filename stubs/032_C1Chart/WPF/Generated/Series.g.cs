// Stand-in for the generated part of C1.WPF.Chart's Series: the dependency properties that its
// [C1DependencyProperty] fields declare (a property, its registration and its change callback).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Linq;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using AxisType = C1.Chart.AxisType;

namespace C1.WPF.Chart
{
    public partial class Series
    {
        public static readonly DependencyProperty BindingXProperty =
            DependencyPropertyEx.Register<Series, string>(nameof(BindingX), "", onChanged: (c, o, n) => { c.Invalidate(); });

        public string BindingX
        {
            get { return (string)GetValue(BindingXProperty); }
            set { SetValue(BindingXProperty, value); }
        }

        public string Binding
        {
            get { return (string)GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        public static readonly DependencyProperty BindingProperty =
            DependencyPropertyEx.Register<Series, string>(nameof(Binding), "", onChanged: (c, o, n) => { c.HandleItemsSourceChanged(); });

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyPropertyEx.Register<Series, object>(nameof(ItemsSource), default(object), onChanged: (c, o, n) => { c.HandleItemsSourceChanged(); });

        public object ItemsSource
        {
            get { return (object)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly DependencyProperty StyleProperty =
            DependencyPropertyEx.Register<Series, ChartStyle>(nameof(Style), default(ChartStyle), onChanged: (c, o, n) => { c.Invalidate(); });

        public ChartStyle Style
        {
            get { return (ChartStyle)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public static readonly DependencyProperty AltStyleProperty =
            DependencyPropertyEx.Register<Series, ChartStyle>(nameof(AltStyle), default(ChartStyle), onChanged: (c, o, n) => { c.Invalidate(); });

        public ChartStyle AltStyle
        {
            get { return (ChartStyle)GetValue(AltStyleProperty); }
            set { SetValue(AltStyleProperty, value); }
        }

        public static readonly DependencyProperty SymbolStyleProperty =
            DependencyPropertyEx.Register<Series, ChartStyle>(nameof(SymbolStyle), default(ChartStyle), onChanged: (c, o, n) => { c.Invalidate(); });

        public ChartStyle SymbolStyle
        {
            get { return (ChartStyle)GetValue(SymbolStyleProperty); }
            set { SetValue(SymbolStyleProperty, value); }
        }

        public static readonly DependencyProperty DataLabelProperty =
            DependencyPropertyEx.Register<Series, DataLabel>(nameof(DataLabel), default(DataLabel), onChanged: (c, o, n) => { c.OnDataLabelChanged(); });

        public DataLabel DataLabel
        {
            get { return (DataLabel)GetValue(DataLabelProperty); }
            set { SetValue(DataLabelProperty, value); }
        }

        public static readonly DependencyProperty IsHitTestVisibleProperty =
            DependencyPropertyEx.Register<Series, bool>(nameof(IsHitTestVisible), true);

        public bool IsHitTestVisible
        {
            get { return (bool)GetValue(IsHitTestVisibleProperty); }
            set { SetValue(IsHitTestVisibleProperty, value); }
        }

        public static readonly DependencyProperty VisibilityProperty =
            DependencyPropertyEx.Register<Series, SeriesVisibility>(nameof(Visibility), default(SeriesVisibility), onChanged: (c, o, n) => { c.OnVisiblityChanged(); });

        public SeriesVisibility Visibility
        {
            get { return (SeriesVisibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public static readonly DependencyProperty SymbolMarkerProperty =
            DependencyPropertyEx.Register<Series, SymbolMarker>(nameof(SymbolMarker), default(SymbolMarker), onChanged: (c, o, n) => { c.Invalidate(); });

        public SymbolMarker SymbolMarker
        {
            get { return (SymbolMarker)GetValue(SymbolMarkerProperty); }
            set { SetValue(SymbolMarkerProperty, value); }
        }

        public static readonly DependencyProperty SymbolSizeProperty =
            DependencyPropertyEx.Register<Series, int>(nameof(SymbolSize), 10, onChanged: (c, o, n) => { c.Invalidate(); });

        public int SymbolSize
        {
            get { return (int)GetValue(SymbolSizeProperty); }
            set { SetValue(SymbolSizeProperty, value); }
        }

        public static readonly DependencyProperty StackingGroupProperty =
            DependencyPropertyEx.Register<Series, int>(nameof(StackingGroup), -1, onChanged: (c, o, n) => { c.Invalidate(); });

        public int StackingGroup
        {
            get { return (int)GetValue(StackingGroupProperty); }
            set { SetValue(StackingGroupProperty, value); }
        }

        public static readonly DependencyProperty LegendGroupProperty =
            DependencyPropertyEx.Register<Series, string>(nameof(LegendGroup), "", onChanged: (c, o, n) => { c.Invalidate(); });

        public string LegendGroup
        {
            get { return (string)GetValue(LegendGroupProperty); }
            set { SetValue(LegendGroupProperty, value); }
        }

        public static readonly DependencyProperty TooltipProperty =
            DependencyPropertyEx.Register<Series, string>(nameof(Tooltip), default(string));

        public string Tooltip
        {
            get { return (string)GetValue(TooltipProperty); }
            set { SetValue(TooltipProperty, value); }
        }
    }
}
