// Stand-in for the generated part of C1.WPF.Chart's Waterfall: the dependency properties that its
// [C1DependencyProperty] fields declare (a property, its registration and its change callback).
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Chart.Interaction;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Tuple = System.Tuple;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    public partial class Waterfall
    {
        public static readonly DependencyProperty StartStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(StartStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty TotalStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(TotalStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty FallingStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(FallingStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty RisingStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(RisingStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty IntermediateTotalStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(IntermediateTotalStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty ConnectorLineStyleProperty =
            DependencyPropertyEx.Register<Waterfall, ChartStyle>(nameof(ConnectorLineStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnStyleChanged(o, n); });

        public static readonly DependencyProperty ConnectorLinesProperty =
            DependencyPropertyEx.Register<Waterfall, bool>(nameof(ConnectorLines), default(bool), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty IntermediateTotalLabelsProperty =
            DependencyPropertyEx.Register<Waterfall, object>(nameof(IntermediateTotalLabels), default(object), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty IntermediateTotalPositionsProperty =
            DependencyPropertyEx.Register<Waterfall, IList<int>>(nameof(IntermediateTotalPositions), default(IList<int>), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty RelativeDataProperty =
            DependencyPropertyEx.Register<Waterfall, bool>(nameof(RelativeData), true, onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty ShowIntermediateTotalProperty =
            DependencyPropertyEx.Register<Waterfall, bool>(nameof(ShowIntermediateTotal), default(bool), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty ShowTotalProperty =
            DependencyPropertyEx.Register<Waterfall, bool>(nameof(ShowTotal), default(bool), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty StartProperty =
            DependencyPropertyEx.Register<Waterfall, double?>(nameof(Start), default(double?), onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty StartLabelProperty =
            DependencyPropertyEx.Register<Waterfall, string>(nameof(StartLabel), "Start", onChanged: (c, o, n) => { c.Invalidate(); });

        public static readonly DependencyProperty TotalLabelProperty =
            DependencyPropertyEx.Register<Waterfall, string>(nameof(TotalLabel), "Total", onChanged: (c, o, n) => { c.Invalidate(); });
    }
}
