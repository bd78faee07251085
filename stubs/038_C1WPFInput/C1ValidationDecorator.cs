// Stand-in for C1.WPF.Input's C1ValidationDecorator: the part of an input control's template that
// shows its validation errors around the content (C1NumericBox takes and disposes it; the editable
// content control styles it; the property grid's cells lay it over an editor with errors). No
// template for it can be had here: it draws a red frame while it holds errors and lists their
// messages in its tool tip.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    public enum ValidationState
    {
        Valid,
        Invalid,
    }

    public class C1ValidationDecorator : ContentControl, IDisposable
    {
        public static readonly DependencyProperty ValidationStateProperty = DependencyPropertyEx.Register<C1ValidationDecorator, ValidationState>(
            nameof(ValidationState), ValidationState.Valid, null, (c, o, n) => c.InvalidateVisual());

        public static readonly DependencyProperty TargetProperty = DependencyPropertyEx.Register<C1ValidationDecorator, FrameworkElement>(
            nameof(Target), null);

        public static readonly DependencyProperty ErrorsProperty = DependencyPropertyEx.Register<C1ValidationDecorator, IReadOnlyList<ValidationResult>>(
            nameof(Errors), null, null, (c, o, n) => c.OnErrorsChanged(n));

        public ValidationState ValidationState
        {
            get { return (ValidationState)GetValue(ValidationStateProperty); }
            set { SetValue(ValidationStateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the element whose errors are shown.
        /// </summary>
        public FrameworkElement Target
        {
            get { return (FrameworkElement)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the errors shown; any error makes the state Invalid.
        /// </summary>
        public IReadOnlyList<ValidationResult> Errors
        {
            get { return (IReadOnlyList<ValidationResult>)GetValue(ErrorsProperty); }
            set { SetValue(ErrorsProperty, value); }
        }

        private void OnErrorsChanged(IReadOnlyList<ValidationResult> errors)
        {
            bool hasErrors = errors != null && errors.Count > 0;
            ValidationState = hasErrors ? ValidationState.Invalid : ValidationState.Valid;
            ToolTip = hasErrors ? string.Join(Environment.NewLine, errors.Select(e => e.ErrorMessage)) : null;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (ValidationState == ValidationState.Invalid)
            {
                drawingContext.DrawRectangle(null, new Pen(Brushes.Red, 1), new Rect(new Point(0.5, 0.5), new Size(Math.Max(0, ActualWidth - 1), Math.Max(0, ActualHeight - 1))));
            }
        }

        public void Dispose()
        {
            Content = null;
        }
    }
}
