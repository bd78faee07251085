/*
 * Groups the UI settings for one display term, with one settings object per control kind;
 * DisplayTerm stores it in its ui_ex jsonb column. Every slot except StackPanelProperty routes its
 * setter through SetField from NotifyBase. The TextBlockProperty type fills two slots, one general
 * and one for list display, so the two can be styled apart. StackPanelProperty, declared below,
 * keeps all its values as raw strings.
 */
using System.Text.Json.Serialization;
using System.Windows.Controls;

using Prisarix.Core.ControlProperties;

namespace Prisarix.Core.BaseTerm
{
    public class UIDisplayTerm : NotifyBase
    {
        /// <summary>
        /// Plain auto-property that shares its name with its type; replacing it bypasses SetField.
        /// </summary>
        public StackPanelProperty StackPanelProperty { get; set; }

        public TextBlockProperty TextBlockProperty
        {
            get => _textBlockProperty;
            set => SetField(ref _textBlockProperty, value);
        }
        private TextBlockProperty _textBlockProperty;


        public CheckBoxProperty CheckBoxProperty
        {
            get => _checkBoxProperty;
            set => SetField(ref _checkBoxProperty, value);
        }
        private CheckBoxProperty _checkBoxProperty;


        public DatePickerProperty DatePickerProperty
        {
            get => _datePickerProperty;
            set => SetField(ref _datePickerProperty, value);
        }
        private DatePickerProperty _datePickerProperty;


        public ComboBoxProperty ComboBoxProperty
        {
            get => _comboBoxProperty;
            set => SetField(ref _comboBoxProperty, value);
        }
        private ComboBoxProperty _comboBoxProperty;


        public TimeEditorProperty TimeEditorProperty
        {
            get => _timeEditorProperty;
            set => SetField(ref _timeEditorProperty, value);
        }
        private TimeEditorProperty _timeEditorProperty;


        public BorderProperty BorderProperty
        {
            get => _borderProperty;
            set => SetField(ref _borderProperty, value);
        }
        private BorderProperty _borderProperty;


        /// <summary>
        /// Uses the BorderWithTitleProperty type, not the BorderWithLabel types declared in this
        /// folder.
        /// </summary>
        public BorderWithTitleProperty BorderWithTitleProperty
        {
            get => _borderWithTitleProperty;
            set => SetField(ref _borderWithTitleProperty, value);
        }
        private BorderWithTitleProperty _borderWithTitleProperty;


        public ButtonProperty ButtonProperty
        {
            get => _buttonProperty;
            set => SetField(ref _buttonProperty, value);
        }
        private ButtonProperty _buttonProperty;


        public TextBoxProperty TextBoxProperty
        {
            get => _textBoxProperty;
            set => SetField(ref _textBoxProperty, value);
        }
        private TextBoxProperty _textBoxProperty;


        /// <summary>
        /// Second TextBlockProperty slot, separate from TextBlockProperty, so setting one leaves
        /// the other untouched.
        /// </summary>
        public TextBlockProperty ListTextBlockProperty
        {
            get => _listTextBlockProperty;
            set => SetField(ref _listTextBlockProperty, value);
        }
        private TextBlockProperty _listTextBlockProperty;
    }



    /// <summary>
    /// Layout and text settings for a stack panel, all held as strings with no parsing or checks. A
    /// property left unset is null, and nothing in this class turns the text into WPF values.
    /// </summary>
    public class StackPanelProperty
    {
        public String Orientation { get; set; }
        public String Background { get; set; }
        public String Foreground { get; set; }
        public String FontFamily { get; set; }
        public String FontSize { get; set; }
        public String FontStretch { get; set; }
        public String FontStyle { get; set; }
        public String FontWeight { get; set; }
        public String LineHeight { get; set; }
        public String Padding { get; set; }
        public String TextAlignment { get; set; }
        public String TextTrimming { get; set; }
        public String TextWrapping { get; set; }
        public String Width { get; set; }
        public String Height { get; set; }
        public String Margin { get; set; }
        public String MinWidth { get; set; }
        public String ToolTip { get; set; }
    }
}
