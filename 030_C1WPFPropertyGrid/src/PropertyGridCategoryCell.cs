using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents a Category Cell of C1PropertyGrid.
    /// </summary>
    [C1Control, LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1TemplatePart(Name = "ExpandButton", Type = typeof(C1ToggleButton))]
    [TemplatePart(Name = "ExpandButton", Type = typeof(C1ToggleButton))]
    public class PropertyGridCategoryCell : C1View
    {
        #region Fields

        // dependency property backing fields.
        [C1DependencyProperty]
        private bool _isExpanded;
        [C1DependencyProperty]
        private string _title;

        // UI elements fields.
        private C1ToggleButton _elementExpandButton;
        #endregion

        #region IsExpandedProperty

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyPropertyEx.Register<PropertyGridCategoryCell, bool>(
            nameof(IsExpanded),
            false,
            null,
            (c, o, n) => { });

        #endregion IsExpandedProperty

        #region TitleProperty

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyPropertyEx.Register<PropertyGridCategoryCell, string>(
            nameof(Title),
            null,
            null,
            (c, o, n) => { });

        #endregion TitleProperty

        /// <summary>
        /// Occurs when <see cref="IsExpanded"/> property is changed.
        /// </summary>
        public event EventHandler IsExpandedChanged;

        #region ctor

        /// <summary>
        /// Initializes the static members of the <see cref="PropertyGridCategoryCell"/> class.
        /// </summary>
        static PropertyGridCategoryCell()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridCategoryCell), new FrameworkPropertyMetadata(typeof(PropertyGridCategoryCell)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridCategoryCell" /> class.
        /// </summary>
        public PropertyGridCategoryCell()
        {
            SA3.LicenseHelper.Validate(typeof(PropertyGridCategoryCell), this);
        }

        #endregion ctor

        #region UI

        /// <summary>
        /// This is called when the <see cref="FrameworkElement.OnApplyTemplate" /> method is executed and after new objects
        /// are added to the visual tree. This method is only supported in WPF.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Unlike GridLengthEditorControl, a reapplied template does not unhook the Checked and
            // Unchecked handlers from the previous button.
            base.OnApplyTemplate();

            IsUIInitialized = true;

            // query elements.
            _elementExpandButton = GetTemplateChild("ExpandButton") as C1ToggleButton;

            InitializeUI();
        }

        /// <inheritdoc />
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

                    // dispose unit from template.
                    if (this._elementExpandButton != null)
                    {
                        this._elementExpandButton.Dispose();
                    }
                    _elementExpandButton = null;
                }
            }

            base.Dispose(disposing);
        }

        void InitializeUI()
        {
            this._elementExpandButton.IsTabStop = false;
            this._elementExpandButton.IsThreeState = false;
            // The toggle state and IsExpanded are kept in sync through this binding.
            this._elementExpandButton.SetBinding(C1ToggleButton.IsCheckedProperty, this, "IsExpanded", BindingMode.Default, null, true);
            // Both Checked and Unchecked are handled, so IsExpandedChanged is raised for expanding
            // and for collapsing.
            this._elementExpandButton.Checked += OnCheckedCahnged;
            this._elementExpandButton.Unchecked += OnCheckedCahnged;
        }

        void OnCheckedCahnged(object sender, RoutedEventArgs e)
        {
            IsExpandedChanged?.Invoke(this, e);
        }

        private bool IsUIInitialized { get; set; }

        #endregion UI

        #region object model

        /// <summary>
        /// Flag indicates whether the category is expanded or not.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Value indicates Category's title.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        #endregion object model
    }
}
