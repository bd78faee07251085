using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.Chart;
using CV = System.Collections.IEnumerable;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Displays hierarchical data as a set of nested rectangles. The parent elements are tiled with their child elements and the area of each rectangle is proportional to the specified dimension of the data.
    /// </summary>
    [TemplatePart(Name = CanvasElementName, Type = typeof(RenderCanvas))]
    public class C1TreeMap : FlexChartBase, ITreeMap
    {
        #region Fields
        RenderCanvasBase _canvas;
        internal const string CanvasElementName = "canvas";
        TreeMapRenderer _renderer;
        private DataLabel _dataLabel;
        #endregion
        /// <summary>
        /// Identifies the BindingName dependency property.
        /// </summary>
        public static readonly DependencyProperty BindingNameProperty =
            PropertyHelper.Register("BindingName", typeof(string), typeof(C1TreeMap), "",
                new PropertyHelper.PropertyChangedDelegate(DataPropertyChanged));

        #region Dependency Properties
        /// <summary>
        ///  Identifies the ChartType dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            PropertyHelper.Register("ChartType", typeof(TreeMapType), typeof(C1TreeMap), TreeMapType.Squarified,
                PropertyChanged);

        /// <summary>
        /// Identifies the ChildItemsPath dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildItemsPathProperty =
            PropertyHelper.Register("ChildItemsPath", typeof(string), typeof(C1TreeMap), null, 
                new PropertyHelper.PropertyChangedDelegate(DataPropertyChanged));
        /// <summary>
        /// Identifies the MaxDepth dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxDepthProperty =
            PropertyHelper.Register("MaxDepth", typeof(int), typeof(C1TreeMap), 0, MaxDepthPropertyChanged);

        /// <summary>
        /// Identifies the SelectedItem dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            PropertyHelper.Register("SelectedItem", typeof(object), typeof(C1TreeMap), null, OnSelectionChanged);
        #endregion

        CollectionHelper _collectionHelper; // datasource data change helper


        static C1TreeMap()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1TreeMap),
                new FrameworkPropertyMetadata(typeof(C1TreeMap)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1TreeMap"/> class.
        /// </summary>
        public C1TreeMap()
        {
            _renderer = new TreeMapRenderer(this);
            _dataLabel = new DataLabel();
            _dataLabel.Chart = this;
        }
        #region Object Model
        /// <summary>
        /// Gets or sets the label from the item names property.
        /// </summary>
        /// <remarks>
        /// When this property is set, the label content is 
        /// taken from the source data, using one of the specified properties, as determined by the <see cref="ChartType"/> property.
        /// </remarks>
        public string BindingName
        {
            get { return (string)GetValue(BindingNameProperty); }
            set { SetValue(BindingNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the label from the chart type property.
        /// </summary>
        /// <remarks>
        /// When this property is set, the label content is 
        /// taken from the source data, using one of the specified properties, as determined by the <see cref="ChartType"/> property.
        /// </remarks>
        public TreeMapType ChartType
        {
            get { return (TreeMapType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a path to a value on the child data item objects that
        /// stand as hierarchical child data item containers for the containing data item.
        /// The children of these child data items are automatically probed by the control.
        /// </summary>
        public string ChildItemsPath
        {
            get { return (string)GetValue(ChildItemsPathProperty); }
            set { SetValue(ChildItemsPathProperty, value); }
        }
        /// <summary>
        /// Specifies the maximum level in nested data until which the nodes should be grouped.
        /// </summary>
        public int MaxDepth
        {
            get { return (int)GetValue(MaxDepthProperty); }
            set { SetValue(MaxDepthProperty, value); }
        }
        /// <summary>
        /// Gets or sets the current selected item.
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        /// <summary>
        /// Gets the <see cref="DataLabel"/> instance containing the settings for displaying text for individual data points.
        /// </summary>
        public DataLabel DataLabel
        {
            get
            {
                return _dataLabel;
            }
            set
            {
                if (_dataLabel != value)
                {
                    _dataLabel = value;
                    if (_dataLabel != null)
                    { _dataLabel.Chart = this; }

                    Invalidate();
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs before rendering nodes.
        /// </summary>
        public event EventHandler<RenderNodeEventArgs> NodeRendering;
        /// <summary>
        /// Occurs after rendering nodes.
        /// </summary>
        public event EventHandler<RenderNodeEventArgs> NodeRendered;
        #endregion
        #region Overrides

        /// <summary>
        /// Determines hit test result for given <see cref="Point"/>.
        /// </summary>
        /// <param name="pt">Screen coordinates.</param>
        /// <returns></returns>
        public override HitTestInfo HitTest(Point pt)
        {
            return this._renderer.HitTest(new _Point(pt.X, pt.Y));
        }

        #endregion
        #region ITreeMap

        C1.Chart.IDataLabel ITreeMap.DataLabel
        {
            get
            {
                return _dataLabel;
            }
        }

        CV ITreeMap.Items
        {
            get
            {
                // In the designer with no source, three fixed sample items are shown so the
                // control does not render empty.
                if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this) && ItemsSource == null)
                {
                    if (_designTimeData == null)
                    {
                        // Shared across all instances because the field is static; built once on
                        // first design-time use.
                        _designTimeData = new object[] {
                            new { Name = "Group1", Value = "15" },
                            new { Name = "Group2", Value = "12" },
                            new { Name = "Group3", Value = "8" },
                        };
                    }
                    return _designTimeData;
                }
                return ItemsSource as IEnumerable;
            }
        }

        string ITreeMap.Binding
        {
            get
            {
                // The design-time fallback "Value" matches the property name of the sample items.
                return (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this) && string.IsNullOrEmpty(Binding) ? "Value" : Binding);
            }
        }
        string ITreeMap.BindingName
        {
            get
            {
                // The check is on Binding, not BindingName, so the "Name" fallback applies only
                // when Binding is also empty.
                return (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this) && string.IsNullOrEmpty(Binding) ? "Name" : BindingName);
            }
        }

        bool ITreeMap.OnLabelRendering(IRenderEngine engine, ref string text,
                   object item, _Point pt)
        {
            // Always allows the label to be drawn unchanged.
            return true;
        }

        void ITreeMap.OnLabelRendered(IRenderEngine engine, string text,
                object item, _Point pt)
        {
        }

        string[] ITreeMap.GetLegendLabels()
        {
            // With a LegendItemFormat handler, each label passes through the event first, and the
            // text it sets is what is shown.
            if (HasLegendItemFormat)
            {
                var items = _renderer.Items;
                string[] _legend = new string[items.Count];

                for(var i = 0; i < items.Count; i++)
                {
                    var args = new LegendItemFormatEventArgs(items[i].Item) { Text = items[i].Label };
                    OnLegendItemFormat(args);
                    _legend[i] = args.Text;
                }
                return _legend;
            }
            return _renderer.GetLegendLabels();
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Gets the canvas element containing the series objects.
        /// </summary>
        override protected Canvas RenderCanvas
        {
            get
            {
                return _canvas;
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or
        /// internal processes (such as a rebuilding layout pass) call
        /// <see cref="System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is
        /// called just before a UI element displays in an application. For more information,
        /// see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must hold a canvas of this name; without one the control throws because
            // it has nowhere to draw.
            this._canvas = GetTemplateChild(CanvasElementName) as RenderCanvasBase;
            if (this._canvas != null)
            {
                this._canvas.Renderer = this._renderer;
                this.Invalidate();
            }
            else
                throw new Exception("Can't find render canvas");
        }
        /// <summary>
        /// Invalidates the control and causes a redraw.
        /// </summary>
        public override void Invalidate()
        {
            // Redraws are held back while an update batch is open.
            if (_updating != 0)
            {
                return;
            }

            if (_canvas != null)
            {
                // The change flag is cleared here, so a data change sets it and the next
                // invalidation consumes it.
                if (this._dataChanged)
                {
                    this._dataChanged = false;
                }
                _canvas.Dirty = true;
                _canvas.InvalidateArrange();
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="System.Windows.Controls.ItemsControl.ItemsSource" />
        /// property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="System.Windows.Controls.ItemsControl.ItemsSource" /> property.</param>
        /// <see cref="System.Windows.Controls.ItemsControl.ItemsSource" />
        protected override void OnItemsSourceChanged(object oldValue)
        {
            // if current collection notifies collection changed or property changed event
            // we can update the rendered content.
            if (_collectionHelper != null)
            {
                // The existing helper is kept and pointed at the new source after its old
                // subscriptions are dropped, so the CollectionChanged handler stays attached just
                // once.
                _collectionHelper.Dispose();
                _collectionHelper.ItemsSource = ItemsSource;
            }
            else
            {
                _collectionHelper = new CollectionHelper(ItemsSource);
                _collectionHelper.CollectionChanged += HandleCollectionChanged;
            }
            // Items are watched one by one only when the source is a sequence of
            // INotifyPropertyChanged; other sources get collection-level change tracking alone.
            NotifyPropertyChanged(ItemsSource);
            base.OnItemsSourceChanged(oldValue);
        }
        private void NotifyPropertyChanged(object obj)
        {
            if (obj is IEnumerable<INotifyPropertyChanged> ipcs)
            {
                NotifyPropertyChanged(ipcs);
            }
        }
        private void NotifyPropertyChanged(IEnumerable<INotifyPropertyChanged> ipcs)
        {
            foreach (INotifyPropertyChanged ipc in ipcs)
            {
                _collectionHelper.AttachPropertyChangedEvent(ipc);
            }
        }

        private void HandleCollectionChanged(object sender, EventArgs e)
        {
            this._dataChanged = true;
            this.Invalidate();
        }


        /// <summary>
        /// Called when content is needed for a tooltip.
        /// </summary>
        /// <param name="hti">Hit test information.</param>
        /// <param name="template">String containing template.</param>
        /// <returns>Returns the string.</returns>
        protected override string GetContent(HitTestInfo hti, string template)
        {
            return _renderer.GetContent(hti, template);
        }

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">Provides data about the event.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            // Selection by click happens only in Point selection mode.
            if (this.SelectionMode == ChartSelectionMode.Point)
            {
                Point pt = e.GetPosition(this);
                HandleSelection(pt);
            }
        }

        private void HandleSelection(Point pt)
        {
            var ht = HitTest(pt);
            // A click that misses every node, or lands over 2 units away, clears the selection.
            if (ht.Item != null && ht.Distance < 2)
            {
                SelectedItem = ht.Item;
            }
            else
            {
                SelectedItem = null;
            }
        }
        #endregion

        #region Private Methods
        

        /// <summary>
        /// Handles changes of the MaxDepth property.
        /// </summary>
        /// <param name="obj">The sender.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected static void MaxDepthPropertyChanged(DependencyObject obj, string propertyName, object oldValue,
            object newValue)
        {
            var o = obj as C1TreeMap;
            if (o != null)
            {
                // Any nonzero MaxDepth turns on drill navigation and zero turns it off; removing
                // first keeps the handler from being attached twice.
                if (Convert.ToBoolean(newValue))
                {
                    o.MouseDown -= o.Tree_MouseDown;
                    o.MouseDown += o.Tree_MouseDown;
                }
                else
                {
                    o.MouseDown -= o.Tree_MouseDown;
                }
            }
            // Forwards to the common handler so the chart still redraws for the new depth.
            PropertyChanged(obj, propertyName, oldValue, newValue);
        }
        private void Tree_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                HitTestInfo hit = HitTest(e.GetPosition(this));
                if (hit.Distance < 2)
                {
                    // Search starts from all processed items, not only the visible ones, so any
                    // shown node can be found.
                    var item = GetViewItem(ProcessedItems, hit.Item);
                    if (item?.Items?.Any() == true)
                    {
                        // drilldown
                        var items = new List<TreeItem>();
                        // Below depth 2 the drill shows the clicked node's children; otherwise it
                        // shows the clicked node itself with its nested content.
                        if (MaxDepth < 2 && item.Items != null && item.Items.Any() == true)
                        {
                            items.AddRange(item.Items);
                        }
                        else
                        {
                            items.Add(item);
                        }
                        CurrentItems = items;
                    }
                }
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                // A null CurrentItems means the top level is shown, so there is nothing to go up
                // to.
                if(CurrentItems == null)
                {
                    return;
                }
                var item = CurrentItems.FirstOrDefault();
                if (item != null && item.ParentItem != null)
                {
                    var items = new List<TreeItem>();
                    // Below depth 2 the view rises to the grandparent's children; when no
                    // grandparent exists the list stays empty.
                    if (MaxDepth < 2)
                    {
                        if (item.ParentItem.ParentItem != null && item.ParentItem.ParentItem.Items.Any() == true)
                        {
                            items.AddRange(item.ParentItem.ParentItem.Items);
                        }
                    }
                    else
                    {
                        // From depth 2 up, the parent node alone becomes the view.
                        items.Add(item.ParentItem);
                    }
                    CurrentItems = items;
                }
                else
                {
                    // Without a parent the view returns to the top level.
                    CurrentItems = null;
                }
            }
        }

        /// <summary>
        /// Depth-first search for the view node matching the clicked data item by source object or
        /// flat source object; null when nothing matches.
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
        #endregion
        #region Internal

        void ITreeMap.OnNodeRendering(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle)
        {
            // The event arguments are built only when a handler is attached.
            if(NodeRendering != null)
            {
                NodeRendering(this, new RenderNodeEventArgs(engine, item, x, y, width, height, depth, isTitle));
            }
        }

        void ITreeMap.OnNodeRendered(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle)
        {
            if (NodeRendered != null)
            {
                NodeRendered(this, new RenderNodeEventArgs(engine, item, x, y, width, height, depth, isTitle));
            }
        }

        internal List<TreeItem> ProcessedItems
        {
            get
            {
                return _renderer.ProcessedItems;
            }
        }
        internal List<TreeItem> CurrentItems
        {
            get
            {
                return _renderer.CurrentItems;
            }
            set
            {
                // Redraw follows at once so the new level appears without another trigger.
                _renderer.CurrentItems = value;
                Invalidate();
            }
        }
        #endregion Internal
        #region Methods
        protected internal override ChartRendererBase GetRenderer()
        {
            return _renderer;
        }
        #endregion
        #region Static
        static object[] _designTimeData;
        #endregion
    }
    /// <summary>
    /// Provides data information of the <see cref="C1TreeMap.NodeRendering"/> event
    /// or the <see cref="C1TreeMap.NodeRendered"/> event.
    /// </summary>
    public class RenderNodeEventArgs : BaseRenderEventArgs
    {
        internal RenderNodeEventArgs(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle) : base(engine)
        {
            Item = item;
            X = x;
            Y = y;
            Width = width;
            Height = height;
            Depth = depth;
            IsTitle = isTitle;
        }

        /// <summary>
        /// Position X of node.
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// Position Y of node.
        /// </summary>
        public double Y { get; private set; }

        /// <summary>
        /// Width of node.
        /// </summary>
        public double Width { get; private set; }

        /// <summary>
        /// Height of node.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Data item of node.
        /// </summary>
        public object Item { get; private set; }

        /// <summary>
        /// Depth of node.
        /// </summary>
        public int Depth { get; private set; }

        /// <summary>
        /// Returns true if the event data is rendering a node title, otherwise return false
        /// </summary>
        public bool IsTitle { get; private set; }
    }
}
