using System;
using System.Collections;
using System.Collections.Generic;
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
    /// Default item template, group template and group style come from the Get* factory methods
    /// below, held in CachedValue wrappers; only the item-template cache depends on
    /// DisplayMemberPath.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1ItemsControl : ItemsControl, IDependencyObject, IDisposable
    {
        /// <summary>
        /// Assigned in InitializeModel, which the constructor calls, so the Default* properties can
        /// read .Value without a null check.
        /// </summary>
        private CachedValue<DataTemplate> _defaultItemTemplate;
        private CachedValue<DataTemplate> _defaultGroupTemplate;
        private CachedValue<Style> _defaultGroupStyle;

        #region ** fields

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> dependency property.
        /// </summary>
        public new static readonly DependencyProperty ItemsSourceProperty = AP.Register<C1ItemsControl, IEnumerable>("ItemsSource", null, null,
            (s, o, n) => { s.OnItemsSourceChangedProtected(o, n); },
            null, false
            );

        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = AP.Register<C1ItemsControl, CornerRadius>("CornerRadius", default(CornerRadius), null,
            (c, o, n) => { },
            C1View.OnValidateCornerRadius, false
        );

        /// <summary>
        /// Gets or sets the item source for the <see cref="C1ItemsControl"/>.
        /// </summary>
        public new IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the corner radius of the <see cref="C1ItemsControl"/>.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Called when <see cref="ItemsSource"/> property changed.
        /// </summary>
        /// <param name="oldValue">Old value of the <see cref="ItemsSource"/> property.</param>
        /// <param name="newValue">New value of the <see cref="ItemsSource"/> property.</param>
        protected virtual void OnItemsSourceChangedProtected(IEnumerable oldValue, IEnumerable newValue)
        {
            // ItemsSource is redeclared with 'new', so the value stored in this class's property
            // is not the base ItemsControl.ItemsSource; this forwarding is what hands the
            // collection to the item generator. Setting null clears the base source as well.
            base.ItemsSource = newValue;
        }

        #endregion ** fields

        #region ** overrides

        /// <summary>
        /// Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>element that is used to display the given item</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            var container = new ContentControl();
            // The container's Style is bound to ItemContainerStyle rather than copied once, so
            // later changes to ItemContainerStyle restyle containers that already exist.
            BindingEx.SetBinding(container, StyleProperty, this, "ItemContainerStyle", BindingMode.Default, null, true);
            return container;
        }

        #endregion ** overrides

        #region ** private functions

        private void InitializeModel()
        {
            // Each cache gets the method that builds its value; OnDisplayMemberPathChanged
            // invalidates only the item-template cache.
            _defaultItemTemplate = new CachedValue<DataTemplate>(GetDefaultItemTemplate);
            _defaultGroupTemplate = new CachedValue<DataTemplate>(GetDefaultGroupTemplate);
            _defaultGroupStyle = new CachedValue<Style>(GetDefaultGroupStyle);
        }

        private void FinalizeModel()
        {
        }

        #endregion ** private functions

        #region ** template methods

        /// <summary>
        /// Gets the default item data template.
        /// </summary>
        protected DataTemplate DefaultItemTemplate
        {
            get { return _defaultItemTemplate.Value; }
        }

        /// <summary>
        /// Gets the default group data template.
        /// </summary>
        protected DataTemplate DefaultGroupTemplate
        {
            get { return _defaultGroupTemplate.Value; }
        }

        /// <summary>
        /// Gets the default group style.
        /// </summary>
        protected Style DefaultGroupStyle
        {
            get { return _defaultGroupStyle.Value; }
        }

        private DataTemplate GetDefaultItemTemplate()
        {
            // An empty, whitespace or "." path means the item itself is shown, so no template is
            // built and null is returned; readers of DefaultItemTemplate must accept null.
            if (string.IsNullOrWhiteSpace(DisplayMemberPath) || DisplayMemberPath == ".")
            {
                return null;
            }
            else
            {
                // The path is inserted into the markup as is, e.g. DisplayMemberPath
                // "Customer.Name" yields <TextBlock Text="{Binding Customer.Name}"/>.
                return XamlReaderEx.Parse<DataTemplate>(
                                "<DataTemplate " +
                                    "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
                                    "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">" +
                                    "<TextBlock Text=\"{Binding " + DisplayMemberPath + "}\"/>" +
                                "</DataTemplate>");
            }
        }

        private DataTemplate GetDefaultGroupTemplate()
        {
            // Binds to a property named Group on the group data; it does not use
            // DisplayMemberPath, so its cache is never invalidated here.
            return XamlReaderEx.Parse<DataTemplate>(
                            "<DataTemplate " +
                                "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" " +
                                "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">" +
                                "<TextBlock Text=\"{Binding Group}\"/>" +
                            "</DataTemplate>");
        }

        private Style GetDefaultGroupStyle()
        {
            // Targets Control so the style fits any Control-derived group container; its only
            // setter makes the font bold.
            var style = new Style(typeof(Control));
            StyleEx.AddSetter(style, Control.FontWeightProperty, FontWeights.Bold, true);

            return style;
        }

        /// <summary>
        /// Called when the value of the <see cref="ItemsControl.DisplayMemberPath"/> property changes.
        /// </summary>
        /// <param name="oldDisplayMemberPath">Old value of the <see cref="ItemsControl.DisplayMemberPath"/> property.</param>
        /// <param name="newDisplayMemberPath">New value of the <see cref="ItemsControl.DisplayMemberPath"/> property.</param>
        protected override void OnDisplayMemberPathChanged(string oldDisplayMemberPath, string newDisplayMemberPath)
        {
            base.OnDisplayMemberPathChanged(oldDisplayMemberPath, newDisplayMemberPath);
            // The base call runs first, so DisplayMemberPath already holds the new value when the
            // item template is next built.
            _defaultItemTemplate.Invalidate();
        }

        #endregion ** template methods

        #region ** UI

        /// <summary>
        /// Set by OnApplyTemplate and cleared by Dispose. It is private, so derived classes keep
        /// their own flag of the same name.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion ** UI

        #region ** behavior definition

        static C1ItemsControl()
        {
            // Points the default style key at this type, so the theme style for C1ItemsControl is
            // used instead of the ItemsControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ItemsControl), new FrameworkPropertyMetadata(typeof(C1ItemsControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1ItemsControl"/> class.
        /// </summary>
        public C1ItemsControl()
        {
            // Runs before InitializeModel, so the caches are created only if this call returns
            // normally.
            SA3.LicenseHelper.Validate(typeof(C1ItemsControl), this);
            InitializeModel();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="C1ItemsControl"/> is reclaimed by garbage collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        ~C1ItemsControl()
        {
            // Passes false, so only IsDisposed is set; the managed cleanup branch is skipped on
            // the finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Builds the visual tree for the <see cref="C1ItemsControl"/> when a new template is applied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnApplyTemplate()
        {
            // Checked in debug builds only: applying a second template without disposing in
            // between fails here, while release builds just continue.
            Debug.Assert(!IsUIInitialized, "UI must be finalized before applying new template.");
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }
        #endregion  ** behavior definition

        #region ** disposing

        /// <summary>
        /// Gets a value indicating whether this instance has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources;
        /// <b>false</b> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first one do nothing.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    FinalizeModel();
                }

                IsDisposed = true;
            }
        }

        #endregion  ** disposing
    }
}
