using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using AP = C1.WPF.Core.DependencyPropertyEx;
using C1.CodeGeneration;

namespace C1.WPF.Core
{
    /// <summary>
    /// Wraps each item that is not already a C1HeaderedContentControl in one, shows the item as the
    /// container's Header as well as its Content, and picks a header template per item.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1HeaderedItemsControl : C1ItemsControl
    {
        #region ** fields

        /// <summary>
        /// Identifies the <see cref="HeaderTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty = AP.Register<C1HeaderedItemsControl, DataTemplate>("HeaderTemplate", null, null,
             (c, o, n) => {},
             null, false
            );

        /// <summary>
        /// Identifies the <see cref="HeaderTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateSelectorProperty = AP.Register<C1HeaderedItemsControl, DataTemplateSelector>("HeaderTemplateSelector", null, null,
             (c, o, n) => {},
             null, false
            );

        /// <summary>
        /// Gets or sets the template used to display the header of each item.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selector used to choose the header template of each item.
        /// </summary>
        public DataTemplateSelector HeaderTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(HeaderTemplateSelectorProperty); }
            set { SetValue(HeaderTemplateSelectorProperty, value); }
        }

        #endregion ** fields

        #region ** overrides

        /// <summary>
        /// Determines if the specified item is (or is eligible to be) its own container.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>A value of true if the item is (or is eligible to be) its own container, otherwise false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that already are C1HeaderedContentControl become their own containers, so
            // Prepare and Clear receive element == item and skip their work.
            return item is C1HeaderedContentControl;
        }

        /// <summary>
        /// Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>element that is used to display the given item</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Uses the same ItemContainerStyle binding as the base class, but the container is a
            // C1HeaderedContentControl so that it has a header.
            var container = new C1HeaderedContentControl();
            BindingEx.SetBinding(container, StyleProperty, this, "ItemContainerStyle", BindingMode.Default, null, true);
            return container;
        }

        /// <summary>
        /// Prepares the specified element to display the specified item.
        /// </summary>
        /// <param name="element">Element used to display the specified item.</param>
        /// <param name="item">The item to display.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // When the item is its own container, no preparation runs at all, not even the base
            // step, so its own Header and HeaderTemplate are left as they are.
            if (!Object.Equals(element, item))
            {
                base.PrepareContainerForItemOverride(element, item);
                var headerContainer = element as C1HeaderedContentControl;
                if (headerContainer != null)
                {
                    // When a selector is set it wins over HeaderTemplate, even if it returns null;
                    // in that case the header has no template.
                    var headerTemplate = HeaderTemplateSelector != null ? HeaderTemplateSelector.SelectTemplate(item, element) : HeaderTemplate;
                    headerContainer.HeaderTemplate = headerTemplate;

                    // UI elements are not copied into Header. The base step already places them as
                    // Content, and an element can have only one parent.
                    if (!(item is UIElement))
                    {
                        headerContainer.Header = item;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the effects of the PrepareContainerForItemOverride method.
        /// </summary>
        /// <param name="element">Element used to display the specified item.</param>
        /// <param name="item">The item to display.</param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // Mirrors the prepare step: containers that are their own item are not touched.
            if (!Object.Equals(element, item))
            {
                base.ClearContainerForItemOverride(element, item);
                var headerContainer = element as C1HeaderedContentControl;
                if (headerContainer != null)
                {
                    // Cleared so a reused container does not keep the previous item's header
                    // template or header.
                    headerContainer.HeaderTemplate = null;
                    if (!(item is UIElement))
                    {
                        headerContainer.Header = null;
                    }
                }
            }
        }

        #endregion ** overrides

        #region ** UI

        /// <summary>
        /// This flag is separate from the base class's private flag of the same name; each class's
        /// OnApplyTemplate sets its own.
        /// </summary>
        private bool IsUIInitialized { get; set; }
        #endregion ** UI

        #region ** behavior definition

        static C1HeaderedItemsControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1HeaderedItemsControl), new FrameworkPropertyMetadata(typeof(C1HeaderedItemsControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HeaderedItemsControl"/> class.
        /// </summary>
        public C1HeaderedItemsControl()
        {
            // The base constructor has already run its own check and created the default caches.
            SA3.LicenseHelper.Validate(typeof(C1HeaderedItemsControl), this);
        }

        /// <summary>
        /// Builds the visual tree for the <see cref="C1HeaderedItemsControl"/> when a new template is applied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnApplyTemplate()
        {
            // Checked in debug builds only; a second template applied without disposing fails the
            // assertion.
            Debug.Assert(!IsUIInitialized, "UI must be finalized before applying new template.");
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }

        #endregion  ** behavior definition

        #region ** disposing

        /// <summary>
        /// Dispose managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources;
        /// <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // This block runs only before the first disposal completes. base.Dispose is still
            // called every time and ignores repeat calls.
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }
            }

            // Called last and on every call so that the base class sets IsDisposed. The check
            // above reads the flag before it is set, which limits this block to the first call.
            base.Dispose(disposing);
        }

        #endregion ** disposing
    }
}
