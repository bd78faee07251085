using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using C1.WPF.Core;
using C1.WPF.TabControl;
using C1.WPF.Input;

using C1.CodeGeneration;

using System.Windows.Automation.Peers;

using SA3;
using System.ComponentModel;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// These attributes let design tools know which control type each style property targets.
    /// </summary>
    [StyleTypedProperty(Property = nameof(MinimizedButtonStyle), StyleTargetType = typeof(C1ToggleButton))]
    [StyleTypedProperty(Property = nameof(MinimizedIconStyle), StyleTargetType = typeof(ContentControl))]
    [StyleTypedProperty(Property = nameof(PopupStyle), StyleTargetType = typeof(C1PopupBorder))]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    [TemplatePart(Name = "MinimizeButton", Type = typeof(C1ToggleButton))]
    [C1Control]
    [C1TemplatePart(Name = "MinimizeButton", Type = typeof(C1ToggleButton))]
    public class C1Ribbon : C1TabControl
    {
        /// <summary>
        /// Set from the template in OnApplyTemplate and cleared in Dispose.
        /// </summary>
        private C1ToggleButton _elementMinimizeButton;

        #region Dependency Properties
        /// <summary>
        /// Identifies the <see cref="IsMinimized"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMinimizedProperty =
            DependencyPropertyEx.Register(nameof(IsMinimized), false, null, (C1Ribbon c, bool o, bool n) => { }, null);
        /// <summary>
        /// Identifies the <see cref="MinimizedButtonStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimizedButtonStyleProperty =
            DependencyPropertyEx.Register(nameof(MinimizedButtonStyle), null, null, (C1Ribbon c, Style o, Style n) => { }, null);
        /// <summary>
        /// Identifies the <see cref="MinimizedIconStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimizedIconStyleProperty =
            DependencyPropertyEx.Register(nameof(MinimizedIconStyle), null, null, (C1Ribbon c, Style o, Style n) => { }, null);
        /// <summary>
        /// Identifies the <see cref="MinimizedIconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimizedIconTemplateProperty =
            DependencyPropertyEx.Register(nameof(MinimizedIconTemplate), null, null, (C1Ribbon c, C1IconTemplate o, C1IconTemplate n) => { }, null);
        /// <summary>
        /// Identifies the <see cref="MaximizedIconTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximizedIconTemplateProperty =
            DependencyPropertyEx.Register(nameof(MaximizedIconTemplate), null, null, (C1Ribbon c, C1IconTemplate o, C1IconTemplate n) => { }, null);
        /// <summary>
        ///  Identifies the <see cref="PopupStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupStyleProperty =
            DependencyPropertyEx.Register(nameof(PopupStyle), null, null, (C1Ribbon c, Style o, Style n) => { }, null);
        /// <summary>
        /// Identifies the <see cref="Theme"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty =
            DependencyPropertyEx.Register(nameof(Theme), null, null, (C1Ribbon c, ResourceDictionary o, ResourceDictionary n) => { }, null);

        #endregion
        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether <see cref="C1Ribbon"/> is minimized.
        /// </summary>
        public bool IsMinimized
        {
            get { return (bool)GetValue(IsMinimizedProperty); }
            set { SetValue(IsMinimizedProperty, value); }
        }
        /// <summary>
        /// The style of minimize button.
        /// </summary>
        public Style MinimizedButtonStyle
        {
            get { return (Style)GetValue(MinimizedButtonStyleProperty); }
            set { SetValue(MinimizedButtonStyleProperty, value); }
        }
        /// <summary>
        /// The style of icon which is used when Ribbon is minimized.
        /// </summary>
        public Style MinimizedIconStyle
        {
            get { return (Style)GetValue(MinimizedIconStyleProperty); }
            set { SetValue(MinimizedIconStyleProperty, value); }
        }
        /// <summary>
        ///  The icon shown when Ribbon is minimized.
        /// </summary>
        public C1IconTemplate MinimizedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(MinimizedIconTemplateProperty); }
            set { SetValue(MinimizedIconTemplateProperty, value); }
        }
        /// <summary>
        /// The icon shown when Ribbon is not minimized.
        /// </summary>
        public C1IconTemplate MaximizedIconTemplate
        {
            get { return (C1IconTemplate)GetValue(MaximizedIconTemplateProperty); }
            set { SetValue(MaximizedIconTemplateProperty, value); }
        }
        /// <summary>
        /// The style of popup window that is displayed when Ribbon is minimized.
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }
        /// <summary>
        /// The theme resources used to retrieve resources of child elements.
        /// </summary>
        public ResourceDictionary Theme
        {
            get { return (ResourceDictionary)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }
        #endregion

        static C1Ribbon()
        {
            // Makes WPF look up the default template keyed by C1Ribbon instead of the one
            // inherited from C1TabControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Ribbon), new FrameworkPropertyMetadata(typeof(C1Ribbon)));
        }

        /// <summary>
        /// Create a new instance of the <see cref="C1Ribbon"/> control class.
        /// </summary>
        public C1Ribbon()
        {
            // The licence check runs for every instance, before any template is applied.
            LicenseHelper.Validate(typeof(C1Ribbon), this);
        }

        #region internal implementation
        /// <summary>
        /// True from the first OnApplyTemplate until Dispose.
        /// </summary>
        private bool IsUIInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// Override <see cref="FrameworkElement.OnApplyTemplate" />.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The flag is read before base.OnApplyTemplate so it reflects whether a template was
            // applied before; the value is captured but not used further here.
            bool uiInitialized = this.IsUIInitialized;
            base.OnApplyTemplate();
            IsUIInitialized = true;
            // get template parts.
            _elementMinimizeButton = base.GetTemplateChild("MinimizeButton") as C1ToggleButton;
            this.InitializeUI();
        }

        /// <summary>
        /// Cleans up references to the template parts.
        /// </summary>
        /// <param name="disposing">A value indicating whether it is called from <see cref="Dispose()"/> or GC finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing twice is harmless: the template part is released only on the first call,
            // while the base class always gets the call.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                            IsUIInitialized = false;
                    }

                    // The button is disposed and the reference cleared so a disposed ribbon holds
                    // no template part.
                    _elementMinimizeButton?.Dispose();
                    _elementMinimizeButton = null;
                }
            }

            // The base call runs on every path, including finalizer calls, so base cleanup is
            // never skipped.
            base.Dispose(disposing);
        }

        private void InitializeUI()
        {
            // The minimize button part may be absent from a custom template, so
            // _elementMinimizeButton can be null at these calls.
            BindingEx.SetBinding(_elementMinimizeButton, StyleProperty, this, nameof(MinimizedButtonStyle), BindingMode.Default, null, true);
            // Background, Foreground and BorderBrush flow from the ribbon to the minimize button,
            // so restyling the ribbon recolors the button too.
            BindingEx.SetBinding(_elementMinimizeButton, BackgroundProperty, this, nameof(Background), BindingMode.Default, null, false);
            BindingEx.SetBinding(_elementMinimizeButton, ForegroundProperty, this, nameof(Foreground), BindingMode.Default, null, false);
            BindingEx.SetBinding(_elementMinimizeButton, BorderBrushProperty, this, nameof(BorderBrush), BindingMode.Default, null, false);
            // The source properties are named by string, so a rename on the source side breaks
            // these bindings silently instead of at compile time.
            BindingEx.SetBinding(_elementMinimizeButton, C1ToggleButton.MouseOverBrushProperty, this, "MouseOverBrush", BindingMode.Default, null, false);
            BindingEx.SetBinding(_elementMinimizeButton, C1ToggleButton.PressedBrushProperty, this, "PressedBrush", BindingMode.Default, null, false);

            // The handler is attached each time a template is applied, so re-templating adds
            // another Loaded subscription; the visual parent chain only exists once the control is
            // loaded, which is why the lookup waits until then.
            Loaded += (s, e) =>
            {
                // Only a Theme set directly on this ribbon blocks inheritance; a value from a
                // style or binding does not count as local, so the nearest IThemeProvider ancestor
                // still replaces it.
                if (ReadLocalValue(ThemeProperty) == DependencyProperty.UnsetValue)
                {
                    // If no ancestor implements IThemeProvider, Theme keeps its current value and
                    // nothing else happens.
                    var provider = VTreeHelper.GetParentOfType(this, typeof(IThemeProvider)) as IThemeProvider;
                    if (provider != null)
                    {
                        SetValue(ThemeProperty, provider.ThemeResources);
                    }
                }
            };
        }

        #endregion internal implementation
    }
}
