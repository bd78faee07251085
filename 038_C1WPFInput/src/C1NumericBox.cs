/*
 * Edits a double-valued number through a templated text box. Value is the source of truth:
 * UpdateFormat turns Format into an editing pattern, and UpdateTextFromValue renders Value into
 * the inner box with that pattern while it has focus, or with Format otherwise. User edits come
 * back through the box's TextTranslation event, which diffs the text against the last accepted
 * symbols, parses it with TryParseValue and writes Value through SetValue. OnValueChanged then
 * applies null and range rules and re-renders. Culture supplies the cached separator and symbol
 * fields that both rendering and parsing read, so OnCultureChanged must run before any parse. A
 * suspension counter around the control's own text writes keeps TextTranslation from re-parsing
 * its own output.
 */
using System.ComponentModel;
using SmartAssembly.Attributes;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using C1.Util;
using C1.WPF.Core;
using C1.CodeGeneration;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using C1.WPF.Localization;
using SA3;
using System.ComponentModel.DataAnnotations;

namespace C1.WPF.Input
{

    /// <summary>
    /// Range Validation modes
    /// </summary>
    public enum RangeValidationMode
    {
        /// <summary>
        /// When the value is out of range, the <see cref="C1NumericBox.Value"/> is correcting immediately.
        /// </summary>
        OnPropertyChanged,
        /// <summary>
        /// When control is losing the focus, the <see cref="C1NumericBox.Value"/> is correcting depending on the value of the cursor position.
        /// </summary>
        OnLostFocus,
        /// <summary>
        /// When the value is out of range, the <see cref="C1NumericBox.Value"/> is changed to the nearest limit at once.
        /// </summary>
        ChangeValue,
    }

    /// <summary>
    /// Condition when the selection will be set in the editor part of the <see cref="C1NumericBox"/> control.
    /// </summary>
    public enum SelectOnFocusCondition
    {
        /// <summary>
        /// The selection will be always set when the editor part of the <see cref="C1NumericBox"/> gets focus.
        /// </summary>
        Always,
        /// <summary>
        /// The selection will be set when the editor part of the <see cref="C1NumericBox"/> gets focus, when selection of the control is not set (located at the first position and has zero length).
        /// </summary>
        OnDefaultSelection,
        /// <summary>
        /// The selection will never be set when the editor part of the <see cref="C1NumericBox"/> gets focus.
        /// </summary>
        Never
    }

    /// <summary>
    /// The <see cref="C1NumericBox"/> is a textbox designed for entering numerical values.
    /// In addition to validating user input, <see cref="C1NumericBox"/> allows you to limit the range of acceptable values,
    /// provides arrow buttons for incrementing and decrementing the value with the mouse,
    /// and also allows output formatting.
    /// </summary>
    [C1Control(GenerateCommonApi = true)]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    [C1TemplatePart(Name = "Text", Type = typeof(C1TextBox))]
    [C1TemplatePart(Name = "Increase", Type = typeof(C1RepeatButton))]
    [C1TemplatePart(Name = "Decrease", Type = typeof(C1RepeatButton))]
    [C1TemplatePart(Name = "ValidationDecorator", Type = typeof(C1ValidationDecorator))]
    [TemplatePart(Name = "Text", Type = typeof(C1TextBox))]
    [TemplatePart(Name = "Increase", Type = typeof(C1RepeatButton))]
    [TemplatePart(Name = "Decrease", Type = typeof(C1RepeatButton))]
    [TemplatePart(Name = "ValidationDecorator", Type = typeof(C1ValidationDecorator))]

    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [C1VisualState(Name = "ShowButtons", GroupName = "ButtonsVisibility", Condition = "ShowButtons")]
    [C1VisualState(Name = "HideButtons", GroupName = "ButtonsVisibility")]
    [TemplateVisualState(Name = "ShowButtons", GroupName = "ButtonsVisibilityStates")]
    [TemplateVisualState(Name = "HideButtons", GroupName = "ButtonsVisibilityStates")]

    [StyleTypedProperty(Property = nameof(DecreaseIconStyle), StyleTargetType = typeof(ContentControl))]
    [StyleTypedProperty(Property = nameof(IncreaseIconStyle), StyleTargetType = typeof(ContentControl))]
    [StyleTypedProperty(Property = nameof(IncreaseButtonStyle), StyleTargetType = typeof(C1RepeatButton))]
    [StyleTypedProperty(Property = nameof(DecreaseButtonStyle), StyleTargetType = typeof(C1RepeatButton))]
    [StyleTypedProperty(Property = nameof(ValidationDecoratorStyle), StyleTargetType = typeof(C1ValidationDecorator))]
    public class C1NumericBox : C1View
    {
        // Matches an exponent marker at the start of a substring of a custom pattern: 'e' or 'E',
        // an optional sign, then one or more zeros, e.g. "E+00" taken from "0.00E+00".
        // UpdateFormat copies the matched text into the rebuilt pattern and skips past it.
        private static readonly Regex ExpFormatRegex = new Regex(@"^(e|E)(\+|\-)?0+");

        // Divisor between the number shown in the text and Value, derived by UpdateFormat from
        // percent, per-mille and scaling commas. With format "P" it is 100, so typed "50" parses
        // to Value 0.5 and one step of Increment 1 adds 0.01. Parsing and stepping both divide by
        // it.
        private double _valueScale = 1d;
        // Symbol list of the last text the control wrote or accepted. TextTranslation diffs the
        // box's new text against it to find what the user changed, and restores it when new text
        // can't be parsed in retain mode.
        private IList<string> _lastCorrectSymbols = new List<string>();
        // Cached from Culture.NumberFormat by OnCultureChanged. Several methods index [0] on the
        // decimal, group and percent symbols, so these must be set and non-empty before text is
        // rendered or parsed.
        private String _numberGroupSeparator;
        private String _numberDecimalSeparator;
        private String _percentSymbol;
        private String _perMilleSymbol;
        private String _currencySymbol;
        // Fraction digits kept when parsing typed text; CutDecimals truncates extra digits. -1
        // means no limit, as for an empty, "G" or "R" format.
        private int _decimals;
        // Nesting depth of SuspendTextUpdate. While it is above zero, TextTranslation returns at
        // once, so text written by the control itself is not parsed back into Value.
        private int _textUpdateCounter;
        // Set for the standard "X" and "D" formats. Value is then cast to long for display,
        // dropping any fraction, and parsed as a hex or decimal integer.
        private bool _isHex;
        private bool _isDecimal;
        // Text of the keystroke that began editing, stored by BeginEdit and written into the box
        // by the next GotFocus.
        private String keyChar = string.Empty;
        // Pushes language changes into Culture, which refreshes the cached symbols and rebuilds
        // the format.
        private LanguageChangeNotifier _langNotifier;
        // Result of ShouldRetainDecimalSeparator. When true and the box is focused, a typed
        // trailing separator stays in the text, the user's spelling of an unchanged value is kept,
        // and unparsable text is restored from the last accepted symbols instead of re-rendered.
        private bool _retainDecimalSeparator;
        // Last key seen by PreviewKeyDown. TextTranslation reads and clears it to tell Delete from
        // Backspace and to detect a typed exponent.
        private Key _lastInputKey;
        // True while both selection properties are written as a pair, so their change callbacks
        // stay silent and the caller raises a single SelectionChanged.
        private bool _isSelectionUpdated;
        // True while a step button or arrow key changes Value, so selection changes made during
        // re-rendering raise no SelectionChanged.
        private bool _isSelectionChangedManually;
        // Editing pattern built by UpdateFormat and used only while the box has focus; the public
        // Format is used otherwise. For example, "#,##0.00" becomes "#,#.00".
        private string _format = "F0";
        // When true, TextTranslation processes text changes even when the inner box does not hold
        // logical focus.
        private bool _textTranslationNoMatterFocus;
        // Template parts fetched in OnApplyTemplate. Each can be null if the template lacks the
        // named part, and they are null before the template is applied and after Dispose.
        private C1TextBox _elementText;
        private C1RepeatButton _elementIncrease;
        private C1RepeatButton _elementDecrease;
        private C1ValidationDecorator _elementValidationDecorator;
        internal static readonly DependencyProperty TextProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, string>(nameof(Text), null);

        /// <summary>
        /// Identifies the format dependency property.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, string>(nameof(Format), "F0",
                null,
                delegate(C1NumericBox c, string o, string n)
                {
                    // A new Format rebuilds the editing pattern, scale and decimals, and
                    // re-renders the text.
                    c.OnFormatChanged();
                });

        /// <summary>
        /// Identifies the maximum dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, double>(nameof(Maximum), double.PositiveInfinity,
                null,
                delegate(C1NumericBox c, double o, double n)
                {
                    // Keeps Maximum at or above Minimum and, in the immediate-correction modes,
                    // pulls Value into range.
                    c.OnMaximumChanged();
                });

        /// <summary>
        /// Identifies the minimum dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, double>(nameof(Minimum), double.NegativeInfinity,
                null,
                delegate(C1NumericBox c, double o, double n)
                {
                    // Keeps Minimum at or below Maximum and, in the immediate-correction modes,
                    // pulls Value into range.
                    c.OnMinimumChanged();
                });

        /// <summary>
        /// Identifies the increment dependency property.
        /// </summary>
        public static readonly DependencyProperty IncrementProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, double>(nameof(Increment), 1d,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, double>(nameof(Value), 0d,
                null,
                delegate(C1NumericBox c, double o, double n)
                {
                    // Every Value change passes through OnValueChanged, which may write a
                    // corrected value back before ValueChanged is raised.
                    c.OnValueChanged(o, n);
                },
                null,
                true);

        /// <summary>
        /// Identifies the showButtons dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowButtonsProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, bool>(nameof(ShowButtons), true,
                null,
                delegate(C1NumericBox c, bool o, bool n)
                {
                    c.OnShowButtonsChanged();
                });

        /// <summary>
        /// Identifies the isReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, bool>(nameof(IsReadOnly), false,
                null,
                delegate(C1NumericBox c, bool o, bool n)
                {
                    c.OnIsReadOnlyChanged();
                });

        /// <summary>
        /// Identifies the textAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, TextAlignment>(nameof(TextAlignment), TextAlignment.Right,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the selectionStart dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionStartProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, int>(nameof(SelectionStart), 0,
                null,
                delegate(C1NumericBox c, int o, int n)
                {
                    c.OnSelectionStartChanged();
                });

        /// <summary>
        /// Identifies the selectionLength dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionLengthProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, int>(nameof(SelectionLength), 0,
                null,
                delegate(C1NumericBox c, int o, int n)
                {
                    c.OnSelectionLengthChanged(o, n);
                });

        /// <summary>
        /// Identifies the allowNull dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowNullProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, bool>(nameof(AllowNull), false,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the delay dependency property.
        /// </summary>
        public static readonly DependencyProperty DelayProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, int>(nameof(Delay), 300,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the interval dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, int>(nameof(Interval), 50,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the placeholder dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaceholderProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, string>(nameof(Placeholder), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the handleUpDownKeys dependency property.
        /// </summary>
        public static readonly DependencyProperty HandleUpDownKeysProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, bool>(nameof(HandleUpDownKeys), true,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the rangeValidationMode dependency property.
        /// </summary>
        public static readonly DependencyProperty RangeValidationModeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, RangeValidationMode>(nameof(RangeValidationMode), RangeValidationMode.OnLostFocus,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the selectOnFocus dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectOnFocusProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, SelectOnFocusCondition>(nameof(SelectOnFocus), SelectOnFocusCondition.OnDefaultSelection,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the increaseIconTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty IncreaseIconTemplateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, C1IconTemplate>(nameof(IncreaseIconTemplate), C1IconTemplate.ChevronUp,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the decreaseIconTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty DecreaseIconTemplateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, C1IconTemplate>(nameof(DecreaseIconTemplate), C1IconTemplate.ChevronDown,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the decreaseIconStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty DecreaseIconStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Style>(nameof(DecreaseIconStyle), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the increaseIconStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty IncreaseIconStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Style>(nameof(IncreaseIconStyle), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the increaseButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty IncreaseButtonStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Style>(nameof(IncreaseButtonStyle), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the decreaseButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty DecreaseButtonStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Style>(nameof(DecreaseButtonStyle), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the validationDecoratorStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationDecoratorStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Style>(nameof(ValidationDecoratorStyle), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the mouseOverBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBorderBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Brush>(nameof(MouseOverBorderBrush), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the mouseOverBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Brush>(nameof(MouseOverBrush), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the pressedBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Brush>(nameof(PressedBrush), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the focusBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Brush>(nameof(FocusBrush), null,
                null,
                delegate { }
                );

        /// <summary>
        /// Identifies the caretBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty CaretBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1NumericBox, Brush>(nameof(CaretBrush), null,
                null,
                delegate { }
                );
            // Inner text box; null until a template with a "Text" part is applied.
            internal C1TextBox ElementText
        {
            get
            {
                return this._elementText;
            }
        }

        // While true, OnValueChanged skips NaN replacement and clamping. SetValue raises it around
        // a single write so typed out-of-range values can stand until focus is lost.
        private bool AllowOutOfRangeValues { get; set; }
        // Value used when the text is empty and null is not allowed, and when stepping from an
        // empty value. It is 0 if the range contains 0, otherwise the bound nearest zero: Min 5,
        // Max 10 gives 5; Min -10, Max -3 gives -3.
        private double DefaultValue
        {
            get
            {
                if (Minimum <= 0 && Maximum >= 0) {
                    return 0;
                }
                else if (Minimum > 0) {
                    return Minimum;
                }
                else {
                    return Maximum;
                }
            }
        }

        // Writes Value with or without range correction. With checkRange set and an out-of-range
        // value, the write lets OnValueChanged clamp it; if clamping lands back on the old value,
        // the dependency property reports no change, so OnValueChanged is called by hand to
        // replace the stale typed text. Example: range 0..10, Value 10, SetValue(12, true) ends at
        // 10 and the text "12" is re-rendered as "10". Otherwise the write runs with
        // AllowOutOfRangeValues set, so no clamping or NaN replacement happens.
        [DoNotObfuscate]
        internal void SetValue(double value, bool checkRange)
        {
            if (checkRange && !IsInRange(value))
            {
                var old = Value;
                Value = value;
                if (Value == old)
                {
                    OnValueChanged(old, value);
                }
            }
            else
            {
                AllowOutOfRangeValues = true;
                Value = value;
                AllowOutOfRangeValues = false;
            }
        }

        // NaN passes only when AllowNull is set, because comparisons with NaN are false. With the
        // default infinite bounds every other value is in range.
        private bool IsInRange(double value)
        {
            return (AllowNull && double.IsNaN(value)) || value >= Minimum && value <= Maximum;
        }

        // Refreshes the cached symbols when the culture changes. A null culture is reverted to the
        // old one, which re-enters this method with a valid culture. The format is rebuilt
        // afterwards because the default decimals of "C", "P" and "N" and the symbols in a rebuilt
        // custom pattern come from the culture.
        private void OnCultureChanged(CultureInfo oldValue)
        {
            if (Culture == null)
            {
                Culture = oldValue;
                return;
            }
            var numberFormat = Culture.NumberFormat;
            _numberGroupSeparator = numberFormat.NumberGroupSeparator;
            _numberDecimalSeparator = numberFormat.NumberDecimalSeparator;
            _percentSymbol = numberFormat.PercentSymbol;
            _perMilleSymbol = numberFormat.PerMilleSymbol;
            _currencySymbol = numberFormat.CurrencySymbol;
            if (Format != null)
                UpdateFormat(Format);
        }

        /// <summary>
        /// Prepare control for editing 
        /// </summary>
        internal bool BeginEdit(TextCompositionEventArgs inputEventArgs)
        {
            keyChar = inputEventArgs.Text;
            GotFocus -= NumericColumn_GotFocus;
            GotFocus += NumericColumn_GotFocus;
            return true;
        }

        // One-shot handler that unsubscribes itself in both branches. Focus arriving from a repeat
        // button discards the stored keystroke. Otherwise the keystroke replaces the text and the
        // caret goes after it, except when the keystroke is the decimal separator, in which case
        // the caret is not moved here.
        private void NumericColumn_GotFocus(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is RepeatButton)
            {
                GotFocus -= NumericColumn_GotFocus;
                return;
            }
            GotFocus -= NumericColumn_GotFocus;
            _elementText.Text = keyChar;
            if (keyChar != _numberDecimalSeparator)
            {
                Select(keyChar.Length, 0);
            }
        }

        // The getter reads the inner box's live text, not TextProperty, so it reflects the user's
        // current edit.
        internal String Text
        {
            get
            {
                return this.GetTextValue();
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that specifies the current culture.
        /// Use the Culture property with the <see cref="C1NumericBox.Format"/> property.
        /// </summary>
        [Obsolete("The Culture property is obsolete, use the FrameworkElement.Language property instead.")]
        public CultureInfo Culture
        {
            // Obsolete in favour of FrameworkElement.Language, yet still the culture every render
            // and parse reads; the language notifier keeps it in step.
            get
            {
                return (CultureInfo)GetValue(CultureProperty);
            }
            set
            {
                SetValue(CultureProperty, value);
            }
        }

        /// <summary>
        /// Identifies the culture dependency property.
        /// Deprecated since Windows Phone does not have this property.
        /// </summary>
        [Obsolete("The Culture property is obsolete, use the FrameworkElement.Language property instead.")]
        public static readonly DependencyProperty CultureProperty =
            DependencyProperty.Register(
                "Culture",
                typeof(CultureInfo),
                typeof(C1NumericBox),
                new PropertyMetadata(
                    CultureInfo.CurrentCulture,
                    OnCulturePropertyChanged));

        // Static property callback that forwards the previous culture so a null assignment can be
        // undone.
        private static void OnCulturePropertyChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numericEdit = d as C1NumericBox;
            var old = (CultureInfo)e.OldValue;
            numericEdit.OnCultureChanged(old);
        }

        private string GetTextValue()
        {
            return _elementText.Text;
        }

        /// <summary>
        /// Occurs when the value of the <see cref="Value"/> property has changed.
        /// </summary>
        public event EventHandler<C1.WPF.Core.PropertyChangedEventArgs<double>> ValueChanged;

        /// <summary>
        /// Occurs when the value of the <see cref="Value"/> property has changed.
        /// </summary>
        /// <param name="e"><see cref="C1.WPF.Core.PropertyChangedEventArgs{Double}"/> with parameters of the event.</param>
        protected virtual void OnValueChanged(C1.WPF.Core.PropertyChangedEventArgs<double> e)
        {
            // Raised from OnValueChanged only after range and null rules have settled the value.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        // Counts the significant characters (digits, '-', and the first character of the decimal
        // separator) before a text position, ignoring grouping and currency symbols. For "1,234.5"
        // at position 4 ("1,23|4") the result is 3.
        private int GetCursorPositionWithoutSymbols(string text, int position)
        {
            int result = 0;
            for (int i = 0; i < position; i++)
                if (Char.IsDigit(text[i]) || text[i] == '-' || text[i] == _numberDecimalSeparator[0])
                    result++;
            return result;
        }

        // Returns the count of significant characters before the decimal separator and reports
        // whether the caret sits directly after it. When the text has no separator, IndexOf gives
        // -1, so the count is 0 and the flag is true only for a caret at 0.
        private int GetDecimalSeparatorPosition(out bool afterDecimalSeparator)
        {
            string text = _elementText.Text;
            afterDecimalSeparator = text.IndexOf(_numberDecimalSeparator) + 1 == SelectionStart;
            return GetCursorPositionWithoutSymbols(text, text.IndexOf(_numberDecimalSeparator));
        }

        // Inverse of GetCursorPositionWithoutSymbols: puts the caret before the character after
        // the given number of significant characters. In "1,234.5", position 3 gives caret index
        // 4, before '4'. With beforeThousandSeparator, position 1 stops before the ',' at index 1
        // instead of moving on to index 2. If the count is never exceeded, the caret goes to the
        // end of the trimmed text.
        private void SetCursorPosition(int position, bool beforeThousandSeparator)
        {
            int currentIndex = 0;
            string text = _elementText.Text;
            if (!String.IsNullOrEmpty(text)) 
            {
                // A trailing percent symbol is trimmed first, so a caret past the last digit lands
                // before the symbol.
                text = text.TrimEnd(_percentSymbol[0]);
            }
            _elementText.SelectionLength = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (Char.IsDigit(text[i]) || text[i] == '-' || text[i] == _numberDecimalSeparator[0])
                {
                    currentIndex++;
                    if (currentIndex > position)
                    {
                        _elementText.SelectionStart = i;
                        return;                        
                    }
                }
                if (currentIndex == position && beforeThousandSeparator && text[i] == _numberGroupSeparator[0])
                {
                    _elementText.SelectionStart = i;
                    return;
                }
            }
            _elementText.SelectionStart = text.Length;
        }
           
        // Renders Value into the inner box under text-update suspension, so the write does not
        // feed back through TextTranslation, then re-applies the stored selection. It does nothing
        // before the template supplies a text box.
        private void UpdateTextFromValue()
        {
            SuspendTextUpdate();
            try
            {
                if (this._elementText != null)
                {
                    // Editing mode needs both logical focus on the box and an editable control; a
                    // read-only control always shows the display Format.
                    var isFocused = this.C1GetLogicalFocusedElement() == this._elementText && !this.IsReadOnly;
                    var retainDecimalSeparator = this._retainDecimalSeparator && isFocused;
                    // A focused box uses the simplified editing pattern and an unfocused one uses
                    // Format as given, so "N2" can show grouping while viewing and still parse
                    // cleanly while typing.
                    var formatText = isFocused ? this._format : this.Format;
                    String hexVal;
                    if (Double.IsNaN(Value))
                    {
                        // NaN, the empty value allowed by AllowNull, renders as empty text.
                        hexVal = "";
                    }
                    else
                    {
                        // "X" and "D" accept only integral types in .NET, so Value is cast to long
                        // and any fraction is dropped.
                        hexVal = _isHex || _isDecimal ?
                            ((long) Value).ToString(formatText, Culture.NumberFormat) : Value.ToString(formatText, Culture.NumberFormat);
                    }
                    if (isFocused)
                    {
                        // While editing, exponent output such as "1.5E+20" is expanded to plain
                        // digits so the user edits an ordinary number.
                        if (IsExponential(hexVal))
                        {
                            hexVal = ProcessExponential();
                        }
                        // Outside retain mode a single leading zero before the separator is
                        // removed while editing, e.g. "0.25" becomes ".25".
                        if (!retainDecimalSeparator && hexVal.Length > 1 && Char.IsDigit(hexVal[0]) && Char.GetNumericValue(hexVal[0]) == 0 && hexVal[1] == _numberDecimalSeparator[0])
                        {
                            hexVal = hexVal.Substring(1);
                        }

                        // In retain mode, a separator already present in the box, whether the
                        // culture's or a typed '.', is kept at the end when the rendered value has
                        // none, so typing "5." is not reduced back to "5".
                        if (retainDecimalSeparator)
                        {
                            if (this._elementText.Text.Contains(_numberDecimalSeparator) || this._elementText.Text.Contains("."))
                            {
                                if (!hexVal.Contains(_numberDecimalSeparator))
                                {
                                    hexVal += _numberDecimalSeparator;
                                }
                            }
                        }
                        // Leading-zero preservation is skipped for the hex and integer formats,
                        // checked on Format rather than on the editing pattern.
                        var isHex = !string.IsNullOrEmpty(this.Format) && (this.Format.StartsWith("X") || this.Format.StartsWith("D"));
                        // When the new text is only the old text without its leading zeros or
                        // group separators, the old text is kept, so typed "007" is not collapsed
                        // to "7" while the value is unchanged.
                        if (!isHex && IsLeadingZero(hexVal))
                        {
                            hexVal = _elementText.Text;
                        }
                        // Only focused text is recorded as the baseline that TextTranslation diffs
                        // against.
                        _lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(hexVal);
                    }
                    _elementText.Text = hexVal;
                    UpdateSelection();
                }
            }
            finally
            {
                ResumeTextUpdate();
            }
        }

        // True when the new text equals the current text after stripping sign, currency and
        // parentheses and some run of leading zeros or group separators. For current "007" and new
        // "7", stripping gives "07", then "7", which matches. It is false at once for new text
        // that starts with the separator, and for old text that starts with a group separator not
        // followed by '0'.
        private bool IsLeadingZero(string newText)
        {
            if (newText.StartsWith(_numberDecimalSeparator))
                return false;
            var oldText = RemoveSymbols(_elementText.Text);
            newText = RemoveSymbols(newText);
            if (oldText.StartsWith(_numberGroupSeparator) && oldText.IndexOf("0") != 1)
                return false;
            while (oldText.StartsWith(_numberGroupSeparator) || oldText.StartsWith("0"))
            {
                oldText = oldText.Substring(1);
                if (oldText.Equals(newText))
                    return true;
            }
            return false;
        }

        // Strips leading currency symbols, '-' and '(' in any order and one trailing ')', so
        // negative and parenthesised currency texts compare by their digits.
        private string RemoveSymbols(string text)
        {
            while (text.Length > 0 && (text.StartsWith(_currencySymbol, StringComparison.Ordinal) || text.StartsWith("-") || text.StartsWith("(")))
            {
                text = text.Substring(1);
            }
            if (text.EndsWith(")"))
                text = text.Substring(0, text.Length - 1);
            return text;
        }

        // Writes Value as fixed-point with 99 decimals and trims the trailing zeros. A separator
        // left at the end is removed, so 1.5E+20 becomes "150000000000000000000". Zero returns "0"
        // directly.
        private string ProcessExponential()
        {
            var newValue = Value.ToString("F99", Culture.NumberFormat).TrimEnd('0'); ;
            if (Value != 0)
            {
                return newValue[newValue.Length - 1].ToString() == _numberDecimalSeparator ? newValue.Replace(_numberDecimalSeparator, string.Empty) : newValue;
            }
            else
            {
                return "0";
            }
        }

        // True only when the text contains an exponent letter and Format is an "E" or "G" style,
        // since "G" also switches to exponent output for large or small values.
        // ShouldRetainDecimalSeparator also passes the editing pattern itself as the text.
        private bool IsExponential(string text)
        {
            var format = Format != null ? Format : "";
            return text.ToUpperInvariant().Contains("E") && 
                (format.ToUpperInvariant().Contains("E") ||
                format.ToUpperInvariant().Contains("G"));
        }

        // Set on losing focus when the edited text began with '0'. The stored caret is then
        // shifted back one on the next focus, since the re-rendered text loses that leading zero.
        private bool NeedLeadingZeroOffset { get; set; }

        // Runs before the display text replaces the edited text. When the display form would show
        // an exponent, the caret position is remembered so focusing again can put it back.
        private void SaveSelectionForExponential()
        {
            var text = _isHex || _isDecimal ?
                            ((long)Value).ToString(Format, Culture.NumberFormat) : Value.ToString(Format, Culture.NumberFormat);
            if (IsExponential(text))
            {
                if (_elementText.Text != string.Empty)
                {
                    NeedLeadingZeroOffset = _elementText.Text[0] == '0';
                }
                PreviousSelection = _elementText.SelectionStart;
            }
        }

        // Runs on focus before the text is re-rendered and moves the caret back to where it was
        // when focus was lost, one place earlier if the old text began with '0'.
        private void SetSelectionForExponential()
        {
            var value = _isHex || _isDecimal ?
                            ((long)Value).ToString(Format, Culture.NumberFormat) : Value.ToString(Format, Culture.NumberFormat);
            if (IsExponential(value))
            {
                var offset = NeedLeadingZeroOffset ? PreviousSelection - 1 : PreviousSelection;
                SelectionStart = offset;
            }
        }

        private int PreviousSelection { get; set; }

        // Writes arbitrary text under suspension and records it as the diff baseline, so the next
        // user edit is compared with exactly this text.
        private void UpdateText(String newText)
        {
            if (_elementText == null)
                return;
            SuspendTextUpdate();
            try
            {
                _elementText.Text = newText;
                // use the same text as translated in ElementText_TextTranslation()
                _lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(newText);
            }
            finally
            {
                ResumeTextUpdate();
            }
        }

        // Rebuilds the editing pattern, decimals, hex or integer flags and value scale from
        // Format, then re-renders. An empty format means no pattern and no decimal limit. A
        // standard specifier is a letter with up to two precision digits. Anything else is treated
        // as a custom pattern and reduced to a simpler editable one.
        private bool UpdateFormat(string format)
        {
            _format = "0";
            _isHex = false;
            _isDecimal = false;
            int percentCount = 0, perMilleCount = 0, thousandSeparatorOffset = 0;

            if (string.IsNullOrEmpty(format))
            {
                _decimals = -1;
                this._format = string.Empty;
            }
            else if (Regex.IsMatch(format, @"^(F|N|C|P|D|E|G|R|X)\d{0,2}$", RegexOptions.IgnoreCase))
            {
                // Decimals default per specifier: currency and percent digits from the culture,
                // six for "E", no limit for "G" and "R", and the culture's number digits
                // otherwise.
                var standardF = (Char.ToUpper(format[0]));
                switch (standardF)
                {
                    case 'C':
                        _decimals = Culture.NumberFormat.CurrencyDecimalDigits;
                        break;
                    case 'P':
                        _decimals = Culture.NumberFormat.PercentDecimalDigits;
                        percentCount = 1;
                        break;
                    case 'E':
                        _decimals = 6;
                        break;
                    case 'G':
                    case 'R':
                        _decimals = -1;
                        // "G" and "R" edit with an empty pattern, i.e. plain round-trip output.
                        format = string.Empty;
                        break;
                    default:
                        _decimals = Culture.NumberFormat.NumberDecimalDigits;
                        break;
                }

                // An explicit precision overrides the default, so "F3" gives 3 and "C0" gives 0.
                if (format.Length > 1 && Char.IsDigit(format[1]))
                {
                    try
                    {
                        _decimals = Int32.Parse(format.Substring(1));
                    }
                    catch
                    {
                    }
                }
                // "E" is turned into a custom pattern so the mantissa digits are fixed: "E" gives
                // "#.000000E0" and "E2" gives "#.00E0".
                if (standardF == 'E')
                {
                    format = new String(_decimals > 0 ? ("#." + new String('0', _decimals)) : "0") + format[0] + "0";
                }

                _isHex = (standardF == 'X');
                _isDecimal = (standardF == 'D');
                this._format = format;
            }
            else
            {
                // Custom patterns are scanned once, up to the first ';', so only the positive
                // section counts. Digits after '.' are counted, commas between digit placeholders
                // turn on grouping, commas just before '.' or the exponent become scaling, and
                // percent and per-mille signs are counted.
                _decimals = 0;
                bool groupSeparator = false;
                string exponent = null;
                bool inEscape = false;
                bool commaFlag = false;
                bool hasDecimal = false;
                bool hasExponent = false;
                int commaCount = 0;
                bool hasZeroDigitPlaceholder = false;
                int i, skip;
                for (i = 0; i < format.Length; i += skip)
                {
                    skip = 1;
                    // A backslash escapes the next character, which is skipped without
                    // interpretation.
                    if (inEscape)
                    {
                        inEscape = false;
                        continue;
                    }
                    var c = format[i];
                    if (c == ';')
                        break;
                    switch (c)
                    {
                        case '\\':
                            inEscape = true;
                            continue;
                        case '#':
                        case '0':
                            // Placeholders after the exponent belong to it and have already been
                            // copied with the exponent text.
                            if (hasExponent)
                                continue;
                            if (hasDecimal)
                            {
                                _decimals++;
                            }
                            else if (commaFlag)
                            {
                                // inner comma => scaling by 1,000
                                if (commaCount > 0)
                                {
                                    groupSeparator = true;
                                    commaCount = 0;
                                }
                            }
                            else
                            {
                                commaFlag = true;
                                // Only the first placeholder decides whether the rebuilt pattern
                                // starts with a required '0' or an optional '#'.
                                hasZeroDigitPlaceholder = c == '0';
                            }
                            continue;
                        case '.':
                            if (hasDecimal || hasExponent)
                                continue;
                            // Commas still pending when '.' is reached are scaling commas;
                            // "#,##0,.0" leaves one, which divides the shown number by 1000.
                            thousandSeparatorOffset = commaCount;
                            hasDecimal = true;
                            continue;
                        case ',':
                            commaCount++;
                            continue;
                        case '%':
                            percentCount++;
                            continue;
                        case '‰':
                            perMilleCount++;
                            continue;
                        case 'e':
                        case 'E':
                            if (!hasExponent)
                            {
                                // An 'e' or 'E' counts as an exponent only when zeros follow; the
                                // whole marker is copied, and skip moves the scan past it.
                                var match = ExpFormatRegex.Match(format.Substring(i));
                                if (match.Success)
                                {
                                    if (!hasDecimal)
                                    {
                                        thousandSeparatorOffset = commaCount;
                                    }
                                    exponent = match.Value;
                                    skip = exponent.Length;
                                    hasExponent = true;
                                }
                            }
                            // Other characters, including an 'E' with no zeros after it, are
                            // ignored.
                            break;
                    }
                }
                var integerMode = _decimals == 0;
                // Grouping is dropped for exponent patterns.
                groupSeparator = groupSeparator && exponent == null;
                // The rebuilt pattern starts with '0' for an ungrouped integer or when the source
                // started with '0', and with '#' otherwise.
                var res = new StringBuilder(integerMode && !groupSeparator || hasZeroDigitPlaceholder ? "0" : "#");
                if (groupSeparator)
                    res.Append(integerMode ? ",0" : ",#");
                if (thousandSeparatorOffset > 0)
                    res.Append(',', thousandSeparatorOffset);
                if (!integerMode)
                {
                    res.Append('.');
                    res.Append('0', _decimals);
                }
                if (exponent != null)
                    res.Append(exponent);
                // Percent and per-mille signs are appended using the culture's symbols, once per
                // occurrence in the source.
                if (percentCount > 0)
                    res.Insert(res.Length, _percentSymbol, percentCount);
                if (perMilleCount > 0)
                    res.Insert(res.Length, _perMilleSymbol, perMilleCount);
                this._format = res.ToString();
            }

            // Each '%' scales by 10^2, each '‰' by 10^3, and each scaling comma by 10^-3. "0.0%"
            // gives 2, so 100; "#,##0,.0" gives -3, so 0.001, and typed "5" becomes Value 5000.
            int scale = percentCount * 2 + (perMilleCount - thousandSeparatorOffset) * 3;
            _valueScale = scale == 0 ? 1.0 : Math.Pow(10, scale);
            // Recomputed from the new editing pattern, so it always matches the current format.
            _retainDecimalSeparator = this.ShouldRetainDecimalSeparator();
            UpdateTextFromValue();
            return true;
        }

        // Selects the whole text on the inner box directly; the selection properties catch up
        // through ElementText_SelectionChanged.
        internal void SelectDefaultText()
        {
            this._elementText.Select(0, this._elementText.Text.Length);
        }

        /// <summary>
        /// Selects the specified text range in the editing area of the control.
        /// </summary>
        /// <param name="start">The start position of the selection.</param>
        /// <param name="length">The length of the selection.</param>
        public void Select(int start, int length)
        {
            // Writes both selection properties under _isSelectionUpdated, so their callbacks stay
            // silent, and raises one SelectionChanged. The inner box is synced even when the
            // properties were unchanged, which corrects a box whose own selection drifted.
            if (this.SelectionStart != start || this.SelectionLength != length)
            {
                this._isSelectionUpdated = true;
                this.SelectionStart = start;
                this.SelectionLength = length;
                this._isSelectionUpdated = false;
                OnSelectionChanged(new RoutedEventArgs());
            }
            this.UpdateSelection();
        }

        private void UpdateSelection()
        {
            // Pushes the property selection to the inner box only when it differs and the start is
            // not negative.
            if (this._elementText != null && (this._elementText.SelectionStart != this.SelectionStart || this._elementText.SelectionLength != this.SelectionLength) && this.SelectionStart >= 0)
            {
                // Outside browser hosting, a box not yet connected to a presentation source is
                // skipped, which leaves the selection to be applied after it is shown.
                if (!BrowserInteropHelper.IsBrowserHosted)
                {
                    var source = PresentationSource.FromVisual(this._elementText);
                    if (source == null || source.RootVisual == null)
                        return;
                }
                this._elementText.Select(this.SelectionStart, this.SelectionLength);
            }
        }

        /// <summary>
        /// Occurs when selection of the editable text in the <see cref="C1NumericBox"/> control is changed.
        /// </summary>
        public event EventHandler<RoutedEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when selection of the editable text in the <see cref="C1NumericBox"/> control is changed.
        /// </summary>
        /// <param name="e"><see cref="System.Windows.RoutedEventArgs"/> with parameters of the event.</param>
        protected virtual void OnSelectionChanged(RoutedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }

        /// <summary>
        /// Moves the focus to the editing area of the control.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Focus on the control is passed to the inner box; the box is not a tab stop, so the
            // control receives Tab focus in its place.
            _elementText?.Focus();
        }

        /// <summary>
        /// Moves the focus to the next or previous element when the Tab key is pressed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Tab moves focus out of the whole control, backwards with Shift, unless an earlier
            // handler took the key or tab navigation is off for this control.
            base.OnKeyDown(e);
            if (!e.Handled && e.Key == Key.Tab && KeyboardNavigation.GetTabNavigation(this) != KeyboardNavigationMode.None)
            {
                if (e.IsShiftPressed())
                {
                    e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
                else
                {
                    e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            // Keyboard focus within drives the validation visuals, so they are refreshed whenever
            // it changes.
            EnhancedValidationVisualStateManager.UpdateVisualStates(this);
        }

        // Read-only mode leaves every key to the text box. Otherwise the key is recorded for
        // TextTranslation, and the key is marked handled when ProcessInputKey consumes it.
        private void ElementTextOnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }
            this._lastInputKey = e.Key;
            e.Handled = this.ProcessInputKey(e.Key);
        }

        // Returns true for keys the control consumes. Space is always swallowed because it is not
        // part of a number.
        private bool ProcessInputKey(Key key)
        {
            if (key == Key.Space)
            {
                return true;
            }
            // In retain mode the numeric-keypad decimal key moves the caret just after an existing
            // separator; the key is not marked handled, so the box still receives it.
            if (key == Key.Decimal && this._retainDecimalSeparator)
            {
                var pos = this._elementText.Text.IndexOf(_numberDecimalSeparator);
                if (pos >= 0)
                {
                    this.Select(pos + 1, 0);
                }
            }
            // Up and Down step by Increment, PageUp and PageDown by ten times Increment. All four
            // keys are consumed even when Increment is 0, so they never move the caret. They pass
            // through only when HandleUpDownKeys is off.
            if (key == Key.Up || key == Key.PageUp || key == Key.Down || key == Key.PageDown)
            {
                if (!this.HandleUpDownKeys)
                {
                    return false;
                }
                if (this.Increment != 0)
                {
                    var val = 0.0;
                    switch (key)
                    {
                        case Key.Up:
                            val = this.Increment;
                            break;
                        case Key.PageUp:
                            val = this.Increment * 10.0;
                            break;
                        case Key.Down:
                            val = -this.Increment;
                            break;
                        case Key.PageDown:
                            val = -this.Increment * 10.0;
                            break;
                    }
                    if (val != 0)
                    {
                        // The step is divided by the format scale: with "P" and Increment 1, Up
                        // adds 0.01, which shows as one percent more.
                        val = val/this._valueScale;
                        this._isSelectionChangedManually = true;
                        // Stepping from an empty value jumps to DefaultValue instead of adding to
                        // NaN.
                        if (Double.IsNaN(Value))
                        {
                            this.SetValue(DefaultValue, true);
                        }
                        else
                        {
                            this.SetValue(Value + val, true);
                        }
                        this._isSelectionChangedManually = false;
                        // After a step the whole text is selected, so typing replaces the value.
                        this.SelectDefaultText();
                    }
                }
                return true;
            }
            return false;
        }

        // Turns each text change in the box into a Value update, or rejects it. It handles
        // negative-zero prefixes, typed separators and exponents, and a deleted separator as
        // special cases, then parses the text and repositions the caret. It runs only for user
        // edits: suspended writes and, normally, changes made without focus are ignored.
        private void ElementText_TextTranslation(object sender, EventArgs e)
        {
            // The recorded key is consumed here so a later change not caused by a key doesn't
            // reuse it.
            var lastKey = this._lastInputKey;
            this._lastInputKey = Key.None;
            if (this.IsTextUpdateSuspended)
            {
                return;
            }
            if (!this._textTranslationNoMatterFocus && this.C1GetLogicalFocusedElement() != this._elementText)
            {
                return;
            }
            double d;
            var newValue = this._elementText.Text;

            // Texts such as "-", "-0", "-." or "-0.00" would parse to 0 and lose the minus, so
            // they are kept as typed and Value is left unchanged.
            if (Regex.IsMatch(newValue, "^-0*(\\.|\\" + _numberDecimalSeparator + ")?0*$"))
            {
                if (newValue == "-" || newValue == "-0" || newValue == "-" + _numberDecimalSeparator)
                {
                    this.Select(newValue.Length, 0);
                }
                else if (newValue.StartsWith("-00" + _numberDecimalSeparator))
                {
                    newValue = newValue.Remove(1, 1);
                    this.UpdateText(this.NormalizeEmptyFormatText(newValue));
                    var pos = newValue.IndexOf(_numberDecimalSeparator);
                    this.Select(pos, 0);
                }
                this._lastCorrectSymbols = CompositeTextUtils.ConvertToSymbolList(newValue);
                return;
            }
            else
            {
                // A doubled separator in a negative-zero text, such as "-0..", is collapsed to one
                // with the caret after it.
                if (Regex.IsMatch(newValue, "^-0*(\\" + _numberDecimalSeparator + "\\" + _numberDecimalSeparator + ")?0*$"))
                {
                    this._elementText.Text = newValue.Replace(_numberDecimalSeparator + _numberDecimalSeparator, _numberDecimalSeparator);
                    var pos = this._elementText.Text.IndexOf(_numberDecimalSeparator) + 1;
                    this.Select(pos, 0);
                    return;
                }
            }
            var oldText = CompositeTextUtils.ConvertSymbolListToString(this._lastCorrectSymbols);
            var newSymbols = CompositeTextUtils.ConvertToSymbolList(newValue);
            // The diff uses the box's caret to decide where the change happened, which gives the
            // offset and the added and removed lengths.
            var textChange = CompositeTextUtils.GetTextChange(this._lastCorrectSymbols, newSymbols, this._elementText.SelectionStart);
            // Only OnLostFocus mode lets typed out-of-range values stand; it passes checkRange
            // false to SetValue, and the value is corrected on lost focus.
            var correctImmediately = !(this.RangeValidationMode == RangeValidationMode.OnLostFocus);
            string[] caretMove = null;
            // Deleting the separator alone, outside retain mode, is undone: the text is
            // re-rendered from Value and the caret hops over the separator, after it for Delete
            // and before it for Backspace. In "12.50", Delete in front of '.' leaves the text and
            // puts the caret at index 3.
            if (!this._retainDecimalSeparator && textChange.AddedLength == 0 && textChange.RemovedLength == 1 && this._lastCorrectSymbols[textChange.Offset] == _numberDecimalSeparator)
            {
                if (lastKey == Key.Delete || lastKey == Key.Back)
                {
                    this.UpdateTextFromValue();
                    var caretPos = this.Text.IndexOf(_numberDecimalSeparator) + (lastKey != Key.Back ? 1 : 0);
                    this.Select(caretPos, 0);
                    return;
                }
            }

            // When the whole text becomes just the separator, Value is reset to 0, or the text is
            // re-rendered if it is already 0. The caret goes after the rendered separator, else
            // before an exponent letter, else to the end.
            if (this.IsDecimalSeparatorTyped(newValue))
            {
                // "5a." -> "54." -> "5.4" -> "5.4." -> "0."
                if (this.Value == 0)
                {
                    this.UpdateTextFromValue();
                }
                else
                {
                    this.SetValue(0, correctImmediately);
                }
                var pos = this._elementText.Text.IndexOf(_numberDecimalSeparator);
                if (pos >= 0)
                {
                    pos++;
                }
                else
                {
                    pos = this._elementText.Text.IndexOfAny(new []{ 'E', 'e' });
                    if (pos < 0)
                    {
                        pos = this._elementText.Text.Length;
                    }
                }
                this.Select(pos, 0);
                return;
            }

            string newSymbol = null;
            // A single typed separator or exponent letter is not parsed. Instead it marks the
            // symbol the caret should jump past; 'E' counts by its character or its key, except in
            // hex where it is a digit.
            if (textChange.AddedLength == 1)
            {
                newSymbol = newSymbols[textChange.Offset];
                if (this.IsDecimalSeparatorTyped(newSymbol))
                {
                    caretMove = new[] {
                        _numberDecimalSeparator
                    };
                }
                else if (!this._isHex)
                {
                    if (newSymbol.ToLower() == "e" || lastKey == Key.E)				// exponential
                    {
                        caretMove = new[]
                        {
							"E", "e"
						};
                    }
                }
                if (caretMove != null)
                {
                    // A period typed in retain mode, where the culture's separator differs and no
                    // separator existed, is rewritten as the culture's separator before parsing.
                    if (this._retainDecimalSeparator && caretMove[0] == _numberDecimalSeparator && !this._lastCorrectSymbols.Contains(caretMove[0]) && newSymbol == ".")
                    {
						// handle "." => ","
                        newValue = newValue.Replace(".", _numberDecimalSeparator);
                    }
                    // The typed symbol is discarded by re-rendering, and the caret goes after the
                    // first matching symbol. Typing '.' after the '1' in "12.50" leaves "12.50"
                    // with the caret at index 3.
                    this.UpdateTextFromValue();
                    foreach (var symbol in caretMove)
                    {
                        var pos = this._lastCorrectSymbols.IndexOf(symbol);
                        if (pos >= 0)
                        {
                            pos++;  // separator type is undefined - caret after it
                            this.Select(pos, 0);
                            break;
                        }
                    }
                    // Outside retain mode the caret jump is all that happens; in retain mode a
                    // lone separator is appended to the old text and parsing continues.
                    if (this._retainDecimalSeparator)
                    {
						if (newValue == _numberDecimalSeparator)
						{
							newValue = oldText + _numberDecimalSeparator;
						}
                    }
                    else
                    {
                        return;
                    }
                }
            }

			// In retain mode, text with an exponent letter skips parsing and falls through to
			// being restored.
			if (!this._retainDecimalSeparator || newValue.IndexOfAny(new []{ 'e', 'E' }) < 0)
			{
				if (TryParseValue(newValue, out d))
				{
					// Empty text parses to NaN; without AllowNull it becomes DefaultValue.
					if (double.IsNaN(d) && !this.AllowNull)
					{
						d = this.DefaultValue;
					}
					if (!d.Equals(Value))
					{
						var beforeUpdateText = newValue;
						var beforeUpdateCaret = this._elementText.SelectionStart;
						this.SetValue(d, correctImmediately);
						// When immediate correction clamped the value, the re-rendered text and
						// caret from OnValueChanged are left as they are.
						if (correctImmediately && !IsInRange(d))
						{
							return;
						}
						// The caret is mapped onto the re-rendered text: after the separator when
						// one was just typed in retain mode, otherwise by matching the digit it
						// preceded. Typing "12345" leaves the caret after the last digit of
						// "12,345".
						int afterSetCaret;
						if (this._retainDecimalSeparator && caretMove != null && caretMove[0] == _numberDecimalSeparator)
						{
							afterSetCaret = this._elementText.Text.IndexOf(_numberDecimalSeparator) + 1;
						}
						else
						{
							afterSetCaret = this.GetTranslatedCursorPosition(beforeUpdateText, this._elementText.Text, beforeUpdateCaret);
						}
						this.Select(afterSetCaret, 0);
						return;
					}
					// An unchanged value in retain mode keeps the user's spelling, with leading
					// zeros collapsed, e.g. "000.5" becomes "0.5", then fixes the caret after a
					// single character or a just-typed separator.
					if (this._retainDecimalSeparator)
					{
                        var normalizedText = NormalizeEmptyFormatText(newValue);
						this.UpdateText(normalizedText);
						if (newValue.Length == 1)
						{
							Select(1, 0);
						}
						if (Equals(newSymbol, this._numberDecimalSeparator))
						{
							this.Select(textChange.Offset + 1, 0);
						}
						return;
					}
					// Outside retain mode, an unchanged value is re-rendered and the caret kept in
					// place; a typed group separator skips the caret restore.
					var caretBeforeUpdate = this._elementText.SelectionStart;
					this.UpdateTextFromValue();
					if (textChange.AddedLength == 1 && textChange.Offset < newSymbols.Count && newSymbols[textChange.Offset] == this._numberGroupSeparator)
					{
						return;
					}
					this.Select(caretBeforeUpdate, 0);
					return;
				}
			}

            // Unparsable text reverts: retain mode restores the last accepted text, and other
            // modes re-render from Value.
            if (this._retainDecimalSeparator)
            {
                this.UpdateText(oldText);
                this.UpdateSelection();
            }
            else
            {
                this.UpdateTextFromValue();
            }
        }

        // Retain mode is on for an empty pattern, exponent patterns, "F" with a precision other
        // than 0, and any pattern containing "0.". "0.0%" and "F2" retain; "N2" and "#,#.00" do
        // not.
        private bool ShouldRetainDecimalSeparator()
        {
            if (_format == "" || this.IsExponential(_format))
            {
                return true;
            }
            else if (_format.StartsWith("F", StringComparison.InvariantCultureIgnoreCase) && _format.Length > 1 && !_format.Equals("F0", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else if (_format.Contains("0."))
            {
                return true;
            }
            return false;
        }

        // Increase-button handler, also callable internally: adds Increment divided by the format
        // scale with range correction, jumps to DefaultValue from an empty value, then selects all
        // the text.
        internal void ElementIncrease_Click(object sender, RoutedEventArgs e)
        {
            this._isSelectionChangedManually = true;
            if (Double.IsNaN(Value))
            {
                this.SetValue(DefaultValue, true);
            }
            else
            {
                SetValue(Value + Increment / _valueScale, true);
            }
            this._isSelectionChangedManually = false;
            this.SelectDefaultText();
        }

        // Decrease-button counterpart of ElementIncrease_Click, subtracting the scaled Increment.
        internal void ElementDecrease_Click(object sender, RoutedEventArgs e)
        {
            this._isSelectionChangedManually = true;
            if (Double.IsNaN(Value))
            {
                this.SetValue(DefaultValue, true);
            }
            else
            {
                SetValue(Value - Increment / _valueScale, true);
            }
            this._isSelectionChangedManually = false;
            this.SelectDefaultText();
        }

        // Pressing a step button takes focus from the box; keeping the inactive selection
        // highlight on while the button is held keeps the selected text visible. Releasing the
        // button or leaving it turns the highlight off, and release also hands focus back to the
        // box through OnGotFocus.
        private void IncreaseDecreaseElement_MouseLeave(object sender, MouseEventArgs e)
        {
            this._elementText.IsInactiveSelectionHighlightEnabled = false;
        }

        private void IncreaseDecreaseElement_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            this._elementText.IsInactiveSelectionHighlightEnabled = true;
        }

        private void IncreaseDecreaseElement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
            this._elementText.IsInactiveSelectionHighlightEnabled = false;
        }

        // Mirrors the inner box's selection into the selection properties. When both start and
        // length change, they are written as a pair with a single SelectionChanged; otherwise the
        // property callback of the one that changed raises the event.
        private void ElementText_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (SelectionLength != _elementText.SelectionLength && SelectionStart != _elementText.SelectionStart)
            {
                _isSelectionUpdated = true;
                SelectionStart = _elementText.SelectionStart;
                SelectionLength = _elementText.SelectionLength;
                OnSelectionChanged(new RoutedEventArgs());
                _isSelectionUpdated = false;
            }
            else
            {
                SelectionStart = _elementText.SelectionStart;
                SelectionLength = _elementText.SelectionLength;
            }
        }


        // Order matters: the exponent caret is restored first, then the text switches to the
        // editing pattern, then SelectOnFocus decides whether to select all. OnDefaultSelection
        // selects only when the stored selection is at 0 with length 0.
        private void ElementText_GotFocus(object sender, RoutedEventArgs e)
        {
            SetSelectionForExponential();
            UpdateTextFromValue();
            if (SelectOnFocus == SelectOnFocusCondition.Always || (SelectOnFocus == SelectOnFocusCondition.OnDefaultSelection && SelectionStart == 0 && SelectionLength == 0))
            {
                SelectDefaultText();
            }
        }

        private void ElementText_LostFocus(object sender, RoutedEventArgs e)
        {
            // The caret is saved while the text still has its editing form.
            SaveSelectionForExponential();

            // Re-setting Value with range checking is where OnLostFocus mode finally clamps a
            // typed out-of-range value.
            SetValue(Value, true);

            // Needed even when Value did not change, because only this call switches the text from
            // the editing pattern to the display Format.
            UpdateTextFromValue();
        }

        // A read-only control disables both step buttons and makes the box read-only; each part is
        // checked because this also runs before a template is applied.
        private void HandleIsReadOnlyProperty()
        {
            if (this._elementDecrease != null)
            {
                this._elementDecrease.IsEnabled = !this.IsReadOnly;
            }
            if (this._elementIncrease != null)
            {
                this._elementIncrease.IsEnabled = !this.IsReadOnly;
            }
            if (this._elementText != null)
            {
                this._elementText.IsReadOnly = this.IsReadOnly;
            }
        }

        private void SuspendTextUpdate()
        {
            this._textUpdateCounter++;
        }

        private void ResumeTextUpdate()
        {
            ResumeTextUpdateImpl();
        }

        // The counter never drops below zero, so an extra resume cannot leave the text permanently
        // unsuspended.
        private void ResumeTextUpdateImpl()
        {
            if (this._textUpdateCounter > 0)
            {
                this._textUpdateCounter--;
            }
        }

        private bool IsTextUpdateSuspended
        {
            get
            {
                return this._textUpdateCounter > 0;
            }
        }

        // Parses cleaned text into a value already divided by the format scale. Empty text
        // succeeds as NaN, "X" parses hex and "D" parses an integer into a long, and a lone
        // separator is 0. Everything else goes through double parsing with all number styles, then
        // is re-parsed with extra decimals truncated: "1.239" with two decimals gives 1.23. With
        // "P", "12.5" becomes 0.125.
        private bool TryParseValue(String value, out double result)
        {
            result = 0;
            value = PrepareForParsing(value);
            bool success;
            if (string.IsNullOrEmpty(value))
            {
                success = true;
                result = double.NaN;
            }
            else if (_isHex)
            {
                long longResult;
                success = Int64.TryParse(value, NumberStyles.HexNumber, Culture.NumberFormat, out longResult);
                if (success)
                {
                    result = longResult;
                }
            }
            else if (_isDecimal)
            {
                long longResult;
                success = Int64.TryParse(value, NumberStyles.Integer, Culture.NumberFormat, out longResult);
                if (success)
                {
                    result = longResult;
                }
            }
            else if (value == _numberDecimalSeparator)
            {
                success = true;
                result = 0d;
            }
            else
            {
                success = Double.TryParse(value, NumberStyles.Any, Culture.NumberFormat, out result);
                if (success)
                {
                    var cutedValue = CutDecimals(value);
                    if (value == "")
                        result = 0d;
                    else
                    {
                        double value1;
                        if (Double.TryParse(cutedValue, NumberStyles.Any, Culture.NumberFormat, out value1))
                        {
                            result = value1;
                        }
                    }
                }
            }

            if (success)
            {
                result = result/_valueScale;
            }

            return success;
        }

        // Removes the percent, per-mille, currency and group symbols, maps '.' to the culture
        // separator so the period key works in comma cultures, converts other-script digits, and
        // turns "-," style input into "-0,". Group removal comes first, so where the group
        // separator is '.', every period is dropped as grouping.
        private string PrepareForParsing(string value)
        {
            if (string.IsNullOrEmpty(value) || value == " ")
            {
                return value;
            }
            value = value
                .Replace(_percentSymbol, "")
                .Replace(_perMilleSymbol, "")
                .Replace(_currencySymbol, "")
                .Replace(_numberGroupSeparator, "")
                .Replace(".", _numberDecimalSeparator);

            if (value.Equals(" "))
            {
                value = string.Empty;
            }

            value = ConvertToInvariantNumber(value);
            if (value.StartsWith("-" + _numberDecimalSeparator))
            {
                value = value.Insert(1, "0");
            }

            return value;
        }

        // Truncates, never rounds, digits beyond _decimals after the separator; with zero decimals
        // the separator is dropped too, so "12.7" becomes "12". The first non-digit after the
        // fraction and the rest of the text are copied unchanged.
        private string CutDecimals(string value)
        {
            if (String.IsNullOrEmpty(value) || _decimals < 0)
                return value;

            value = value.Trim();
            int decimalSeparatorPosition = value.IndexOf(_numberDecimalSeparator);
            if (decimalSeparatorPosition < 0)
                return value;

            StringBuilder result = new StringBuilder(value.Length);
            result.Append(value.Substring(0, decimalSeparatorPosition));
            int decimalsLimit = _decimals;
            int actualDecimals = 0;
            for (int i = decimalSeparatorPosition + _numberDecimalSeparator.Length; i < value.Length; i++)
            {
                char symbol = value[i];
                if (Char.IsDigit(symbol))
                {
                    actualDecimals++;
                    if (actualDecimals <= decimalsLimit)
                    {
                        if (actualDecimals == 1)
                            result.Append(_numberDecimalSeparator);
                        result.Append(symbol);
                    }
                    continue;
                }
                result.Append(value.Substring(i));
                break;
            }
            return result.ToString();
        }

        // Any Unicode decimal digit other than ASCII is mapped to its ASCII digit by numeric
        // value, so an Arabic-Indic five becomes '5' before parsing.
        private string ConvertToInvariantNumber(string str)
        {
            if (String.IsNullOrEmpty(str))
                return str;

            StringBuilder result = new StringBuilder(str.Length);
            String num = str;
            for (int i = 0; i < num.Length; i++)
            {
                var symbol = num[i];
                result.Append(Char.IsDigit(symbol) && symbol > '9' ? (char)('0' + (Char.GetNumericValue(symbol))) : symbol);
            }
            return result.ToString();
        }

        // Culture-sensitive comparison of substr against str starting at idx, over the length of
        // substr.
        static bool SubstrEqual(string substr, string str, int idx)
        {
            return String.Compare(substr, 0, str, idx, substr != null ? substr.Length : 0) == 0;
        }

        // Maps a caret from the user's text to the re-rendered text by counting significant
        // digits, leading zeros skipped, up to and including the character after the caret, then
        // finding the same digit in the new text. For "12|34" becoming "1,234", the third digit
        // '3' sits at index 3, so the caret lands before it. Empty texts, caret 0, hex, or a
        // mismatch in exponent presence keep the original position.
        private int GetTranslatedCursorPosition(string originalText, string translatedText, int originalPosition)
        {
            if (string.IsNullOrEmpty(originalText) 
                || string.IsNullOrEmpty(translatedText)
                || originalPosition == 0 
                || _isHex)
            {
                return originalPosition;
            }

            var translatedPosition = originalPosition;
            var translatedIndex = translatedText.ToUpper().IndexOf("E");
            if ((originalText.ToUpper().IndexOf("E") >= 0) != (translatedIndex >= 0))
            {
                return originalPosition;
            }

            originalText = originalText.Trim();
            translatedText = translatedText.Trim();
            var cursorAtEnd = originalPosition == originalText.Length;
            var endPos = Math.Min(originalPosition + 1, originalText.Length);
            originalText = originalText.Substring(0, endPos);
            // The character just after the caret, or the last one when the caret is at the end,
            // decides the adjustment.
            var lastSymbol = originalText[endPos - 1];

            if (originalText.ToUpper().IndexOf("E") < 0)
            {
                // A sign after the caret maps to just after the new text's sign, or to the start.
                if (IsSign(lastSymbol))
                {
                    return IsSign(translatedText[0]) ? 1 : 0;
                }

                int sourceDigits, translatedDigits;
                int tmp;
                CalculateDigits(originalText, true, -1, out sourceDigits, out tmp);
                if (sourceDigits > 0)
                {
                    CalculateDigits(translatedText, true, sourceDigits, out translatedDigits, out tmp);
                    if (tmp >= 0)
                    {
                        translatedPosition = tmp;
                        // The caret moves past the matched digit when it was at the end, when it
                        // preceded a non-digit, or when the new text has fewer digits.
                        if (cursorAtEnd || !char.IsDigit(lastSymbol) || translatedDigits < sourceDigits)
                        {
                            translatedPosition++;
                        }
                    }
                }
            }
            return translatedPosition;
        }

        private static bool IsSign(char ch)
        {
            return ch == '+' || ch == '-';
        }

        // Index of the first non-zero digit or decimal separator, either culture or '.', so any
        // signs and zeros before it are skipped. "-0012" gives 3, "0.5" gives 1, and all zeros
        // give the length.
        private int SkipLeadingZeros(string str)
        {
            if (String.IsNullOrEmpty(str))
                return 0;

            for (int i = 0; i < str.Length; i++)
            {
                if (SubstrEqual(_numberDecimalSeparator, str, i) || SubstrEqual(".", str, i))
                    return i;
                var symbol = str[i];
                if (Char.IsDigit(symbol) && Char.GetNumericValue(symbol) != 0)
                {
                    return i;
                }
            }
            return str.Length;
        }

        // Counts digits from the start, or from the first significant character when skipping
        // zeros, and reports the index of the last digit counted. It stops once the count reaches
        // a positive limit; with -1 it counts all. The index stays -1 when no digit is found.
        private void CalculateDigits(string str, bool skipLeadingZeros, int stopAtDigitCount, out int digitCount, out int digitIdx)
        {
            digitCount = 0;
            digitIdx = -1;

            if (String.IsNullOrEmpty(str))
                return;

            int idx = 0;
            if (skipLeadingZeros)
                idx = SkipLeadingZeros(str);

            for (; idx < str.Length; idx++)
            {
                if (Char.IsDigit(str[idx]))
                {
                    digitCount++;
                    digitIdx = idx;
                    if (stopAtDigitCount > 0 && digitCount == stopAtDigitCount)
                        break;
                }
            }
        }

        // Collapses a leading run of zeros into one zero, keeping a leading minus, and copies the
        // rest from the first non-zero digit or decimal separator. "-000.5" gives "-0.5" and
        // "0007" gives "07". Other characters inside the leading run are dropped.
        private string NormalizeEmptyFormatText(string strVal)
        {
            if (String.IsNullOrEmpty(strVal))
                return strVal;

            strVal = strVal.Trim();
            StringBuilder sbRes = new StringBuilder(strVal.Length);
            bool zeroRegistered = false;
            bool isEmptyFormat = true;
            for (int i = 0; i < strVal.Length && isEmptyFormat; i++)
            {
                var symbol = strVal[i];
                if (i == 0 && symbol == '-')
                {
                    isEmptyFormat = true;
                    sbRes.Append(symbol);
                }
                else if (Char.IsDigit(symbol))
                {
                    isEmptyFormat = Char.GetNumericValue(symbol) == 0;
                    if (isEmptyFormat && !zeroRegistered)
                    {
                        sbRes.Append(symbol);
                        zeroRegistered = true;
                    }
                }
                else
                {
                    isEmptyFormat = symbol != _numberDecimalSeparator[0];
                }
                if (!isEmptyFormat)
                {
                    sbRes.Append(strVal.Substring(i));
                }
            }

            return sbRes.ToString();
        }

        // Exact string match, used both for whole texts and for single diffed symbols.
        private bool IsDecimalSeparatorTyped(string symbol)
        {
            return symbol == _numberDecimalSeparator;
        }

        // Set by the first OnApplyTemplate, so later templates and Dispose know to detach handlers
        // from the previous parts.
        private bool IsUIInitialized
        {
            get;
            set;
        }

        static C1NumericBox()
        {
            // Points the default style key at this type so its default template is found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1NumericBox), new FrameworkPropertyMetadata(typeof(C1NumericBox)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1NumericBox"/> class.
        /// </summary>
        public C1NumericBox()
        {
            LicenseHelper.Validate(typeof(C1NumericBox), this);

            // update visual states when internal state changes
            this.IsEnabledChanged += (s, e) =>
            {
                this.ChangeVisualStateCommon(true);
            };
            this.MouseEnter += (s, e) =>
            {
                this.ChangeVisualStateCommon(true);
            };
            this.MouseLeave += (s, e) =>
            {
                this.ChangeVisualStateCommon(true);
            };
            this.GotFocus += (s, e) =>
            {
                // GotFocus and LostFocus bubble from the inner box, so this flag follows focus
                // anywhere inside the control and drives the Focused visual state.
                this.IsFocused = true;
                this.ChangeVisualStateCommon(true);
            };
            this.LostFocus += (s, e) =>
            {
                this.IsFocused = false;
                this.ChangeVisualStateCommon(true);
            };

            // initialize private properties
            this.InitializeModel();
        }
        
        /// <summary>
        /// Called when the <see cref="C1NumericBox.Template"/> changed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            //finalize UI
            if (IsUIInitialized)
            {
                // Re-templating first detaches handlers from the previous parts, before the new
                // parts replace them.
                FinalizeUI();
            }

            // apply template
            base.OnApplyTemplate();

            IsUIInitialized = true;

            // get template parts
            this._elementText = this.GetTemplateChild("Text") as C1TextBox;
            // Missing parts stay null; every later use checks for that.
            this._elementIncrease = this.GetTemplateChild("Increase") as C1RepeatButton;
            this._elementDecrease = this.GetTemplateChild("Decrease") as C1RepeatButton;
            this._elementValidationDecorator = this.GetTemplateChild("ValidationDecorator") as C1ValidationDecorator;

            // show/hide buttons
            this.ChangeVisualStateCommon(false);
            // The visual states are set without transitions so the new template starts in the
            // right state.
            this.ChangeVisualStateButtonsVisibility(false);

            //initialize UI
            this.InitializeUI();
        }

        /// <summary>
        /// Releases all resources used by the <see cref="C1NumericBox"/>.
        /// </summary>
        /// <param name="disposing">Whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Runs once: detaches handlers, disposes the buttons and decorator, and drops all part
            // references.
            if (!IsDisposed && disposing)
            {
                if (IsUIInitialized)
                {
                    FinalizeUI();

                    IsUIInitialized = false;
                }

                this._elementIncrease?.Dispose();
                this._elementDecrease?.Dispose();
                this._elementValidationDecorator?.Dispose();

                this._elementText = null;
                this._elementIncrease = null;
                this._elementDecrease = null;
                this._elementValidationDecorator = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            // Clears the framework error template for this control.
            Validation.SetErrorTemplate(this, null);

            // call to initialize private properties based on default values
            this.UpdateFormat(this.Format);
            this.OnCultureChanged(this.Culture);
            // Language changes are written into Culture, whose callback refreshes the symbols and
            // format.
            this._langNotifier = new LanguageChangeNotifier(this, c => this.Culture = c);
        }

        private void InitializeUI()
        {
            if (this._elementText != null)
            {
                // initialize 'text' template part
                this._elementText.FlowDirection = FlowDirection.LeftToRight;
                this._elementText.GotFocus += ElementText_GotFocus;
                this._elementText.LostFocus += ElementText_LostFocus;
                this._elementText.TextTranslation += ElementText_TextTranslation;
                // The box's own select-on-focus is turned off because ElementText_GotFocus applies
                // the control's SelectOnFocus instead.
                this._elementText.SelectOnFocus = SelectOnFocusCondition.Never;
                this._elementText.PreviewKeyDown += this.ElementTextOnPreviewKeyDown;
                this._elementText.BindInputMethodProperties(this);
                // Renders the current Value into the new box and applies the stored selection
                // before selection changes are mirrored back.
                UpdateTextFromValue();
                UpdateSelection();

                // The box is not a tab stop; Tab focus lands on the control, which forwards it to
                // the box.
                this._elementText.IsTabStop = false;
                this._elementText.SelectionChanged += ElementText_SelectionChanged;
            }
            if (this._elementDecrease != null)
            {
                this._elementDecrease.IsTabStop = false;
                // The button Style follows DecreaseButtonStyle; colours and brushes follow the
                // control's own properties.
                BindingEx.SetBinding(
                    this._elementDecrease, 
                    StyleProperty, 
                    this, 
                    nameof(this.DecreaseButtonStyle), 
                    BindingMode.Default,
                    null, 
                    true);

                // bind UI colors to this control
                BindingEx.SetBinding(
                    this._elementDecrease,
                    BackgroundProperty,
                    this,
                    nameof(this.Background),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementDecrease,
                    ForegroundProperty,
                    this,
                    nameof(this.Foreground),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementDecrease,
                    BorderBrushProperty,
                    this,
                    nameof(this.BorderBrush),
                    BindingMode.Default);

                BindingEx.SetBinding(
                    this._elementDecrease,
                    C1RepeatButton.MouseOverBrushProperty,
                    this,
                    nameof(this.MouseOverBrush),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementDecrease,
                    C1RepeatButton.PressedBrushProperty,
                    this,
                    nameof(this.PressedBrush),
                    BindingMode.Default);

                // Click steps the value; the mouse handlers manage the inactive selection
                // highlight and give focus back after a press.
                this._elementDecrease.Click += ElementDecrease_Click;
                this._elementDecrease.MouseLeave += IncreaseDecreaseElement_MouseLeave;
                this._elementDecrease.PreviewMouseDown += IncreaseDecreaseElement_PreviewMouseDown;
                this._elementDecrease.PreviewMouseUp += IncreaseDecreaseElement_MouseLeftButtonUp;
            }
            if (this._elementIncrease != null)
            {
                this._elementIncrease.IsTabStop = false;
                // Mirrors the decrease button: style from IncreaseButtonStyle, colours and brushes
                // from the control.
                BindingEx.SetBinding(
                    this._elementIncrease,
                    StyleProperty,
                    this,
                    nameof(this.IncreaseButtonStyle),
                    BindingMode.Default,
                    null,
                    true);

                // bind UI colors to this control
                BindingEx.SetBinding(
                    this._elementIncrease,
                    BackgroundProperty,
                    this,
                    nameof(this.Background),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementIncrease,
                    ForegroundProperty,
                    this,
                    nameof(this.Foreground),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementIncrease,
                    BorderBrushProperty,
                    this,
                    nameof(this.BorderBrush),
                    BindingMode.Default);

                BindingEx.SetBinding(
                    this._elementIncrease,
                    C1RepeatButton.MouseOverBrushProperty,
                    this,
                    nameof(this.MouseOverBrush),
                    BindingMode.Default);
                BindingEx.SetBinding(
                    this._elementIncrease,
                    C1RepeatButton.PressedBrushProperty,
                    this,
                    nameof(this.PressedBrush),
                    BindingMode.Default);

                this._elementIncrease.Click += ElementIncrease_Click;
                this._elementIncrease.MouseLeave += IncreaseDecreaseElement_MouseLeave;
                this._elementIncrease.PreviewMouseDown += IncreaseDecreaseElement_PreviewMouseDown;
                this._elementIncrease.PreviewMouseUp += IncreaseDecreaseElement_MouseLeftButtonUp;
            }
            // The decorator takes the control's corner radius and border thickness so its outline
            // matches the control.
            if (this._elementValidationDecorator is { } elementValidationDecorator)
            {
                // bind ValidationDecorator CornerRadius to the control's CornerRadius
                BindingEx.SetBinding(
                    elementValidationDecorator,
                    C1.WPF.Core.C1View.CornerRadiusProperty,
                    this,
                    nameof(this.CornerRadius),
                    BindingMode.Default);

                BindingEx.SetBinding(elementValidationDecorator,
                    BorderThicknessProperty,
                    this,
                    nameof(this.BorderThickness),
                    BindingMode.Default);
            }
            // initialize IsReadOnly state
            this.HandleIsReadOnlyProperty();
        }

        // Removes the Click, PreviewMouseDown and PreviewMouseUp handlers from both buttons.
        private void FinalizeUI()
        {
            if (this._elementDecrease != null)
            {

                this._elementDecrease.Click -= ElementDecrease_Click;
                this._elementDecrease.PreviewMouseDown -= IncreaseDecreaseElement_PreviewMouseDown;
                this._elementDecrease.PreviewMouseUp -= IncreaseDecreaseElement_MouseLeftButtonUp;
            }
            if (this._elementIncrease != null)
            {
                this._elementIncrease.Click -= ElementIncrease_Click;
                this._elementIncrease.PreviewMouseDown -= IncreaseDecreaseElement_PreviewMouseDown;
                this._elementIncrease.PreviewMouseUp -= IncreaseDecreaseElement_MouseLeftButtonUp;
            }
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="C1NumericBox"/> control is focused.
        /// </summary>
        public bool IsFocused
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets string value format of numeric value of <see cref="C1NumericBox"/> control.
        /// </summary>
        public string Format
        {
            get
            {
                return (string)this.GetValue(C1NumericBox.FormatProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.FormatProperty, value);
            }
        }

        private void OnFormatChanged()
        {
            // Rebuilds the format state and rendered text from the new Format.
            if (!this.UpdateFormat(this.Format))
                throw new ArgumentException(string.Format("Invalid format {0}", this.Format));
        }

        /// <summary>
        /// Gets or sets the maximum threshold of numeric of <see cref="C1NumericBox"/> control.
        /// </summary>
        public double Maximum
        {
            get
            {
                return (double)this.GetValue(C1NumericBox.MaximumProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.MaximumProperty, value);
            }
        }

        private void OnMaximumChanged()
        {
            // A Maximum below Minimum is raised to Minimum; that write re-enters this method with
            // a valid range.
            if (this.Maximum < this.Minimum)
            {
                this.Maximum = this.Minimum;
                return;
            }
            // Outside OnLostFocus mode an out-of-range Value is set to Maximum: lowering Maximum
            // from 100 to 50 with Value 80 gives 50.
            if (this.RangeValidationMode != RangeValidationMode.OnLostFocus)
            {
                if (!this.IsInRange(this.Value))
                {
                    this.Value = this.Maximum;
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum threshold of numeric of <see cref="C1NumericBox"/> control.
        /// </summary>
        public double Minimum
        {
            get
            {
                return (double)this.GetValue(C1NumericBox.MinimumProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.MinimumProperty, value);
            }
        }

        private void OnMinimumChanged()
        {
            // A Minimum above Maximum is lowered to Maximum; that write re-enters this method with
            // a valid range.
            if (this.Minimum > this.Maximum)
            {
                this.Minimum = this.Maximum;
                return;
            }
            if (this.RangeValidationMode != RangeValidationMode.OnLostFocus)
            {
                if (!this.IsInRange(this.Value))
                {
                    this.Value = this.Minimum;
                }
            }
        }

        /// <summary>
        /// Gets or sets the increment value of <see cref="C1NumericBox"/> control.
        /// Example: The Increment value is 10, then pressing the increment button increases the value by 10
        /// and pressing the decrement button decreases the value by 10.
        /// </summary>
        public double Increment
        {
            get
            {
                return (double)this.GetValue(C1NumericBox.IncrementProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IncrementProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the numeric value of <see cref="C1NumericBox"/> control.
        /// </summary>
        public double Value
        {
            get
            {
                return (double)this.GetValue(C1NumericBox.ValueProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.ValueProperty, value);
            }
        }

        // Settles a new Value. NaN becomes DefaultValue unless AllowNull is set; OnPropertyChanged
        // mode rejects an out-of-range value back to the old one; anything still outside is
        // clamped. With range 0..10 and Value 4, setting 15 gives 4 in OnPropertyChanged mode and
        // 10 otherwise. Programmatic writes are clamped in every mode; only SetValue with
        // AllowOutOfRangeValues skips these rules.
        private void OnValueChanged(double oldValue, double newValue)
        {
            var value = Value;
            if (!AllowOutOfRangeValues)
            {
                if (double.IsNaN(value))
                {
                    if (!AllowNull)
                    {
                        value = DefaultValue;
                    }
                }
                else
                {
                    if (this.RangeValidationMode == RangeValidationMode.OnPropertyChanged && !IsInRange(value))
                    {
                        value = oldValue;
                    }

                    if (value < Minimum)
                    {
                        value = Minimum;
                    }

                    if (value > Maximum)
                    {
                        value = Maximum;
                    }
                }
            }
            // NaN never equals itself, so two NaNs count as unchanged explicitly. A corrected
            // value is written back, and the nested callback re-renders and raises ValueChanged,
            // so this call returns without raising it.
            if (!((double.IsNaN(value) && double.IsNaN(Value)) || value == Value))
            {
                this.SetValue(C1NumericBox.ValueProperty, value);
                return;
            }
            else
            {
                UpdateTextFromValue();
            }
            OnValueChanged(new C1.WPF.Core.PropertyChangedEventArgs<double>()
            {
                OldValue = oldValue, NewValue = Value
            });
        }

        /// <summary>
        /// Gets or sets whether the buttons have to be always visible or visible only when the cursor is over the <see cref="C1NumericBox"/> control.
        /// </summary>
        public bool ShowButtons
        {
            get
            {
                return (bool)this.GetValue(C1NumericBox.ShowButtonsProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.ShowButtonsProperty, value);
            }
        }

        private void OnShowButtonsChanged()
        {
            // Switches between the ShowButtons and HideButtons states with transitions.
            this.ChangeVisualStateButtonsVisibility(true);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value of <see cref="C1NumericBox"/> control can be changed by a user. 
        /// The default value is false.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(C1NumericBox.IsReadOnlyProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IsReadOnlyProperty, value);
            }
        }

        private void OnIsReadOnlyChanged()
        {
            // Re-applies the enabled and read-only states to the template parts.
            this.HandleIsReadOnlyProperty();
        }

        /// <summary>
        /// Gets or sets a value that indicates how a value of <see cref="C1NumericBox"/> control is aligned in the editing area of the control.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)this.GetValue(C1NumericBox.TextAlignmentProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.TextAlignmentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the position of the first character in the current text selection. It is a dependency property.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                return (int)this.GetValue(C1NumericBox.SelectionStartProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.SelectionStartProperty, value);
            }
        }

        private void OnSelectionStartChanged()
        {
            // SelectionChanged is raised per property only when neither a stepping operation nor a
            // paired selection write is in progress.
            if (!_isSelectionChangedManually)
            {
                if (!_isSelectionUpdated)
                {
                    OnSelectionChanged(new RoutedEventArgs());
                }

            }
        }

        /// <summary>
        /// Gets or sets the number of characters in the current text selection. It is a dependency property.
        /// </summary>
        public int SelectionLength
        {
            get
            {
                return (int)this.GetValue(C1NumericBox.SelectionLengthProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.SelectionLengthProperty, value);
            }
        }

        private void OnSelectionLengthChanged(int oldValue, int newValue)
        {
            // Same rule as for SelectionStart.
            if (!_isSelectionChangedManually)
            {
                if (!_isSelectionUpdated)
                {
                    OnSelectionChanged(new RoutedEventArgs());
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the empty value is valid.
        /// </summary>
        public bool AllowNull
        {
            get
            {
                return (bool)this.GetValue(C1NumericBox.AllowNullProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.AllowNullProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the delay between holding down a increment or decrement button and the start of repeats. It is a dependency property.
        /// </summary>
        public int Delay
        {
            get
            {
                return (int)this.GetValue(C1NumericBox.DelayProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.DelayProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the amount of time (in milliseconds) between each repeat while an button is held down. It is a dependency property.
        /// </summary>
        public int Interval
        {
            get
            {
                return (int)this.GetValue(C1NumericBox.IntervalProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IntervalProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the hint of editable text for <see cref="C1NumericBox"/> control.
        /// </summary>
        public string Placeholder
        {
            get
            {
                return (string)this.GetValue(C1NumericBox.PlaceholderProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.PlaceholderProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether pressing of up or down keys will increase or decrease the value of control.
        /// </summary>
        public bool HandleUpDownKeys
        {
            get
            {
                return (bool) this.GetValue(C1NumericBox.HandleUpDownKeysProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.HandleUpDownKeysProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating when value of <see cref="C1NumericBox"/> control should be corrected if it is out of range.
        /// </summary>
        public RangeValidationMode RangeValidationMode
        {
            get
            {
                return (RangeValidationMode)this.GetValue(C1NumericBox.RangeValidationModeProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.RangeValidationModeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating when selection of editable text should be set.
        /// </summary>
        public SelectOnFocusCondition SelectOnFocus
        {
            get
            {
                return (SelectOnFocusCondition)this.GetValue(C1NumericBox.SelectOnFocusProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.SelectOnFocusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a template of the button increasing the value of the <see cref="C1NumericBox"/> control.
        /// </summary>
        public C1IconTemplate IncreaseIconTemplate
        {
            get
            {
                return (C1IconTemplate)this.GetValue(C1NumericBox.IncreaseIconTemplateProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IncreaseIconTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a template of the button decreasing the value of the <see cref="C1NumericBox"/> control.
        /// </summary>
        public C1IconTemplate DecreaseIconTemplate
        {
            get
            {
                return (C1IconTemplate)this.GetValue(C1NumericBox.DecreaseIconTemplateProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.DecreaseIconTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a custom Style which will override the Style of the decrease button <see cref="C1NumericBox"/> control.
        /// </summary>
        public Style DecreaseIconStyle
        {
            get
            {
                return (Style)this.GetValue(C1NumericBox.DecreaseIconStyleProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.DecreaseIconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a custom Style which will override the Style of the increase button <see cref="C1NumericBox"/> control.
        /// </summary>
        public Style IncreaseIconStyle
        {
            get
            {
                return (Style)this.GetValue(C1NumericBox.IncreaseIconStyleProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IncreaseIconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a custom Style which will override the default Style for the increase RepeatButton in the <see cref="C1NumericBox"/>.
        /// </summary>
        public Style IncreaseButtonStyle
        {
            get
            {
                return (Style)this.GetValue(C1NumericBox.IncreaseButtonStyleProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.IncreaseButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a custom Style which will override the default Style for the decrease RepeatButton in the <see cref="C1NumericBox"/>.
        /// </summary>
        public Style DecreaseButtonStyle
        {
            get
            {
                return (Style)this.GetValue(C1NumericBox.DecreaseButtonStyleProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.DecreaseButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a custom Style which will override the default Style for the ValidationDecorator in the <see cref="C1NumericBox"/>.
        /// </summary>
        public Style ValidationDecoratorStyle
        {
            get
            {
                return (Style)this.GetValue(C1NumericBox.ValidationDecoratorStyleProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.ValidationDecoratorStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush used for the border when the cursor is over the control.
        /// </summary>
        public Brush MouseOverBorderBrush
        {
            get
            {
                return (Brush)this.GetValue(C1NumericBox.MouseOverBorderBrushProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.MouseOverBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush displayed when cursor is over the control.
        /// </summary>
        public Brush MouseOverBrush
        {
            get
            {
                return (Brush)this.GetValue(C1NumericBox.MouseOverBrushProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.MouseOverBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush which highlights the control's buttons when they are pressed.
        /// </summary>
        public Brush PressedBrush
        {
            get
            {
                return (Brush)this.GetValue(C1NumericBox.PressedBrushProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.PressedBrushProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets a brush which highlights the control when it is focused.
        /// </summary>
        public Brush FocusBrush
        {
            get
            {
                return (Brush)this.GetValue(C1NumericBox.FocusBrushProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.FocusBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a brush which specifies the appearance of the editor caret.
        /// </summary>
        public Brush CaretBrush
        {
            get
            {
                return (Brush)this.GetValue(C1NumericBox.CaretBrushProperty);
            }
            set
            {
                this.SetValue(C1NumericBox.CaretBrushProperty, value);
            }
        }

        /// <summary>
        /// Changes the visual state based on the current state of the control. Typically this method
        /// is used to enable/configure custom visual states.
        /// </summary>
        /// <param name="useTransitions">
        /// True to use transitions when updating the visual state, false to
        /// snap directly to the new visual state.
        /// </param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // 'normal' state by default
            string stateName = "Normal";

            // first priority: get disabled state
            if (this.IsEnabled == false)
            {
                stateName = "Disabled";
            }
            // second priority: get focused state
            else if (this.IsFocused)
            {
                // IsFocused is the flag tracked by the constructor's focus handlers, so focus
                // inside the inner box also counts.
                stateName = "Focused";
            }
            // third priority: get mouse-over state
            else if (this.IsMouseOver)
            {
                stateName = "MouseOver";
            }

            // go to appropriate visual state
            VisualStateManagerEx.GoToState(this, stateName, useTransitions);
        }

        /// <summary>
        /// Change the visual state of <see cref="C1NumericBox"/> showing and hiding increase/decrease buttons.
        /// </summary>
        /// <param name="useTransitions">
        /// Whether to use transitions when updating the visual state, or
        /// to snap directly to the new visual state.
        /// </param>
        protected void ChangeVisualStateButtonsVisibility(bool useTransitions)
        {
            // The template decides what each state does to the step buttons.
            if (this.ShowButtons)
            {
                VisualStateManagerEx.GoToState(this, "ShowButtons", useTransitions);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "HideButtons", useTransitions);
            }
        }
    }
}
