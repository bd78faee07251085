using C1.Chart;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using C1.CodeGeneration;
using System.Collections.Concurrent;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Serves as a container for the individual visualizations representing the layers in the hierarchy.
    /// The sunburst chart gives you a clear representation of the data structure hierarchy. 
    /// Each concentric circle is a layer in the hierarchy. The innermost circle represents the root node in the hierarchical data, 
    /// followed by the concentric circles that represent each level in the hierarchy.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public class C1Sunburst : FlexPie, ISunburst
    {
        #region Fields

        SunburstRenderer _render;
        List<string> _names;
        List<string> _legendLabels;
        List<double> _values;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private string _childItemsPath = "";


        /// <summary>
        /// Identifies <see cref="Drilldown"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DrilldownProperty =
            DependencyProperty.Register("Drilldown", typeof(bool), typeof(C1Sunburst), new PropertyMetadata(false, (o, e) =>
            {
                var chart = o as C1Sunburst;
                if (chart != null)
                {
                    if (Convert.ToBoolean(e.NewValue))
                    {
                        // Removing first keeps the handler from being attached twice when
                        // Drilldown is set to true again.
                        chart.MouseDown -= chart.Sun_MouseDown;
                        chart.MouseDown += chart.Sun_MouseDown;
                    }
                    else
                    {
                        chart.MouseDown -= chart.Sun_MouseDown;
                    }
                }
            }));

        /// <summary>
        /// Identifies the <see cref="ChildItemsPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildItemsPathProperty =
            DependencyPropertyEx.Register<C1Sunburst, string>("ChildItemsPath", "", null, (c, o, n) => { c.Invalidate(); });

        #endregion //Fields

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Sunburst"/> class.
        /// </summary>
        public C1Sunburst()
        {
        }

        #endregion //Ctors

        #region Object Model

        /// <summary>
        /// Get or Set a value representing if the chart needs to drill down once clicking the node.
        /// </summary>
        public bool Drilldown
        {
            get
            {
                return (bool)GetValue(DrilldownProperty);
            }
            set
            {
                SetValue(DrilldownProperty, value);
            }
        }


        #endregion //Object Model


        #region ISunburst Members

        string[] IPieChart.GetLegendLabels()
        {
            if (_legendLabels != null)
            {
                return _legendLabels.ToArray();
            }
            return null;
        }

        double[] IPieChart.GetValues()
        {
            if (_values != null)
            {
                return _values.ToArray();
            }
            return null;
        }

        string[] IPieChart.GetNames()
        {
            if (_names != null)
            {
                return _names.ToArray();
            }
            return null;
        }

        object IPieChart.GetItem(int i)
        {
            // Depends on CreateChartRenderer having run first, since _render is only set there.
            return _render.GetItem(ChildItemsPath ,i);
        }

        /// <inheritdoc />
        C1.Chart.TreeItem ISunburst.GetTreeItem(int i)
        {
            return _render.GetTreeItem(i);
        }

        #endregion //ISunburst Members


        #region Overrides

        /// <summary>
        /// Data bind to raw data.
        /// </summary>
        protected override void Bind()
        {
            // Fills the name, legend label and value lists read by the IPieChart members; those
            // members return null until this has run.
            _render.PrepareHierarchicalItems(ItemsSource, Binding, BindingName, ChildItemsPath, out _names, out _legendLabels, out _values);
        }

        /// <summary>
        /// Creates a new ChartRenderer instance used for rendering the C1Sunburst instance.
        /// </summary>
        /// <returns>The ChartRenderer instance.</returns>
        internal override PieRenderer CreateChartRenderer()
        {
            _render = new SunburstRenderer(this);
            return _render;
        }

        #endregion //Overrides

        #region Events Handlers

        void Sun_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Drill navigation runs only while selection is off, so a click never both selects and
            // drills.
            if (SelectionMode != ChartSelectionMode.None)
            {
                return;
            }
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                HitTestInfo hit = HitTest(e.GetPosition(this));
                // Only hits within 2 units of a segment count as a click on that segment.
                if (hit.Distance < 2)
                {
                    TreeItem item = GetViewItem(CurrentItems, hit.Item);
                    // Leaf nodes have no children to show, so clicking one leaves the view
                    // unchanged.
                    if (item?.Items?.Any() == true)
                    {
                        // drilldown
                        CurrentItems = item.Items;
                    }
                }
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                // Right click at the top level has nothing to go up to.
                if(CurrentItems == OriginalItems)
                {
                    return;
                }
                TreeItem item = CurrentItems.FirstOrDefault();
                if (item != null)
                {
                    // The grandparent's children are the level that holds the current parent,
                    // which is the level one step up.
                    if (item.ParentItem?.ParentItem != null)
                    {
                        // Drillup
                        if(item.ParentItem.ParentItem.Items?.Any()== true)
                        {
                            CurrentItems = item.ParentItem.ParentItem.Items;
                            return;
                        }
                    }
                }
                // When no grandparent level exists, the view returns to the full original
                // hierarchy.
                CurrentItems = OriginalItems;
            }
        }

        /// <summary>
        /// Depth-first search for the view node whose source object, or flat source object, is the
        /// clicked data item; returns null when nothing matches.
        /// </summary>
        private TreeItem GetViewItem(List<TreeItem> items, object dataItem)
        {
            TreeItem viewItem = null;
            viewItem = items.Where(p => p.OriginalItem == dataItem || p.OriginalFlatItems == dataItem).FirstOrDefault();
            if (viewItem == null)
            {
                foreach (var item in items)
                {
                    viewItem = GetViewItem(item.Items, dataItem);
                    if (viewItem != null)
                    {
                        break;
                    }
                }
            }
            return viewItem;
        }
        #endregion //Events Handlers

        #region Internal
        /// <summary>
        /// Setting this replaces the level shown by the renderer and redraws the chart.
        /// </summary>
        internal List<TreeItem> CurrentItems
        {
            get
            {
                return _render.CurrentItems;
            }
            set
            {
                _render.CurrentItems = value;
                Invalidate();
            }
        }
        internal List<TreeItem> OriginalItems
        {
           get
            {
                return _render.OriginalItems;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a path to a value on the child data item objects that
        /// stand as hierarchical child data item containers for the containing data item.
        /// The children of these child data items are automatically probed by the control.
        /// </summary>
        public string ChildItemsPath
        {
            get
            {
                return (string)GetValue(ChildItemsPathProperty);
            }
            set
            {
                SetValue(ChildItemsPathProperty, value);
            }
        }
    }
}
