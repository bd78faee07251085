using C1.CodeGeneration;
using C1.WPF.Core;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Input
{
    /// <summary>
    /// Represents a drop-down combobox control.
    /// </summary>
    [C1Control, LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1DropDown : C1DropDownButton
    {
        /// <summary>
        /// Gets a value indicating the visibility of the drop down button.
        /// </summary>
        public Visibility DropDownButtonVisibility
        {
            get
            {
                // This is derived from ShowButton. It has no setter, so bindings are told of
                // changes through OnShowButtonChanged.
                if (!ShowButton)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        #region Show button
        /// <summary>
        /// Identifies the <see cref="C1DropDown.ShowButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowButtonProperty = DependencyPropertyEx.Register<C1DropDown, bool>(
            nameof(ShowButton),
            true,
            null,
            (c, o, n) =>
            {
                // ShowButton is the only source for DropDownButtonVisibility, so every change has
                // to raise a notification for the derived property.
                c.OnShowButtonChanged();
            },
            null,
            false);

        /// <summary>
        /// Gets or sets a value indicating whether to show drop-down button.
        /// </summary>
        public bool ShowButton
        {
            get { return (bool)GetValue(ShowButtonProperty); }
            set { SetValue(ShowButtonProperty, value); }
        }

        private void OnShowButtonChanged()
        {
            // Without this notification, a template bound to DropDownButtonVisibility would keep
            // its old value.
            OnPropertyChanged(nameof(DropDownButtonVisibility));
        }
        #endregion Show button

        #region MouseOverBorderBrush
        /// <summary>
        /// Identifies the <see cref="C1DropDown.MouseOverBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBorderBrushProperty = DependencyPropertyEx.Register<C1DropDown, Brush>(
            nameof(MouseOverBorderBrush),
            null,
            null,
            (c, o, n) => { },
            null,
            false);

        /// <summary>
        /// Gets or sets the applied border color on mouse is over the combobox.
        /// </summary>
        public Brush MouseOverBorderBrush
        {
            get { return (Brush)GetValue(MouseOverBorderBrushProperty); }
            set { SetValue(MouseOverBorderBrushProperty, value); }
        }
        #endregion MouseOverBorderBrush

        static C1DropDown()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DropDown), new FrameworkPropertyMetadata(typeof(C1DropDown)));
        }

        #region ** Fields

        /// <summary>
        /// These backing fields carry an attribute whose defaults match the registered property
        /// defaults, true and null.
        /// </summary>
        [C1DependencyProperty]
        bool _showButton = true;
        [C1DependencyProperty]
        Brush _mouseOverBorderBrush;
        #endregion

        #region ** ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1DropDown"/> class.
        /// </summary>
        public C1DropDown()
        {
            SA3.LicenseHelper.Validate(typeof(C1DropDown), this);
        }
        #endregion

        #region ** overrides
        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // The base template setup has to run before this control counts as initialized.
            base.OnApplyTemplate();
            // this is initialized for this control,
            // must be final statement in this method.
            IsUIInitialized = true;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // The flag is cleared only on an explicit dispose of a control whose template has
                // been applied. The base class still runs in every case.
                if (disposing && IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ** private impl
        private bool IsUIInitialized { get; set; }
        #endregion
    }
}
