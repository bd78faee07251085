using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Menu;
using C1.CodeGeneration;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// Tools which contains provide DropDown functions.
    /// </summary>
    [C1TemplatePart(Name = "DropDown", Type = typeof(C1DropDownButton))]
    [ContentProperty("Content")]
    [StyleTypedProperty(Property = "PopupStyle", StyleTargetType = typeof(C1PopupBorder))]
    [TemplatePart(Name = "DropDown", Type = typeof(C1DropDownButton))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1Control]
    public partial class C1DropDownTool : C1Tool
    {
        #region ** fields
        /// <summary>
        /// Identifies the <see cref="Content"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
                DependencyPropertyEx.Register<C1DropDownTool, object>(nameof(Content),
                    null,
                    null, (C1DropDownTool c, object o, object n) =>
                    {
                    });

        /// <summary>
        /// Identifies the <see cref="ContentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateProperty =
                DependencyPropertyEx.Register<C1DropDownTool, DataTemplate>(nameof(ContentTemplate),
                    null,
                    null, (C1DropDownTool c, DataTemplate o, DataTemplate n) =>
                    {
                    });

        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
                DependencyPropertyEx.Register<C1DropDownTool, bool>(nameof(IsDropDownOpen),
                    false,
                    null, (C1DropDownTool c, bool o, bool n) =>
                    {
                        // The per-instance hook runs on every change; subclasses override it to
                        // react to opening and closing.
                        c.OnIsDropDownOpenChanged();
                    });

        /// <summary>
        /// Identifies the <see cref="PopupStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupStyleProperty =
                DependencyPropertyEx.Register<C1DropDownTool, Style>(nameof(PopupStyle),
                    null,
                    null, (C1DropDownTool c, Style o, Style n) =>
                    {
                    });
        public event EventHandler IsDropDownOpenChanged;
        private static void OnDropDownChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((FrameworkElement)obj).InvalidateMeasure();
        }
        #endregion

        #region ** overrides
        /// <summary>
        /// Raise the 'KeyDown' event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // While the drop-down is open, key presses are marked handled before the base handler
            // sees them, so they do not reach the tool's parents.
            if (IsDropDownOpen)
            {
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        #endregion

        #region ** object model
        /// <summary>
        /// Gets or sets the content shown in the drop-down.
        /// </summary>
        [Bindable(true)]
        public object Content
        {
            get
            {
                return GetValue(ContentProperty);
            }
            set
            {
                SetValue(ContentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the template used to display the drop-down content.
        /// </summary>
        public DataTemplate ContentTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ContentTemplateProperty);
            }
            set
            {
                SetValue(ContentTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the drop-down is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return (bool)GetValue(IsDropDownOpenProperty);
            }
            set
            {
                SetValue(IsDropDownOpenProperty, value);
            }
        }
        private protected virtual void OnIsDropDownOpenChanged()
        {
        }

        /// <summary>
        /// Gets or sets the style applied to the drop-down popup.
        /// </summary>
        public Style PopupStyle
        {
            get
            {
                return (Style)GetValue(PopupStyleProperty);
            }
            set
            {
                SetValue(PopupStyleProperty, value);
            }
        }
        #endregion
    }

    partial class C1DropDownTool
    {
        private C1DropDownButton _elementDropDown;
        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DropDownTool"/> class.
        /// </summary>
        public C1DropDownTool()
        {
            SA3.LicenseHelper.Validate(typeof(C1DropDownTool), this);
        }

        static C1DropDownTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DropDownTool), new FrameworkPropertyMetadata(typeof(C1DropDownTool)));
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // A template can be applied more than once, so the handler on the old part is removed
            // before it is looked up again.
            if (IsUIInitialized) FinalizeUI();

            base.OnApplyTemplate();

            IsUIInitialized = true;

            // The template must contain a C1DropDownButton named "DropDown"; if it is missing,
            // InitializeUI throws on a null reference.
            _elementDropDown = GetTemplateChild("DropDown") as C1DropDownButton;

            InitializeUI();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ContentHost and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // free other managed objects that implement
                // IDisposable only
                if (disposing)
                {
                    // The handler is removed while the template part still exists, which is before
                    // it is disposed below.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    _elementDropDown?.Dispose();
                    _elementDropDown = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeUI()
        {
            _elementDropDown.IsDropDownOpenChanged += OnElementDropDownIsDropDownOpenChanged;

        }
        private void FinalizeUI()
        {
            _elementDropDown.IsDropDownOpenChanged -= OnElementDropDownIsDropDownOpenChanged;
        }

        private void OnElementDropDownIsDropDownOpenChanged(object sender, PropertyChangedEventArgs<bool> e)
        {
            // The event is forwarded with the button as sender, not this tool.
            IsDropDownOpenChanged?.Invoke(sender, e);
        }
    }
}
