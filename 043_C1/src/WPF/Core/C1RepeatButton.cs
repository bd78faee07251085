/*
 * Defines a WPF repeat button with five extra dependency properties: hover, pressed and focus
 * brushes, a corner radius and a border alignment, each reached through a CLR wrapper. A static
 * constructor points the button at its own default style, and each instance runs a license check
 * when it is constructed. OnApplyTemplate and the dispose pattern only switch the IsUIInitialized
 * and IsDisposed flags; the dispose pattern releases no other resources in this code.
 */
using C1.CodeGeneration;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SA3;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents the <see cref="RepeatButton"/> control.
    /// </summary>
    [LicenseProvider(typeof(SA3LicenseProvider))]
    [C1Control]
    public class C1RepeatButton : RepeatButton, IDisposable
    {
        #region Public Members 

        /// <summary>
        /// These attributed fields are not read or written anywhere else in this class; the public
        /// properties below keep their values in the registered dependency properties instead.
        /// </summary>
        [C1DependencyProperty]
        private Brush _mouseOverBrush;

        [C1DependencyProperty]
        private Brush _pressedBrush;

        [C1DependencyProperty]
        private Brush _focusBrush;

        [C1DependencyProperty(ValidationCallback = nameof(C1View.OnValidateCornerRadius))]
        private CornerRadius _cornerRadius;

        [C1DependencyProperty]
        private BorderAlignment _borderAlignment;

        /// <summary>
        /// Default null; the empty change callback means setting a new value runs no code in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyPropertyEx.Register<C1RepeatButton, Brush>
            (
                nameof(MouseOverBrush),
                null, // default value is null, mean the property is disabled
                null,
                (c, o, n) => { }
            );

        public static readonly DependencyProperty PressedBrushProperty = DependencyPropertyEx.Register<C1RepeatButton, Brush>
            (
                nameof(PressedBrush),
                null, // default value is null, mean the property is disabled
                null,
                (c, o, n) => { }
            );

        public static readonly DependencyProperty FocusBrushProperty = DependencyPropertyEx.Register<C1RepeatButton, Brush>
            (
                nameof(FocusBrush),
                null, // default value is null, mean the property is disabled
                null,
                (c, o, n) => { }
            );

        /// <summary>
        /// Each value is checked by C1View.OnValidateCornerRadius before it is stored; the default
        /// is an all-zero CornerRadius.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1RepeatButton, CornerRadius>
            (
                nameof(CornerRadius),
                new CornerRadius(),
                null,
                (c, o, n) => { },
                C1View.OnValidateCornerRadius
            );

        /// <summary>
        /// Defaults to Inner, and changing it runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty BorderAlignmentProperty = DependencyPropertyEx.Register<C1RepeatButton, BorderAlignment>
            (
                nameof(BorderAlignment),
                BorderAlignment.Inner,
                null,
                (c, o, n) => { }
            );

        /// <summary>
        /// Gets or sets the mouse over brush.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the pressed brush.
        /// </summary>
        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the focus brush.
        /// </summary>
        public Brush FocusBrush
        {
            get { return (Brush)GetValue(FocusBrushProperty); }
            set { SetValue(FocusBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets position of border in relation to element edges.
        /// </summary>
        public BorderAlignment BorderAlignment
        {
            get { return (BorderAlignment)GetValue(BorderAlignmentProperty); }
            set { SetValue(BorderAlignmentProperty, value); }
        }

        #endregion Public Members 

        #region Private Members

        /// <summary>
        /// Becomes true once a template has been applied, and is set back to false by an explicit
        /// Dispose.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion Private Members 

        #region Constructor

        static C1RepeatButton()
        {
            // Makes WPF look up this control's default style by the C1RepeatButton type rather
            // than by RepeatButton.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1RepeatButton), new FrameworkPropertyMetadata(typeof(C1RepeatButton)));
        }

        public C1RepeatButton()
        {
            // The license is checked during construction, before any template is applied.
            LicenseHelper.Validate(typeof(C1RepeatButton), this);
        }

        #endregion Constructor 

        #region Destructor

        ~C1RepeatButton()
        {
            // The finalizer passes false, so it only marks the object disposed and leaves
            // IsUIInitialized alone.
            Dispose(false);
        }

        #endregion Destructor

        #region Public & Friend Methods 

        #region OnApplyTemplate()

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The flag is set only after the base class has applied the template.
            IsUIInitialized = true;
        }

        #endregion 

        #endregion Public & Friend Methods 

        #region Dispose Pattern

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed after an explicit Dispose, so the cleanup path runs only
            // once.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // IsDisposed makes repeated Dispose calls do nothing.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Only the explicit path (disposing true) resets IsUIInitialized.
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }

                IsDisposed = true;
            }
        }
        #endregion
    }    
};
