// Stand-in for the viewer's parameter inputs (BaseParamSection and one section per kind of
// parameter) that the parameters panel (ParametersView) builds and that no file of the first
// commit holds: each section shows the parameter's prompt, an input and an error line, copies the
// parameter's value into the input and checks and stores what the user entered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Parameter = C1.Document.Parameter;

namespace C1.WPF.Viewer
{
    internal abstract class BaseParamSection
    {
        TextBlock _error;

        public Parameter Parameter { get; set; }
        public FlexViewer Viewer { get; set; }
        public ParametersView ParametersView { get; set; }
        public int Index { get; set; }
        public StackPanel Container { get; private set; }
        public bool IsError { get; private set; }
        protected FrameworkElement Input { get; private set; }

        public void CreateContainer()
        {
            Container = new StackPanel { Margin = new Thickness(0, 4, 0, 4) };
            Container.Children.Add(new TextBlock { Text = string.IsNullOrEmpty(Parameter.Prompt) ? Parameter.Name : Parameter.Prompt });
            Input = CreateInput();
            Input.Width = Viewer.InputFieldWidth;
            Input.HorizontalAlignment = HorizontalAlignment.Left;
            Container.Children.Add(Input);
            _error = new TextBlock { Foreground = Brushes.Red, TextWrapping = TextWrapping.Wrap, Visibility = Visibility.Collapsed };
            Container.Children.Add(_error);
        }

        protected abstract FrameworkElement CreateInput();

        /// <summary>
        /// Shows the parameter's value in the input.
        /// </summary>
        public abstract void CopyValueToSection();

        /// <summary>
        /// Reads the input; false (with a message) when it holds no valid value.
        /// </summary>
        protected abstract bool TryReadValue(out object value, out string error);

        /// <summary>
        /// Stores the input's value in the parameter; shows the error and returns false when the
        /// input is not valid.
        /// </summary>
        public bool CheckValue()
        {
            if (!TryReadValue(out var value, out var error))
            {
                ShowErrText(error, false);
                return false;
            }
            if (value == null && !Parameter.Nullable)
            {
                ShowErrText(string.Format(C1.Document.Strings.ParameterCanNotBeNull, Parameter.Name), false);
                return false;
            }
            Parameter.Value = value;
            IsError = false;
            _error.Visibility = Visibility.Collapsed;
            return true;
        }

        public void ShowErrText(string text, bool focus)
        {
            IsError = true;
            _error.Text = text;
            _error.Visibility = Visibility.Visible;
            if (focus)
                Focus();
        }

        public void Focus()
        {
            Input?.Focus();
        }

        public virtual void OnUpdateInputFieldWidth(double width)
        {
            Input.Width = width;
        }

        /// <summary>
        /// Checks the section again once the user has changed it.
        /// </summary>
        protected void OnEdited()
        {
            if (CheckValue())
                ParametersView.UpdateParameters(this);
        }
    }

    /// <summary>
    /// A text box whose text is parsed into the parameter's type.
    /// </summary>
    internal abstract class TextParamSection : BaseParamSection
    {
        public TextBox TextBox { get; private set; }

        protected override FrameworkElement CreateInput()
        {
            TextBox = new TextBox();
            TextBox.LostFocus += (s, e) => OnEdited();
            return TextBox;
        }

        public override void CopyValueToSection()
        {
            TextBox.Text = Parameter.Value == null ? string.Empty : Format(Parameter.Value);
        }

        protected virtual string Format(object value) => Convert.ToString(value, CultureInfo.CurrentCulture);

        protected abstract bool TryParse(string text, out object value);

        protected override bool TryReadValue(out object value, out string error)
        {
            error = null;
            value = null;
            var text = TextBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                if (Parameter.AllowBlank && Parameter.DataType == C1.Document.ParameterType.String)
                    value = string.Empty;
                return true;
            }
            if (TryParse(text, out value))
                return true;
            error = string.Format(C1.Document.Strings.InvalidString, text, Parameter.Name);
            return false;
        }
    }

    internal class StringParamSection : TextParamSection
    {
        protected override bool TryParse(string text, out object value)
        {
            value = text;
            return true;
        }
    }

    internal class IntegerParamSection : TextParamSection
    {
        protected override bool TryParse(string text, out object value)
        {
            bool ok = long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out var v);
            value = v;
            return ok;
        }
    }

    internal class FloatParamSection : TextParamSection
    {
        protected override bool TryParse(string text, out object value)
        {
            bool ok = double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var v);
            value = v;
            return ok;
        }
    }

    internal class TimeParamSection : TextParamSection
    {
        protected override string Format(object value) => value is DateTime d ? d.TimeOfDay.ToString() : base.Format(value);

        protected override bool TryParse(string text, out object value)
        {
            bool ok = TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out var v);
            value = v;
            return ok;
        }
    }

    internal class DateTimeParamSection : TextParamSection
    {
        protected override bool TryParse(string text, out object value)
        {
            bool ok = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var v);
            value = v;
            return ok;
        }
    }

    internal class DateParamSection : BaseParamSection
    {
        DatePicker _picker;

        protected override FrameworkElement CreateInput()
        {
            _picker = new DatePicker();
            _picker.SelectedDateChanged += (s, e) => OnEdited();
            return _picker;
        }

        public override void CopyValueToSection()
        {
            _picker.SelectedDate = Parameter.Value == null ? (DateTime?)null : Convert.ToDateTime(Parameter.Value, CultureInfo.CurrentCulture);
        }

        protected override bool TryReadValue(out object value, out string error)
        {
            error = null;
            value = _picker.SelectedDate;
            return true;
        }
    }

    internal class BooleanParamSection : BaseParamSection
    {
        CheckBox _check;

        protected override FrameworkElement CreateInput()
        {
            _check = new CheckBox { IsThreeState = true };
            _check.Click += (s, e) => OnEdited();
            return _check;
        }

        public override void CopyValueToSection()
        {
            _check.IsChecked = Parameter.Value == null ? (bool?)null : Convert.ToBoolean(Parameter.Value, CultureInfo.CurrentCulture);
        }

        protected override bool TryReadValue(out object value, out string error)
        {
            error = null;
            value = _check.IsChecked;
            return true;
        }
    }

    /// <summary>
    /// One of the allowed values, chosen from a drop-down list.
    /// </summary>
    internal class ComboParamSection : BaseParamSection
    {
        ComboBox _combo;

        protected override FrameworkElement CreateInput()
        {
            _combo = new ComboBox { ItemsSource = Parameter.AllowedValues, DisplayMemberPath = "Label" };
            _combo.SelectionChanged += (s, e) => OnEdited();
            return _combo;
        }

        public override void CopyValueToSection()
        {
            _combo.SelectedItem = Parameter.AllowedValues.FirstOrDefault(v => Equals(v.Value, Parameter.Value));
        }

        protected override bool TryReadValue(out object value, out string error)
        {
            error = null;
            value = (_combo.SelectedItem as C1.Document.LabeledValue)?.Value;
            return true;
        }
    }

    /// <summary>
    /// Several of the allowed values, each with a check box.
    /// </summary>
    internal class CheckListParamSection : BaseParamSection
    {
        readonly List<CheckBox> _checks = new List<CheckBox>();

        protected override FrameworkElement CreateInput()
        {
            var panel = new StackPanel();
            foreach (var v in Parameter.AllowedValues)
            {
                var check = new CheckBox { Content = v.Label, Tag = v.Value };
                check.Click += (s, e) => OnEdited();
                _checks.Add(check);
                panel.Children.Add(check);
            }
            return new ScrollViewer { Content = panel, MaxHeight = 150, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public override void CopyValueToSection()
        {
            var values = (Parameter.Value as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            foreach (var check in _checks)
                check.IsChecked = values.Any(v => Equals(v, check.Tag));
        }

        protected override bool TryReadValue(out object value, out string error)
        {
            error = null;
            value = _checks.Where(c => c.IsChecked == true).Select(c => c.Tag).ToArray();
            return true;
        }
    }

    /// <summary>
    /// Several free values, one per line.
    /// </summary>
    internal class MultiValueParamSection : TextParamSection
    {
        protected override FrameworkElement CreateInput()
        {
            var box = (TextBox)base.CreateInput();
            box.AcceptsReturn = true;
            box.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            box.Height = Viewer.MultiValueFieldHeight;
            return box;
        }

        public override void CopyValueToSection()
        {
            TextBox.Text = Parameter.Value is IEnumerable values && !(Parameter.Value is string)
                ? string.Join(Environment.NewLine, values.Cast<object>().Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)))
                : Convert.ToString(Parameter.Value, CultureInfo.CurrentCulture);
        }

        protected override bool TryParse(string text, out object value)
        {
            value = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            return true;
        }
    }
}
