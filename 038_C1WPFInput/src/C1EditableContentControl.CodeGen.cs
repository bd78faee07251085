#pragma warning disable 618 // Ignore using obsolete

#region Imports

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using C1.CodeGeneration;
using C1.WPF.Core;

#endregion
namespace C1.WPF.Input
{
    /// <summary>
    /// Represents a custom-made editable content control that allows inline editing.
    /// </summary>
    public abstract partial class C1EditableContentControl : ContentControl, IDisposable
    {
        #region ** Ctor and Dtor.

        /// <summary>
        /// Initializes a new instance of the <see cref="C1EditableContentControl"/> class.
        /// </summary>
        public C1EditableContentControl()
        {
            // License validation runs before any handler is attached.
            SA3.LicenseHelper.Validate(typeof(C1EditableContentControl), this); 
            // Set Common visual states behavior
            IsEnabledChanged += (s, e) => { ChangeVisualStateCommon(true); };
            MouseEnter += (s, e) => { ChangeVisualStateCommon(true); };
            MouseLeave += (s, e) => { ChangeVisualStateCommon(true); };
            // GotFocus bubbles, so focus landing on the editor inside also marks this control
            // focused. IsFocused must be set before the state change so that Focused is chosen.
            GotFocus += (s, e) =>
            {
                IsFocused = true;
                ChangeVisualStateCommon(true);
            };
            // When focus moves from this control into the editor, LostFocus here is followed by
            // GotFocus from the editor, so IsFocused ends up true.
            LostFocus += (s, e) =>
            {
                IsFocused = false;
                ChangeVisualStateCommon(true);
            };

            // Initialize model
            InitializeModel();
        }

        static C1EditableContentControl()
        {
            // Add generic style provider
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1EditableContentControl),
                new FrameworkPropertyMetadata(typeof(C1EditableContentControl)));

            // Initialize static
            InitializeStatic();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        ~C1EditableContentControl()
        {
            // Do not re-create Dispose clean-up code here.
            Dispose(false);
        }
        #endregion

        #region ** IsUIInitialized

        /// <summary>
        /// True only between the template being applied and Dispose.
        /// </summary>
        private bool IsUIInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the visual tree for the control when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IsUIInitialized = true;
            // No transitions for the first state after a template is applied, so the control
            // appears in its state at once.
            ChangeVisualStateCommon(false);
        }

        #endregion

        #region ** IDisposable

        /// <summary>
        /// Gets a value indicating whether this instance has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are no-ops.
            if (!IsDisposed)
            {
                if (disposing && IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
                IsDisposed = true;
            }
        }

        #endregion

        #region ** Initialization

        private static void InitializeStatic()
        {
            UIElement.IsEnabledProperty.OverrideMetadata(typeof(C1EditableContentControl),
                new FrameworkPropertyMetadata(true));
        }

        private void InitializeModel()
        {
            // Runs before any template exists, so this has no effect until the parts are set.
            UpdateVisualState();
            MouseLeftButtonDown += OnMouseLeftButtonDown;
            KeyDown += OnKeyDown;
            // IsEnabledChanged has two subscribers. The constructor lambda drives the common
            // states, and this handler drives the editor and display switch.
            IsEnabledChanged += OnIsEnabledChanged;
        }

        #endregion

        #region ** Focusable property

        /// <summary>
        /// Gets a value indicating whether nested <see cref="FrameworkElement"/> has focus.
        /// </summary>
        public bool IsFocused
        {
            get;
            private set;
        }

        #endregion

        #region ** IsEditable property

        /// <summary>
        /// Initial value matches the registered default of IsEditable, true.
        /// </summary>
        [C1DependencyProperty]
        private bool _isEditable = true;
        /// <summary>
        /// Gets or sets a value that indicates whether this control is editable.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }
        #endregion

        private void OnIsEditableChanged()
        {
            // Only switching off matters. Leaving edit mode raises EditCompleted or EditCanceled.
            // Switching on does not enter edit mode.
            if (IsInEditMode)
            {
                IsInEditMode = false;
            }
        }

        #region ** IsInEditModeProperty

        /// <summary>
        /// Gets or sets a value that indicates whether this control is currently in edit mode.
        /// </summary>
        public bool IsInEditMode
        {
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }
        #endregion

        #region ** EditControlProperty

        /// <summary>
        /// Gets or sets a value that determines the control which should be used for editing.
        /// </summary>
        public Control EditControl
        {
            get { return (Control)GetValue(EditControlProperty); }
            set { SetValue(EditControlProperty, value); }
        }
        private void OnEditControlChanged()
        {
            if (EditControl != null)
            {
                // Kept out of tab order so Tab skips the editor. It gets focus through the
                // OnGotFocus forwarding instead.
                EditControl.IsTabStop = false;
            }
        }

        #endregion

        #region ** ContentControlProperty

        /// <summary>
        /// Gets or sets a value that determines the control which should be used for displaying value.
        /// </summary>
        public ContentPresenter ContentControl
        {
            get { return (ContentPresenter)GetValue(ContentControlProperty); }
            set { SetValue(ContentControlProperty, value); }
        }
        private void OnContentControlChanged()
        {
            // The template is copied and bound only if ContentTemplate is already set when the
            // part is assigned. Otherwise a ContentTemplate set later is not forwarded.
            if (ContentControl!= null && ContentTemplate != null)
            {
                ContentControl.ContentTemplate = ContentTemplate;
                BindingEx.Bind(this, ContentTemplateProperty, ContentControl, "ContentTemplate");
            }
        }
        #endregion

        #region ** ContentConverter

        /// <summary>
        /// Gets or sets the value converter to use when the control enters or exits edit mode.
        /// </summary>
        public TypeConverter ContentConverter
        {
            get { return (TypeConverter)GetValue(ContentConverterProperty); }
            set { SetValue(ContentConverterProperty, value); }
        }

        #endregion

        #region ** ValidationDecoratorStyle

        /// <summary>
        /// Gets or sets the style that is used when rendering the ValidationDecorator.
        /// </summary>
        public Style ValidationDecoratorStyle
        {
            get { return (Style)GetValue(ValidationDecoratorStyleProperty); }
            set { SetValue(ValidationDecoratorStyleProperty, value); }
        }

        #endregion

        #region ** Visual States

        /// <summary>
        /// Helper used to gotostate for 
        /// common states group
        /// </summary>
        /// <param name="useTransitions"></param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // Priority order is Disabled, then Focused, then MouseOver, then Normal. The first
            // match wins.
            if (IsEnabled == false)
            {
                VisualStateManagerEx.GoToState(this,"Disabled", useTransitions);
                return;
            }
            if (IsFocused)
            {
                VisualStateManagerEx.GoToState(this,"Focused", useTransitions);
                return;
            }
            if (IsMouseOver)
            {
                VisualStateManagerEx.GoToState(this,"MouseOver", useTransitions);
                return;
            }
            VisualStateManagerEx.GoToState(this,"Normal", useTransitions);
        }
        #endregion
    }
}
