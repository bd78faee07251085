using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Slice geometry passed to an animating chart, which may change it before it is drawn and
    /// recorded as a hit area.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Represents a pie slice
    /// </summary>
    public class PieSlice
    {
        /// <summary>
        /// Associated data point index
        /// </summary>
        public int PointIndex { get; set; }

        /// <summary>
        /// X coordinate of the pie center
        /// </summary>
        public double CenterX { get; set; }
        
        /// <summary>
        /// Y coordinate of the pie center
        /// </summary>
        public double CenterY { get; set; }

        /// <summary>
        /// Outer radius
        /// </summary>
        public double Radius { get; set; }

        /// <summary>
        /// Inner radius
        /// </summary>
        public double InnerRadius { get; set; }

        /// <summary>
        /// Start angle
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Angular width of the pie segment.
        /// </summary>
        public double Sweep { get; set; } 
    }

    /// <summary>
    /// Draws hierarchical data as rings, one ring per depth level, each child inside the angle
    /// taken by its parent.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Represents an object that renders SunburstChart.
    /// </summary>
    public class SunburstRenderer : PieRenderer
    {

        /// <summary>
        /// A list of data representing the names of items in each level of the SunburstChart.
        /// </summary>
        protected List<String> legendLabels = new List<string>();

        /// <summary>
        /// A list of data representing the values of items in each level of the SunburstChart.
        /// </summary>
        protected List<double> values = new List<double>();

        /// <summary>
        /// A list of data representing the names of items in each level of the SunburstChart.
        /// </summary>
        protected List<String> names = new List<string>();

        /// <summary>
        /// The level at the current stage of processing data.
        /// </summary>
        protected int currentLevel = 1;

        /// <summary>
        /// The root index at the current stage of processing data.
        /// </summary>
        private int rootIndex = 0;

        /// <summary>
        /// The index at the current stage of processing data.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// The current sum of values at the current stage of processing data.
        /// </summary>
        protected double sum = 0;

        private List<TreeItem> stack = new List<TreeItem>();
        private Dictionary<int, TreeItem> dicTreeItem = new Dictionary<int, TreeItem>();

        /// <summary>
        /// Store the cached data of SunburstChart
        /// </summary>
        protected List<TreeItem> processedDataCache = new List<TreeItem>();

        /// <summary>
        /// Store the current data of SunburstChart.
        /// </summary>
        protected List<TreeItem> processedData = new List<TreeItem>();

        private Dictionary<Slice, TreeItem> dictSelectedItems = new Dictionary<Slice, TreeItem>();

        /// <summary>
        /// Create a new object that renders SunburstChart.
        /// </summary>
        public SunburstRenderer(IPieChart chart)
            : base(chart)
        {
            //do nothing
        }

        /// <summary>
        /// Prepare hierarchical data
        /// </summary>
        public virtual void PrepareHierarchicalItems(object itemsSource, string binding, string bindingName, string childItemsPath, out List<string> outNames, out List<string> outLegendLabels, out List<double> outValues)
        {
            InitialData();

            // The cache and current list start as the same list object until CurrentItems is given
            // another one.
            this.processedDataCache = this.processedData = HierarchicalUtils.ParseDataToHierarchical(itemsSource, binding, bindingName, childItemsPath);

            sum = this.CalculateValueAndLevel(this.processedData, currentLevel);

            outNames = this.names;
            outLegendLabels = this.legendLabels;
            outValues = this.values;
        }

        /// <summary>
        /// Returns rotation of selected value in degrees.
        /// </summary>
        protected override double GetRotation(int selIdx, double[] vals = null)
        {
            // Throws when selIdx was not assigned while processing the data.
            var ti = dicTreeItem[selIdx];
            var selValsSum = this.CalculateSumByItem(ti);
            var curVal = Math.Abs(ti.Value);

            // Angle to the middle of the item, summed over all items before it at every level up
            // to the root.
            return 360.0 * (selValsSum + Math.Abs(0.5 * curVal)) / sum;
        }

        /// <summary>
        /// Gets the total value of items
        /// </summary>
        public override double GetSum(double[] vals = null)
        {
            // Always the stored total of root items, whatever values are passed in.
            return sum;
        }

        /// <summary>
        /// Render a pie chart with the given attributes to the specified render engine.
        /// </summary>
        /// <param name="engine">Render engine to use.</param>
        /// <param name="vals">Values to render.</param>
        /// <param name="radius">Pie radius.</param>
        /// <param name="innerRadius">Inner Radius.</param>
        /// <param name="startAngle">Starting angle in radians.</param>
        /// <param name="offset">Label offset.</param>
        protected override void RenderPie(IRenderEngine2 engine, double[] vals, double radius, double innerRadius, double startAngle, double offset, int igr = 0)
        {
            dictSelectedItems.Clear();
            // Children are sized against the stored total, not against the array passed by the
            // base class.
            var sum = this.GetSum();

            RenderPie(engine, Center.X, Center.Y, this.processedData, sum, radius, innerRadius, startAngle, 2 * Math.PI, offset, 1);
            
            if (dictSelectedItems.Count != 0)
            {
                dictSelectedItems.Keys.ToList().ForEach(selSlice =>
                {
                    var selectedTI = dictSelectedItems[selSlice];
                    object fill = Chart.GetColor(selectedTI.RootIndex);
                    engine.SetFill(fill);
                    engine.SetStroke(fill);

                    _Style selectedStyle = Chart.GetStyle("Selected");

                    if (selectedStyle != null)
                    {
                        if (selectedStyle.Fill != null)
                        {
                            engine.SetFill(selectedStyle.Fill);
                        }

                        if (selectedStyle.Stroke != null)
                        {
                            engine.SetStroke(selectedStyle.Stroke);
                        }

                        engine.SetStrokeThickness(selectedStyle.StrokeThickness);

                        if (selectedStyle.StrokePattern != null)
                        {
                            engine.SetStrokePattern(selectedStyle.StrokePattern);
                        }
                    }

                    this.RenderSelectedSlice(engine, selSlice, 0);
                    // The flag is reset after drawing, so selection is worked out again from
                    // SelectedIndex on the next render.
                    dictSelectedItems[selSlice].IsSelected = false;
                });
            }
        }

        private void RenderPie(IRenderEngine2 engine, double cx, double cy, List<TreeItem> arr, double sum, double radius, double innerRadius, double startAngle, double smallestSweep, double offset, double chartLevel)
        {
            double labelOffset = Chart.SelectedItemOffset;
            bool reversed = Chart.Reversed;
            int count = arr.Count;
            double currentAngle = startAngle;

            // Ring thickness is the radius band split evenly over the deepest level. Example:
            // radius 100, inner 20, 4 levels gives rings 20 thick.
            double r = (radius - innerRadius) / currentLevel;
            double endOut = radius - (currentLevel - chartLevel) * r;
            double endIn = innerRadius + (chartLevel - 1) * r;

            for (int i = 0; i < count; i++)
            {
                var xc2 = cx;
                var yc2 = cy;

                // Only root items set a colour; children inherit whatever fill the engine holds
                // when they are drawn.
                if (chartLevel == 1)
                {
                    object fill = ChartBase.GetColor(i);
                    engine.SetStroke(fill);
                    engine.SetStrokePattern(null);
                    engine.SetStrokeThickness(1);

                    fill = AddTransparency(fill);
                    engine.SetFill(fill);
                }

                var ti = arr[i];
                var cnValue = Math.Abs((double)ti.Value);
                // A child's angle is its share of the parent's value times the parent's sweep.
                var sweep = Math.Abs(cnValue - sum) < 1e-10 ? smallestSweep : smallestSweep * cnValue / sum;

                var isSelected = Chart.SelectionMode == ChartSelectionMode.Point && ti.Index == Chart.SelectedIndex;

                if (isSelected)
                {
                    ti.IsSelected = isSelected;
                }

                // An item with a selected parent counts as selected as well, so the whole branch
                // is drawn on top.
                isSelected = ti.IsSelected;

                // Only the top selected item of a branch moves out; selected children get the
                // given offset, which is 0 for children.
                var selOffset = isSelected && (ti.ParentItem == null || !ti.ParentItem.IsSelected) ? labelOffset * endOut : offset;

                //translate center out of the given angle by half of sweep
                var transitionAngle = reversed ? currentAngle - 0.5 * sweep : currentAngle + 0.5 * sweep;

                if (selOffset > 0)
                {
                    xc2 += selOffset * Math.Cos(transitionAngle);
                    yc2 += selOffset * Math.Sin(transitionAngle);
                }

                if (sweep >= 2 * Math.PI)
                {
                    xc2 = cx;
                    yc2 = cy;
                }

                if (ti.HasItems)
                {
                    // Children are drawn before their parent and start from the parent's moved
                    // center, so they travel with it.
                    RenderPie(engine, xc2, yc2, ti.Items, cnValue, radius, innerRadius, currentAngle, sweep, 0, chartLevel + 1);
                }

                if (isSelected)
                {
                    Slice selSlice = new Slice()
                    {
                        Index = ti.Index,
                        CenterX = xc2,
                        CenterY = yc2,
                        Radius2 = endOut,
                        InnerRadius = endIn,
                        Angle = currentAngle,
                        Sweep = sweep
                    };

                    dictSelectedItems.Add(selSlice, ti);
                }
                else
                {
                    RenderSlice(engine, xc2, yc2, transitionAngle, ti.Index, endOut, endIn, currentAngle, sweep, ti.IsSelected, 0);
                }

                if (reversed)
                {
                    currentAngle -= sweep;
                }
                else
                {
                    currentAngle += sweep;
                }
            }
        }

        /// <summary>
        /// Initializing data
        /// </summary>
        protected void InitialData()
        {
            this.rootIndex = 0;
            this.index = 0;
            this.sum = 0;
            this.currentLevel = 1;

            this.values.Clear();
            this.names.Clear();
            //Remove LengednLabel
            legendLabels.Clear();
            this.dicTreeItem.Clear();
            this.stack.Clear();

            this.processedData.Clear();
            this.dictSelectedItems.Clear();
        }

        private double CalculateSumByItem(TreeItem ti)
        {
            var selValsSum = 0.0;
            var pti = ti.ParentItem;

            if (pti != null)
            {
                foreach (var val in pti.Items)
                {
                    if (val == ti)
                    {
                        break;
                    }

                    selValsSum += Math.Abs(val.Value);
                }

                selValsSum += CalculateSumByItem(pti);
            }
            else
            {
                foreach (var val in this.processedData)
                {
                    if (val == ti)
                    {
                        break;
                    }

                    selValsSum += Math.Abs(val.Value);
                }
            }

            return selValsSum;
        }

        /// <summary>
        /// Iterates each item in the current level of HierarchicalItem,
        /// return total values and setup information on how to draw SunburstChart
        /// Recursive function
        /// </summary>
        /// <param name="arr">The array of data items in an item.</param>
        /// <param name="level">The level need to be analyzed.</param>
        protected double CalculateValueAndLevel(List<TreeItem> arr, int level)
        {
            // Walks the tree depth first, assigning indexes so that children are numbered before
            // their parent, and replaces every branch value with the sum of its children.
            var sum = 0.0;

            if (currentLevel < level)
            {
                currentLevel = level;
            }

            arr.ForEach(v =>
            {
                double value;

                if (level == 1)
                {
                    v.RootIndex = this.rootIndex++;
                    legendLabels.Add(v.Name);
                }

                if (v.HasItems)
                {
                    // The stack holds the chain of open parents, so after the recursion the top
                    // entry is the parent of the current item.
                    this.stack.Add(v);
                    value = CalculateValueAndLevel(v.Items, level + 1);
                }
                else
                {
                    value = v.Value;
                }

                // Checked after recursion so a branch item gets its own parent, not itself.
                if (this.stack.Count != 0)
                {
                    v.ParentItem = this.stack[this.stack.Count - 1];
                }

                v.Value = value;

                v.Index = this.index;

                values.Add(value);
                names.Add(v.Name);

                // Calling this twice without InitialData throws on a duplicate key, because the
                // index keeps counting while the dictionary keeps its keys.
                dicTreeItem.Add(this.index++, v);

                sum += Math.Abs(value);
            });

            if (this.stack.Count != 0)
            {
                this.stack.RemoveAt(this.stack.Count - 1);
            }

            return sum;
        }

        private Dictionary<int, TreeItem> DicTreeItem
        {
            get
            {
                return this.dicTreeItem;
            }
        }

        /// <summary>
        /// Return the item corresponding to information in the item created data processing algorithm, 
        /// from information stored in the variable dicTreeItem.
        /// </summary>
        public TreeItem GetTreeItem(int i)
        {
            if (this.DicTreeItem != null && this.DicTreeItem.ContainsKey(i))
            {
                return this.DicTreeItem[i];
            }

            return null;
        }

        /// <summary>
        /// Gets a referenced DataItem, based on the extracted TreeItem and the information specified in the ChildItemsPath.
        /// </summary>
        public object GetItem(string childItemsPath, int i)
        {
            var ti = this.GetTreeItem(i);

            if (ti != null)
            {
                // With a child path the nested source item is returned; otherwise the flat items
                // gathered for this node.
                if (!string.IsNullOrEmpty(childItemsPath))
                {
                    return ti.OriginalItem;
                }

                return ti.OriginalFlatItems;
            }

            return null;
        }

        /// <summary>
        /// The current parsed data
        /// </summary>
        public List<TreeItem> CurrentItems
        {
            get
            {
                return this.processedData;
            }
            // The new list is processed at once after resetting the index counter, dictionary and
            // value lists. The top items keep their ParentItem, which the chart reads to drill up.
            set
            {
                this.processedData = value;

                this.rootIndex = 0;
                this.index = 0;
                this.currentLevel = 1;
                this.values.Clear();
                this.names.Clear();
                this.dicTreeItem.Clear();
                this.stack.Clear();

                legendLabels.Clear();
                this.sum = this.CalculateValueAndLevel(this.processedData, 1);
            }
        }

        /// <summary>
        /// The original parsed data
        /// </summary>
        public List<TreeItem> OriginalItems
        {
            get
            {
                return this.processedDataCache;
            }
        }
    }
}
