using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Runtime.CompilerServices;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq.Expressions;
#if WPF
using System.Windows.Documents;
#endif

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents cell-level UI customizations. Used for displaying advanced cell customizations in FlexGrid.
    /// </summary>
    [C1Control]
    [C1TemplatePart(Name = "ToggleButton", Type = typeof(C1ToggleButton))]
    [C1TemplatePart(Name = "IconPresenter", Type = typeof(ContentPresenter))]
    [C1TemplatePart(Name = "CheckBox", Type = typeof(C1CheckBox))]
    [StyleTypedProperty(Property = "IconStyle", StyleTargetType = typeof(ContentPresenter))]
    [StyleTypedProperty(Property = "CheckBoxStyle", StyleTargetType = typeof(C1CheckBox))]
    [TemplatePart(Name = "ToggleButton", Type = typeof(C1ToggleButton))]
    [TemplatePart(Name = "IconPresenter", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "CheckBox", Type = typeof(C1CheckBox))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class GridCellView : GridControlCellView, INotifyPropertyChanged
    {
        #region Fields

        private Automation.GridCellViewAutomationPeer _peer;
        private CachedValue<Pen> _pen;

        private const double DEFAULT_BUTTON_PADDING = 8.0d;
        private const double DEFAULT_TITLE_PADDING = 4.0d;

        [C1DependencyProperty]
        private bool _showToggleButton;
        [C1DependencyProperty]
        internal bool _expandContentOverToggleButton;
        [C1DependencyProperty]
        private C1IconTemplate _iconTemplate;
        [C1DependencyProperty]
        private Style _iconStyle;
        [C1DependencyProperty]
        internal bool _isCheckBoxVisible;
        [C1DependencyProperty]
        internal Style _checkBoxStyle;
        [C1DependencyProperty]
        private GridValidationIndicator _validationIndicator;
        [C1DependencyProperty]
        private Brush _validationBackground;
        [C1DependencyProperty]
        private Brush _validationForeground;
        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private IList<GridTreeLine> _treeLines = Array.Empty<GridTreeLine>();
        [C1DependencyProperty(OnChangedCallback = nameof(OnTreeIndentChanged))]
        private double _treeIndent = FlexGrid.DefaultTreeIndent;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateStroke))]
        private Brush _treeLinesBrush;
        [TypeConverter(typeof(DoubleArrayTypeConverter))]
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateStroke))]
        private IEnumerable<double> _treeLinesDashArray;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateStroke))]
        private double _treeLinesThickness = 0.5;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateStroke))]
        private double _treeLinesRadiusX = 4.0;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateStroke))]
        private double _treeLinesRadiusY = 4.0;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateGroupIcon))]
        private bool _expandDown = true;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateGroupIcon))]
        private C1IconTemplate _groupExpandedIconTemplate = C1IconTemplate.ChevronDown;
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateGroupIcon))]
        private C1IconTemplate _groupCollapsedIconTemplate;
        [C1DependencyProperty(OnChangedCallback = nameof(OnIsCollapsedChanged))]
        private bool _isCollapsed = true;
        [C1DependencyProperty]
        private double _dataBarValue = double.NaN;
        [C1DependencyProperty]
        private Brush _dataBarBackground;
        [C1DependencyProperty]
        private Brush _dataBarBorderBrush;
        [C1DependencyProperty]
        private Thickness _dataBarBorderThickness;
        [C1DependencyProperty]
        private Thickness _dataBarPadding;
        [C1DependencyProperty]
        private CornerRadius _dataBarCornerRadius;

        private Brush _actualValidationBackground;
        private Brush _actualValidationForeground;

        private C1ToggleButton _elementToggleButton;
        private ContentPresenter _elementIconPresenter;
        private C1CheckBox _elementCheckBox;
        #endregion

        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="ShowToggleButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowToggleButtonProperty =
             DependencyPropertyEx.Register<GridCellView, bool>(
                nameof(ShowToggleButton),
                false,
                null,
                (c, o, n) => ((GridCellView)c).OnShowToggleButtonChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the ExpandContentOverToggleButton dependency property.
        /// </summary>
        internal static readonly DependencyProperty ExpandContentOverToggleButtonProperty =
            DependencyPropertyEx.Register<GridCellView, bool>(
                nameof(ExpandContentOverToggleButton),
                false,
                null,
                (c, o, n) => { },
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="IconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconTemplateProperty =
             DependencyPropertyEx.Register<GridCellView, C1IconTemplate>(
                nameof(IconTemplate),
                null,
                null,
                (c, o, n) => ((GridCellView)c).OnIconTemplateChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="IconStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty =
             DependencyPropertyEx.Register<GridCellView, Style>(
                nameof(IconStyle),
                null,
                null,
                (c, o, n) => { },
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="IsCheckBoxVisible"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty IsCheckBoxVisibleProperty =
             DependencyPropertyEx.Register<GridCellView, bool>(
                nameof(IsCheckBoxVisible),
                false,
                null,
                (c, o, n) => ((GridCellView)c).OnIsCheckBoxVisibleChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="CheckBoxStyle"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty CheckBoxStyleProperty =
             DependencyPropertyEx.Register<GridCellView, Style>(
                nameof(CheckBoxStyle),
                null,
                null,
                (c, o, n) => { },
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="ValidationIndicator"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationIndicatorProperty =
            DependencyPropertyEx.Register<GridCellView, GridValidationIndicator>(
                nameof(ValidationIndicator),
                GridValidationIndicator.None,
                null,
                (d, a, b) => ((GridCellView)d).OnValidationIndicatorChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="ValidationBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationBackgroundProperty =
            DependencyPropertyEx.Register<GridCellView, Brush>(
                nameof(ValidationBackground),
                null,
                null,
                (d, a, b) => ((GridCellView)d).OnValidationBackgroundChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="ValidationForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationForegroundProperty =
            DependencyPropertyEx.Register<GridCellView, Brush>(
                nameof(ValidationForeground),
                null,
                null,
                (d, a, b) => ((GridCellView)d).OnValidationForegroundChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesProperty =
            DependencyPropertyEx.Register<GridCellView, IList<GridTreeLine>>(
                nameof(TreeLines),
                Array.Empty<GridTreeLine>(),
                null,
                (c, o, n) => ((GridCellView)c).OnTreeLinesChanged(o, n),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeIndent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeIndentProperty =
            DependencyPropertyEx.Register<GridCellView, double>(
                nameof(TreeIndent),
                FlexGrid.DefaultTreeIndent,
                null,
                (c, o, n) => ((GridCellView)c).OnTreeIndentChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLinesBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesBrushProperty =
            DependencyPropertyEx.Register<GridCellView, Brush>(
                nameof(TreeLinesBrush),
                null,
                null,
                (c, o, n) => ((GridCellView)c).UpdateStroke(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLinesDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesDashArrayProperty =
            DependencyPropertyEx.Register<GridCellView, IEnumerable<double>>(
                nameof(TreeLinesDashArray),
                null,
                null,
                (c, o, n) => ((GridCellView)c).UpdateStroke(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLinesThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesThicknessProperty =
            DependencyPropertyEx.Register<GridCellView, double>(
                nameof(TreeLinesThickness),
                0.5,
                null,
                (c, o, n) => ((GridCellView)c).UpdateStroke(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLinesRadiusX"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesRadiusXProperty =
            DependencyPropertyEx.Register<GridCellView, double>(
                nameof(TreeLinesRadiusX),
                4.0,
                null,
                (c, o, n) => ((GridCellView)c).UpdateStroke(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="TreeLinesRadiusY"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TreeLinesRadiusYProperty =
            DependencyPropertyEx.Register<GridCellView, double>(
                nameof(TreeLinesRadiusY),
                4.0,
                null,
                (c, o, n) => ((GridCellView)c).UpdateStroke(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="ExpandDown"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExpandDownProperty =
            DependencyPropertyEx.Register<GridCellView, bool>(
                nameof(ExpandDown),
                true,
                null,
                (c, o, n) => ((GridCellView)c).UpdateGroupIcon(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="GroupExpandedIconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupExpandedIconTemplateProperty =
            DependencyPropertyEx.Register<GridCellView, C1IconTemplate>(
                nameof(GroupExpandedIconTemplate),
                C1IconTemplate.ChevronDown,
                null,
                (c, o, n) => ((GridCellView)c).UpdateGroupIcon(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="GroupCollapsedIconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupCollapsedIconTemplateProperty =
            DependencyPropertyEx.Register<GridCellView, C1IconTemplate>(
                nameof(GroupCollapsedIconTemplate),
                null,
                null,
                (c, o, n) => ((GridCellView)c).UpdateGroupIcon(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="IsCollapsed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCollapsedProperty =
            DependencyPropertyEx.Register<GridCellView, bool>(
                nameof(IsCollapsed),
                true,
                null,
                (c, o, n) => ((GridCellView)c).OnIsCollapsedChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarValueProperty =
            DependencyPropertyEx.Register<GridCellView, double>(
                nameof(DataBarValue),
                double.NaN,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarValueChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarBackgroundProperty =
            DependencyPropertyEx.Register<GridCellView, Brush>(
                nameof(DataBarBackground),
                null,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarBackgroundChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarBorderBrushProperty =
            DependencyPropertyEx.Register<GridCellView, Brush>(
                nameof(DataBarBorderBrush),
                null,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarBorderBrushChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarBorderThicknessProperty =
            DependencyPropertyEx.Register<GridCellView, Thickness>(
                nameof(DataBarBorderThickness),
                default,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarBorderThicknessChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarPaddingProperty =
            DependencyPropertyEx.Register<GridCellView, Thickness>(
                nameof(DataBarPadding),
                default,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarPaddingChanged(),
                null,
                false);

        /// <summary>
        /// Identifies the <see cref="DataBarCornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataBarCornerRadiusProperty =
            DependencyPropertyEx.Register<GridCellView, CornerRadius>(
                nameof(DataBarCornerRadius),
                default,
                null,
                (c, o, n) => ((GridCellView)c).OnDataBarCornerRadiusChanged(),
                null,
                false);

        #endregion

        #region Object life cycle
        /// <summary>
        /// Initializes a new instance of the <see cref="GridCellView" /> class.
        /// </summary>
        public GridCellView()
        {
            SA3.LicenseHelper.Validate(typeof(GridCellView), this);
            InitializeModel();
        }
        /// <summary>
        /// Static constructor.
        /// </summary>
        static GridCellView()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GridCellView), new FrameworkPropertyMetadata(typeof(GridCellView)));
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;

            _elementToggleButton = GetTemplateChild("ToggleButton") as C1ToggleButton;
            _elementIconPresenter = GetTemplateChild("IconPresenter") as ContentPresenter;
            _elementCheckBox = GetTemplateChild("CheckBox") as C1CheckBox;

            InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    // Dispose managed resources.
                    _elementToggleButton?.Dispose();
                    _elementCheckBox?.Dispose();

                    _elementToggleButton = null;
                    _elementIconPresenter = null;
                    _elementCheckBox = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            _pen = new CachedValue<Pen>(GetPen);
        }

        private void InitializeUI()
        {
            if (_elementToggleButton != null)
            {
                _elementToggleButton.Background = BrushEx.Transparent;
                _elementToggleButton.BorderThickness = ThicknessEx.Create(0.0d);
                _elementToggleButton.CornerRadius = CornerRadiusEx.Create(0.0d);
                _elementToggleButton.CheckedBackground = BrushEx.Transparent;
                _elementToggleButton.PressedBrush = BrushEx.Transparent;
                _elementToggleButton.MouseOverBrush = BrushEx.Transparent;
                _elementToggleButton.IsTabStop = false;
                _elementToggleButton.IsThreeState = false;

                BindingEx.SetBinding(_elementToggleButton, C1ToggleButton.CheckedForegroundProperty, this._elementToggleButton, nameof(ContentControl.Foreground), BindingMode.Default);

                BindingEx.SetBinding(_elementToggleButton, VisibilityProperty, this, nameof(ShowToggleButton), BindingMode.Default, DelegateConverter.Create((value, type, parameter, culture) => ((bool)value).ToVisibility()));
                BindingEx.SetBinding(_elementToggleButton, ToggleButton.IsCheckedProperty, this, nameof(IsCollapsed), BindingMode.TwoWay, DelegateConverter.Create((value, type, parameter, culture) => value, (value, type, parameter, culture) => value));
            }

            if (_elementIconPresenter != null)
            {
                BindingEx.SetBinding(_elementIconPresenter, ContentPresenter.ContentTemplateProperty, this, nameof(IconTemplate), BindingMode.Default);
                BindingEx.SetBinding(_elementIconPresenter, StyleProperty, this, nameof(IconStyle), BindingMode.Default);
                BindingEx.SetBinding(_elementIconPresenter, VisibilityProperty, this, nameof(IconTemplate), BindingMode.Default, DelegateConverter.Create((value, type, parameter, culture) => (value != null).ToVisibility()));
            }

            if (_elementCheckBox != null)
            {
                BindingEx.SetBinding(_elementCheckBox, StyleProperty, this, nameof(CheckBoxStyle), BindingMode.Default);
                BindingEx.SetBinding(_elementCheckBox, VisibilityProperty, this, nameof(IsCheckBoxVisible), BindingMode.Default, DelegateConverter.Create((value, type, parameter, culture) => ((bool)value).ToVisibility()));
            }

            UpdateGroupIcon();

            BuildVisualTreeCore();
        }
        #endregion

        #region FlexGridCellView

        #region Overrides

        private bool IsUIInitialized { get; set; }

        internal override bool BuildVisualTree()
        {
            return base.BuildVisualTree();
        }

        internal override void DiscardVisualTree()
        {
            base.DiscardVisualTree();
        }

        /// <inheritdoc/>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return _peer ?? (_peer = new Automation.GridCellViewAutomationPeer(this));
        }

        #endregion

        #region Object model

        /// <summary>
        /// Gets or sets a value indicating whether to show grouped cell toggle button.
        /// </summary>
        public bool ShowToggleButton
        {
            get => (bool)GetValue(ShowToggleButtonProperty);
            set => SetValue(ShowToggleButtonProperty, value);
        }

        private void OnShowToggleButtonChanged()
        {
            UpdateTemplate();
        }

        private void UpdateTemplate()
        {
            if (ShowToggleButton || IconTemplate != null || IsCheckBoxVisible)
            {
                var resources = new ResourceDictionary
                {
                    Source = new Uri("/C1.WPF.Grid;component/themes/Generic.xaml", UriKind.Relative),
                };
                Template = resources["GridCellViewTemplate"] as ControlTemplate;
            }
            else
            {
                ClearValue(TemplateProperty);
            }
        }

        /// <summary>
        /// Determines whether content placed inside a grouped cell should be stretched over toggle button area.
        /// </summary>
        internal bool ExpandContentOverToggleButton
        {
            get => (bool)GetValue(ExpandContentOverToggleButtonProperty);
            set => SetValue(ExpandContentOverToggleButtonProperty, value);
        }

        /// <summary>
        ///  Get or sets <see cref="GridCellView"/> icon template.
        /// </summary>
        public C1IconTemplate IconTemplate
        {
            get => (C1IconTemplate)GetValue(IconTemplateProperty);
            set => SetValue(IconTemplateProperty, value);
        }

        private void OnIconTemplateChanged()
        {
            UpdateTemplate();
        }

        /// <summary>
        /// Get or sets <see cref="GridCellView"/> icon style.
        /// </summary>
        public Style IconStyle
        {
            get => (Style)GetValue(IconStyleProperty);
            set => SetValue(IconStyleProperty, value);
        }

        /// <summary>
        /// Determines whether grid cell should show selection checkbox in cell.
        /// </summary>
        internal bool IsCheckBoxVisible
        {
            get => (bool)GetValue(IsCheckBoxVisibleProperty);
            set => SetValue(IsCheckBoxVisibleProperty, value);
        }

        private void OnIsCheckBoxVisibleChanged()
        {
            UpdateTemplate();
        }

        /// <summary>
        /// Get or sets default cell selection checkbox style.
        /// </summary>
        internal Style CheckBoxStyle
        {
            get => (Style)GetValue(CheckBoxStyleProperty);
            set => SetValue(CheckBoxStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets value indicating how validation error indicator should be visualized.
        /// </summary>
        public GridValidationIndicator ValidationIndicator
        {
            get => (GridValidationIndicator)GetValue(ValidationIndicatorProperty);
            set => SetValue(ValidationIndicatorProperty, value);
        }

        private void OnValidationIndicatorChanged()
        {
            InvalidateDrawing();
        }

        /// <summary>
        /// Get or sets default cell validation background color.
        /// </summary>
        public Brush ValidationBackground
        {
            get => (Brush)GetValue(ValidationBackgroundProperty);
            set => SetValue(ValidationBackgroundProperty, value);
        }

        private void OnValidationBackgroundChanged()
        {
            InvalidateDrawing();
        }

        /// <summary>
        /// Get or sets validation foreground color for cells which contains erroneous data.
        /// </summary>
        public Brush ValidationForeground
        {
            get => (Brush)GetValue(ValidationForegroundProperty);
            set => SetValue(ValidationForegroundProperty, value);
        }

        private void OnValidationForegroundChanged()
        {
            InvalidateDrawing();
        }

        /// <summary>
        /// Gets ir sets tree lines to draw in tree indent.
        /// </summary>
        public IList<GridTreeLine> TreeLines
        {
            get => (IList<GridTreeLine>)GetValue(TreeLinesProperty);
            set => SetValue(TreeLinesProperty, value);
        }

        private void OnTreeLinesChanged(IList<GridTreeLine> oldValue, IList<GridTreeLine> newValue)
        {
            if (oldValue == null || !oldValue.SequenceEqual(newValue))
            {
                OnTreeIndentChanged();
            }
        }

        #region TreeIndent

        /// <summary>
        /// Gets or sets the tree indentation for the cell.
        /// </summary>
        public double TreeIndent
        {
            get => (double)GetValue(TreeIndentProperty);
            set => SetValue(TreeIndentProperty, value);
        }
        private void OnTreeIndentChanged()
        {
            InvalidateDrawing();
            if (Content != null)
            {
                InvalidateMeasure();
            }
            OnPropertyChanged(nameof(TotalTreeIndent));
            OnPropertyChanged(nameof(ContentPadding));
            OnContentPaddingChanged();

        }

        /// <summary>
        /// Gets the total tree indentation occupied by the tree lines.
        /// </summary>
        public double TotalTreeIndent
        {
            get
            {
                return Math.Max(0, TreeLines.Count - (ExpandContentOverToggleButton ? 1 : 0)) * TreeIndent;
            }
        }

        #endregion

        #region TreeLinesBrush

        /// <summary>
        /// Gets or sets the brush for tree lines line.
        /// </summary>
        public Brush TreeLinesBrush
        {
            get => (Brush)GetValue(TreeLinesBrushProperty);
            set => SetValue(TreeLinesBrushProperty, value);
        }

        #endregion // TreeLinesBrush

        #region TreeLinesDashArray

        /// <summary>
        /// Gets or sets dash array for tree lines line.
        /// </summary>
        [TypeConverter(typeof(DoubleArrayTypeConverter))]
        public IEnumerable<double> TreeLinesDashArray
        {
            get => (IEnumerable<double>)GetValue(TreeLinesDashArrayProperty);
            set => SetValue(TreeLinesDashArrayProperty, value);
        }

        #endregion // TreeLinesDashArray

        #region TreeLinesThickness

        /// <summary>
        /// Gets or sets the thickness of tree lines.
        /// </summary>
        public double TreeLinesThickness
        {
            get => (double)GetValue(TreeLinesThicknessProperty);
            set => SetValue(TreeLinesThicknessProperty, value);
        }

        #endregion // TreeLinesThickness

        #region TreeLinesRadiusX

        /// <summary>
        /// Gets or sets the radius X of the tree lines corners.
        /// </summary>
        public double TreeLinesRadiusX
        {
            get => (double)GetValue(TreeLinesRadiusXProperty);
            set => SetValue(TreeLinesRadiusXProperty, value);
        }

        #endregion // TreeLinesRadiusX

        #region TreeLinesRadiusY

        /// <summary>
        /// Gets or sets the radius Y of the tree lines corners.
        /// </summary>
        public double TreeLinesRadiusY
        {
            get => (double)GetValue(TreeLinesRadiusYProperty);
            set => SetValue(TreeLinesRadiusYProperty, value);
        }

        #endregion // TreeLinesRadiusY

        #region ExpandDown

        /// <summary>
        /// Gets or sets whether grouped cells should expand down or up.
        /// </summary>
        public bool ExpandDown
        {
            get => (bool)GetValue(ExpandDownProperty);
            set => SetValue(ExpandDownProperty, value);
        }

        #endregion // ExpandDown

        #region GroupExpandedIconTemplate

        /// <summary>
        ///  Get or sets the icon template for grouped cells when the group is expanded.
        /// </summary>
        public C1IconTemplate GroupExpandedIconTemplate
        {
            get => (C1IconTemplate)GetValue(GroupExpandedIconTemplateProperty);
            set => SetValue(GroupExpandedIconTemplateProperty, value);
        }

        #endregion // GroupExpandedIconTemplate

        #region GroupCollapsedIconTemplate

        /// <summary>
        ///  Get or sets the icon template for grouped cells when the group is collapsed.
        /// </summary>
        public C1IconTemplate GroupCollapsedIconTemplate
        {
            get => (C1IconTemplate)GetValue(GroupCollapsedIconTemplateProperty);
            set => SetValue(GroupCollapsedIconTemplateProperty, value);
        }

        #endregion // GroupCollapsedIconTemplate

        #region IsCollapsed

        /// <summary>
        /// Gets or sets whether grouped cell is collapsed or expanded.
        /// </summary>
        public bool IsCollapsed
        {
            get => (bool)GetValue(IsCollapsedProperty);
            set => SetValue(IsCollapsedProperty, value);
        }

        #endregion // IsCollapsed

        #region DataBarValue

        /// <summary>
        /// Gets or sets current value of <see cref="GridCellView" />
        /// </summary>
        public double DataBarValue
        {
            get => (double)GetValue(DataBarValueProperty);
            set => SetValue(DataBarValueProperty, value);
        }

        private void OnDataBarValueChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarValue

        #region DataBarBackground

        /// <summary>
        /// Gets or sets the Brush to apply as <see cref="GridCellView" /> background.
        /// </summary>
        public Brush DataBarBackground
        {
            get => (Brush)GetValue(DataBarBackgroundProperty);
            set => SetValue(DataBarBackgroundProperty, value);
        }

        private void OnDataBarBackgroundChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarBackground

        #region DataBarBorderBrush

        /// <summary>
        /// Gets or sets the Brush to apply as <see cref="GridCellView" /> border.
        /// </summary>
        public Brush DataBarBorderBrush
        {
            get => (Brush)GetValue(DataBarBorderBrushProperty);
            set => SetValue(DataBarBorderBrushProperty, value);
        }
        private void OnDataBarBorderBrushChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarBorderBrush

        #region DataBarBorderThickness

        /// <summary>
        /// Gets or sets the thickness of the <see cref="GridCellView" /> border.
        /// </summary>
        public Thickness DataBarBorderThickness
        {
            get => (Thickness)GetValue(DataBarBorderThicknessProperty);
            set => SetValue(DataBarBorderThicknessProperty, value);
        }

        private void OnDataBarBorderThicknessChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarBorderThickness

        #region DataBarPadding

        /// <summary>
        /// Gets or sets the padding of the <see cref="GridCellView" />.
        /// </summary>
        public Thickness DataBarPadding
        {
            get => (Thickness)GetValue(DataBarPaddingProperty);
            set => SetValue(DataBarPaddingProperty, value);
        }

        private void OnDataBarPaddingChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarPadding

        #region DataBarCornerRadius

        /// <summary>
        /// Gets or sets the corner radius of the <see cref="GridCellView" />.
        /// </summary>
        public CornerRadius DataBarCornerRadius
        {
            get => (CornerRadius)GetValue(DataBarCornerRadiusProperty);
            set => SetValue(DataBarCornerRadiusProperty, value);
        }

        private void OnDataBarCornerRadiusChanged()
        {
            InvalidateDrawing();
        }

        #endregion // DataBarCornerRadius

        #region ContentPadding

        /// <inheritdoc/>
        public override Thickness ContentPadding
        {
            get
            {
                var iconSize = IconTemplate != null
                    ? _elementIconPresenter?.GetDesiredSize().Width ?? 0.0
                    : 0.0;
                var checkBoxSize = IsCheckBoxVisible
                    ? _elementCheckBox?.GetDesiredSize().Width ?? 0.0
                    : 0.0;

                return ThicknessEx.Create(TotalTreeIndent + iconSize + checkBoxSize + Padding.Left, Padding.Top, Padding.Right, Padding.Bottom);
            }
        }

        #endregion // ContentPadding

        #region IsCollapsedChanged

        /// <summary>
        /// Occurs when the <see cref="IsCollapsed"/> property value changes.
        /// </summary>
        public event EventHandler IsCollapsedChanged;

        private void OnIsCollapsedChanged()
        {
            OnIsCollapsedChanged(new EventArgs());
        }

        /// <summary>
        /// Raises the <see cref="IsCollapsedChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="EventArgs" /> that contains the event data.
        /// </param>
        protected internal virtual void OnIsCollapsedChanged(EventArgs e)
        {
            // Closure-friendly event-raising.
            EventHandler handler = IsCollapsedChanged;
            handler?.Invoke(this, e);
        }

        #endregion // IsCollapsedChanged

        #endregion

        #region Rendering

        /// <summary>
        /// Event for property changed.
        /// </summary>
        #pragma warning disable CS0649
        public event PropertyChangedEventHandler PropertyChanged;
        #pragma warning restore CS0649

        /// <summary>
        /// See <see cref="INotifyPropertyChanged.PropertyChanged"/>.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region private

        private void UpdateStroke()
        {
            _pen.Invalidate();
            InvalidateDrawing();
        }

        #endregion

        private Pen GetPen()
        {
            return new Pen(TreeLinesBrush, TreeLinesThickness)
            {
                DashStyle = new DashStyle(TreeLinesDashArray, 0),
            };
        }

        /// <inheritdoc />
        protected override void OnRenderBackground(DrawingContext drawingContext, Rect backgroundArea)
        {
            base.OnRenderBackground(drawingContext, backgroundArea);

            OnRenderTreeLines(drawingContext, backgroundArea);
            OnRenderValidation(drawingContext, backgroundArea);
        }

        /// <inheritdoc />
        protected override void OnRenderBackgroundAdorners(DrawingContext drawingContext, Rect backgroundArea)
        {
            if (DataBarValue.IsFinite())
            {
                var availableArea = backgroundArea.Inset(DataBarPadding);

                var fillArea = Math.Max(Math.Min(DataBarValue, 1.0), 0.0);
                var fillRect = new Rect(availableArea.X, availableArea.Y, availableArea.Width * fillArea, availableArea.Height);

                var contentRect = fillRect.Inset(DataBarBorderThickness);

                var clipGeometry = DrawingContextEx.GetBorderInnerPath(fillRect, DataBarBorderThickness, DataBarCornerRadius);

                using (drawingContext.Push(clip: clipGeometry))
                {
                    drawingContext.DrawRectangle(DataBarBackground, null, contentRect);
                }

                DrawingContextEx.DrawBorder(drawingContext, fillRect, DataBarBorderBrush, DataBarBorderThickness, DataBarCornerRadius);
            }

            base.OnRenderBackgroundAdorners(drawingContext, backgroundArea);
        }

        /// <summary>
        /// Draws the tree lines in the tree indent area of the cell.
        /// </summary>
        protected virtual void OnRenderTreeLines(DrawingContext drawingContext, Rect backgroundArea)
        {
            if (TreeLines.Count > 0)
            {
                double left = backgroundArea.Left;
                foreach (GridTreeLine line in TreeLines)
                {
                    switch (line)
                    {
                        case GridTreeLine.Vertical:
                            {
                                double centerX = left + TreeIndent / 2;
                                DrawingContextEx.DrawLine(drawingContext, _pen.Value, centerX, backgroundArea.Top, centerX, backgroundArea.Bottom);
                            }
                            break;
                        case GridTreeLine.HalfVertical:
                            {
                                double centerX = left + TreeIndent / 2;
                                double centerY = backgroundArea.MiddleY();
                                DrawingContextEx.DrawLine(drawingContext, _pen.Value, centerX, centerY + TreeLinesRadiusY, centerX, backgroundArea.Bottom);
                            }
                            break;
                        case GridTreeLine.Horizontal:
                            {
                                double centerY = backgroundArea.MiddleY();
                                DrawingContextEx.DrawLine(drawingContext, _pen.Value, left, centerY, left + TreeIndent, centerY);
                            }
                            break;
                        case GridTreeLine.HalfHorizontal:
                            {
                                double centerX = left + TreeIndent / 2;
                                double centerY = backgroundArea.MiddleY();
                                DrawingContextEx.DrawLine(drawingContext, _pen.Value, left, centerY, centerX - TreeLinesRadiusX, centerY);
                            }
                            break;
                        case GridTreeLine.NorthEastElbow:
                            {
                                double centerX = left + TreeIndent / 2;
                                double centerY = backgroundArea.MiddleY();

                                var path = new PathBuilder();
                                path.MoveTo(centerX, backgroundArea.Top);
                                path.LineTo(centerX, centerY - TreeLinesRadiusY);
                                path.ArcTo(TreeLinesRadiusX, TreeLinesRadiusY, 0d, 0, 0, centerX + TreeLinesRadiusX, centerY);
                                path.LineTo(left + TreeIndent, centerY);
                                var geometry = path.CreatePath();

                                DrawingContextEx.DrawPath(drawingContext, geometry, null, _pen.Value, null);
                            }
                            break;
                        case GridTreeLine.WeastSouthElbow:
                            {
                                double centerX = left + TreeIndent / 2;
                                double centerY = backgroundArea.MiddleY();

                                var path = new PathBuilder();
                                path.MoveTo(left, centerY);
                                path.LineTo(centerX - TreeLinesRadiusX, centerY);
                                path.ArcTo(TreeLinesRadiusX, TreeLinesRadiusY, 0d, 0, 1, centerX, centerY + TreeLinesRadiusY);
                                path.LineTo(centerX, backgroundArea.Bottom);
                                var geometry = path.CreatePath();

                                DrawingContextEx.DrawPath(drawingContext, geometry, null, _pen.Value);
                            }
                            break;
                        case GridTreeLine.Tee:
                            {
                                double centerX = left + TreeIndent / 2;
                                double centerY = backgroundArea.MiddleY();

                                var path = new PathBuilder();
                                path.MoveTo(centerX, centerY);
                                path.LineTo(left + TreeIndent, centerY);
                                path.MoveTo(centerX, backgroundArea.Top);
                                path.LineTo(centerX, backgroundArea.Bottom);
                                var geometry = path.CreatePath();

                                DrawingContextEx.DrawPath(drawingContext, geometry, null, _pen.Value);
                            }
                            break;
                    }
                    left += TreeIndent;
                }
            }
        }

        private Brush ActualValidationBackground => _actualValidationBackground ?? (_actualValidationBackground = ValidationBackground);
        private Brush ActualValidationForeground => _actualValidationForeground ?? (_actualValidationForeground = ValidationForeground);

        /// <summary>
        /// Draws the validation background and error indicators of the cell.
        /// </summary>
        protected virtual void OnRenderValidation(DrawingContext drawingContext, Rect backgroundArea)
        {
            if (ValidationBackground != null)
            {
                drawingContext.DrawRectangle(ActualValidationBackground, null, backgroundArea);
            }

            if (ValidationForeground != null)
            {
                const int indicatorWidth = 8;
                const int indicatorUnderlineWidth = 1;
                const int indicatorUnderlineLeftRightMargin = 2;

                if (GridValidationIndicatorEx.Has(ValidationIndicator, GridValidationIndicator.Triangle))
                {
                    var path = new PathBuilder();
                    path.MoveTo(backgroundArea.Right - indicatorWidth, backgroundArea.Top);
                    path.LineTo(backgroundArea.Right, backgroundArea.Top);
                    path.LineTo(backgroundArea.Right, backgroundArea.Top + indicatorWidth);
                    path.Close();
                    var geometry = path.CreatePath();

                    DrawingContextEx.DrawPath(drawingContext, geometry, ActualValidationForeground, null);
                }

                if (GridValidationIndicatorEx.Has(ValidationIndicator, GridValidationIndicator.Border))
                {
                    DrawingContextEx.DrawBorder(drawingContext,
                        backgroundArea,
                        ActualValidationForeground,
                        ThicknessEx.Create(indicatorUnderlineWidth),
                        CornerRadiusEx.Create(0.0));
                }

                if (GridValidationIndicatorEx.Has(ValidationIndicator, GridValidationIndicator.Underline))
                {
                    DrawingContextEx.DrawLine(drawingContext,
                        PenEx.Create(2, ActualValidationForeground),
                        backgroundArea.Left + indicatorUnderlineLeftRightMargin,
                        backgroundArea.Bottom - indicatorUnderlineLeftRightMargin,
                        backgroundArea.Right - indicatorUnderlineLeftRightMargin,
                        backgroundArea.Bottom - indicatorUnderlineLeftRightMargin);
                }
            }
        }

        #endregion

        #region internal

        private void UpdateGroupIcon()
        {
            if (!IsUIInitialized)
            {
                return;
            }

            if (_elementToggleButton == null)
            {
                return;
            }

            var expandedContent = DataTemplateEx.CreateContent<C1Icon>(GroupExpandedIconTemplate);
            var collapsedContent = (GroupCollapsedIconTemplate != null ? DataTemplateEx.CreateContent<C1Icon>(GroupCollapsedIconTemplate) : null) ?? DataTemplateEx.CreateContent<C1Icon>(GroupExpandedIconTemplate);
            collapsedContent.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
            expandedContent.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
            collapsedContent.RenderTransformOrigin = new Point(0.5, 0.5);
            collapsedContent.RenderTransform = new RotateTransform();
            expandedContent.RenderTransformOrigin = new Point(0.5, 0.5);
            expandedContent.RenderTransform = new ScaleTransform();

            if (!ExpandDown)
            {
                expandedContent.SetRenderAnchorToCenter();
                expandedContent.SetRenderScaleY(-1);
            }

            if (GroupCollapsedIconTemplate == null)
            {
                collapsedContent.SetRenderAnchorToCenter();
                collapsedContent.SetRenderRotation(-90d);
            }

            _elementToggleButton.CheckedContent = collapsedContent;
            _elementToggleButton.UncheckedContent = expandedContent;
        }

        #endregion

        #endregion
    }
}
