using System;
using System.ComponentModel;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.CodeGeneration;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// Tool which will display collection list of other tools.
    /// </summary>
    [C1TemplatePart(Name = "ComboBox", Type = typeof(C1ComboBox))]
    [StyleTypedProperty(Property = "PopupStyle", StyleTargetType = typeof(C1PopupBorder))]
    [TemplatePart(Name = "ComboBox", Type = typeof(C1ComboBox))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1Control]
    public partial class C1SelectTool : C1Tool
    {
        #region ** fields

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
                DependencyPropertyEx.Register<C1SelectTool, IEnumerable>(nameof(ItemsSource),
                    null,
                    null, (C1SelectTool c, IEnumerable o, IEnumerable n) =>
                    {
                    });

        /// <summary>
        /// Identifies the <see cref="ItemConverter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemConverterProperty =
                DependencyPropertyEx.Register<C1SelectTool, TypeConverter>(nameof(ItemConverter),
                    null,
                    null, (C1SelectTool c, TypeConverter o, TypeConverter n) =>
                    {
                    });

        /// <summary>
        /// Identifies the <see cref="SelectedItem"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
                DependencyPropertyEx.Register<C1SelectTool, object>(nameof(SelectedItem),
                    null,
                    null, (C1SelectTool c, object o, object n) =>
                    {
                        // The combo box is synchronized first, then subscribers are notified.
                        c.OnSelectedItemChanged();

                        c.SelectedItemChanged?.Invoke(c, new PropertyChangedEventArgs<object>() { OldValue = o, NewValue = n });
                    });

        /// <summary>
        /// Identifies the <see cref="SelectedIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
                DependencyPropertyEx.Register<C1SelectTool, int>(nameof(SelectedIndex),
                    0,
                    null, (C1SelectTool c, int o, int n) =>
                    {
                        c.OnSelectedIndexChanged();

                        c.SelectedIndexChanged?.Invoke(c, new PropertyChangedEventArgs<int>() { OldValue = o, NewValue = n });
                    });

        /// <summary>
        /// Identifies the <see cref="ItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty =
                DependencyPropertyEx.Register<C1SelectTool, DataTemplate>(nameof(ItemTemplate),
                    null,
                    null, (C1SelectTool c, DataTemplate o, DataTemplate n) =>
                    {
                    });

        /// <summary>
        /// Identifies the <see cref="PopupStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupStyleProperty =
                DependencyPropertyEx.Register<C1SelectTool, Style>(nameof(PopupStyle),
                    null,
                    null, (C1SelectTool c, Style o, Style n) =>
                    {
                    });


        #endregion

        /// <summary>
        /// Gets whether the tool can be edited; always true.
        /// </summary>
        public override bool IsEditable => true;

        /// <summary>
        /// Raises <see cref="SelectedItemChanged"/> with the given previous value and the current selected item.
        /// </summary>
        /// <param name="parameter">The previous value.</param>
        protected internal override void Execute(object parameter = null)
        {
            // The parameter is passed on as OldValue, so a menu click reports the clicked header
            // and not a real previous selection.
            SelectedItemChanged?.Invoke(this, new PropertyChangedEventArgs<object>() { OldValue = parameter, NewValue = SelectedItem });
        }

        /// <summary>
        /// Called when editing in the combo box is completed.
        /// </summary>
        protected virtual void OnEditCompleted()
        {
        }

        /// <summary>
        /// Creates the item converter used by the combo box.
        /// </summary>
        protected virtual void InitializeItemConverter()
        {
            // The converter wraps the template's combo box, so it can only be built after
            // _elementComboBox is assigned in OnApplyTemplate.
            ItemConverter = new ComboBoxItemConverterBridge(_elementComboBox);
        }
    }

    partial class C1SelectTool
    {
        private C1ComboBox _elementComboBox;
        private bool IsUIInitialized { get; set; }

        static C1SelectTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1SelectTool), new FrameworkPropertyMetadata(typeof(C1SelectTool)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1SelectTool"/> class.
        /// </summary>
        public C1SelectTool()
        {
            SA3.LicenseHelper.Validate(typeof(C1SelectTool), this);
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;

            // The template must contain a C1ComboBox named "ComboBox"; if it is missing,
            // InitializeUI throws.
            _elementComboBox = GetTemplateChild("ComboBox") as C1ComboBox;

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
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    _elementComboBox?.Dispose();
                    _elementComboBox = null;
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeUI()
        {
            // A custom converter set by the user is kept; the default bridge is rebuilt for
            // the current combo box.
            if (ItemConverter == null || ItemConverter is ComboBoxItemConverterBridge)
            {
                InitializeItemConverter();
            }
            _elementComboBox.ItemConverter = ItemConverter;
            _elementComboBox.SelectedIndexChanged += (s, e) =>
            {
                SelectedIndex = _elementComboBox.SelectedIndex;
            };

            _elementComboBox.SelectedItemChanged += (s, e) =>
            {
                // Setting SelectedItem writes the same value back to the combo box, which is
                // assumed to raise no further change. The property callback raises
                // SelectedItemChanged, once.
                SelectedItem = _elementComboBox.SelectedItem;
            };
            _elementComboBox.EditCompleted += (s, e) => OnEditCompleted();

            _elementComboBox.AutoComplete = true;

            // The index is pushed before the item, so when both are set, the item decides the
            // final selection.
            if (this.SelectedIndex != -1)
            {
                _elementComboBox.SelectedIndex = this.SelectedIndex;
            }

            if (this.SelectedItem != null)
            {
                _elementComboBox.SelectedItem = this.SelectedItem;
            }
        }

        /// <summary>
        /// Gets or sets the ItemsSource.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the ItemConverter.
        /// </summary>
        public TypeConverter ItemConverter
        {
            get
            {
                return (TypeConverter)GetValue(ItemConverterProperty);
            }
            set
            {
                SetValue(ItemConverterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the SelectedItem.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }
        private void OnSelectedItemChanged()
        {
            if (_elementComboBox != null)
            {
                // This is null before a template is applied; the value is pushed later by
                // InitializeUI.
                _elementComboBox.SelectedItem = SelectedItem;
            }
        }
        public event EventHandler<PropertyChangedEventArgs<object>> SelectedItemChanged;
        /// <summary>
        /// Gets or sets the SelectedIndex.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (int)GetValue(SelectedIndexProperty);
            }
            set
            {
                SetValue(SelectedIndexProperty, value);
            }
        }
        private void OnSelectedIndexChanged()
        {
            if (_elementComboBox != null)
            {
                _elementComboBox.SelectedIndex = SelectedIndex;
            }
        }
        public event EventHandler<PropertyChangedEventArgs<int>> SelectedIndexChanged;
        /// <summary>
        /// Gets or sets the ItemTemplate.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemTemplateProperty);
            }
            set
            {
                SetValue(ItemTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the PopupStyle.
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
    }
}
