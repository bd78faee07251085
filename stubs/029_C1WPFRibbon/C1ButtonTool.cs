// Stand-in for C1.WPF.Ribbon's C1ButtonTool and C1ToggleButtonTool, written from the application's
// ribbon (MenuView: Label, Click) and from the tool menus (Command, CommandParameter, IsChecked,
// Checked, Unchecked): a tool that, when clicked (or run from its menu entry), raises Click and
// runs its command; the toggle tool also switches IsChecked. The constructor's licence check
// refuses, as every tool's of the ribbon.
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using C1.WPF.Core;

namespace C1.WPF.Ribbon
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1ButtonTool : C1Tool
    {
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent(nameof(Click), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(C1ButtonTool));

        public static readonly DependencyProperty CommandProperty =
            DependencyPropertyEx.Register<C1ButtonTool, ICommand>(nameof(Command), null);

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyPropertyEx.Register<C1ButtonTool, object>(nameof(CommandParameter), null);

        public C1ButtonTool()
        {
            SA3.LicenseHelper.Validate(typeof(C1ButtonTool), this);
        }

        /// <summary>
        /// Occurs when the tool is clicked.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Raises Click, then runs the command (with CommandParameter) if it can run.
        /// </summary>
        protected internal override void Execute(object parameter = null)
        {
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
            var command = Command;
            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (IsEnabled && CaptureMouse())
                e.Handled = true;
        }

        /// <summary>
        /// A press and release of the left button over the tool clicks it.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!IsMouseCaptured)
                return;
            ReleaseMouseCapture();
            var position = e.GetPosition(this);
            if (position.X >= 0 && position.Y >= 0 && position.X <= ActualWidth && position.Y <= ActualHeight)
            {
                e.Handled = true;
                Execute();
            }
        }
    }

    /// <summary>
    /// A button tool that stays pressed (checked) until it is clicked again.
    /// </summary>
    public class C1ToggleButtonTool : C1ButtonTool
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyPropertyEx.Register<C1ToggleButtonTool, bool?>(nameof(IsChecked), false,
                null, (c, o, n) => c.OnIsCheckedChanged(n));

        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Occurs when IsChecked becomes true.
        /// </summary>
        public event RoutedEventHandler Checked;

        /// <summary>
        /// Occurs when IsChecked becomes false.
        /// </summary>
        public event RoutedEventHandler Unchecked;

        private void OnIsCheckedChanged(bool? newValue)
        {
            if (newValue == true)
                Checked?.Invoke(this, new RoutedEventArgs());
            else if (newValue == false)
                Unchecked?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>
        /// Switches IsChecked, then clicks.
        /// </summary>
        protected internal override void Execute(object parameter = null)
        {
            IsChecked = IsChecked != true;
            base.Execute(parameter);
        }
    }
}
