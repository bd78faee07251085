/*
 * Shows a property grid cell that can lay a validation decorator over its content. Setting Errors
 * calls OnErrorsChanged, which adds the decorator as an extra visual child when the list becomes
 * non-empty and removes it when the list becomes null or empty. _showingErrors records which of
 * these states is current. VisualChildrenCount and GetVisualChild expose the extra child after the
 * base children, and ArrangeOverride places it over the padded content area after the base
 * arrangement.
 */
using C1.WPF.Core;
using C1.WPF.Grid;
using C1.WPF.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents a cell in a group row of the <see cref="C1PropertyGrid"/> control.
    /// </summary>
    [C1.CodeGeneration.C1Control]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class PropertyGridCellView : GridControlCellView
    {
        /// <summary>
        /// True while the decorator is attached as a visual child. It must stay in step with the
        /// AddVisualChild and RemoveVisualChild calls, because the child count and the index lookup
        /// both read it.
        /// </summary>
        bool _showingErrors;
        /// <summary>
        /// One decorator per cell, reused each time errors appear or disappear rather than created
        /// again.
        /// </summary>
        C1ValidationDecorator _validationDecorator = new C1ValidationDecorator()
        {
            ValidationState = ValidationState.Valid
        };

        /// <summary>
        /// Identifies the <see cref="Errors"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorsProperty =
            DependencyPropertyEx.Register<PropertyGridCellView, IReadOnlyList<ValidationResult>>("Errors", null, null, (obj, oldValue, newValue) =>
            {
                // Every change of Errors, including replacing one list with another, goes through
                // OnErrorsChanged.
                obj.OnErrorsChanged();
            });

        static PropertyGridCellView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridCellView), new FrameworkPropertyMetadata(typeof(PropertyGridCellView)));
        }

        /// <summary>
        /// Gets or sets the validation errors shown by this cell.
        /// </summary>
        public IReadOnlyList<ValidationResult> Errors
        {
            get { return (IReadOnlyList<ValidationResult>)GetValue(ErrorsProperty); }
            set { SetValue(ErrorsProperty, value); }
        }

        /// <summary>
        /// Gets the <see cref="PropertyGroup"/> object corresponding to this cell.
        /// </summary>
        public PropertyGroup Group { get; internal set; }

        internal IPropertyGridEditor Editor { get; set; }

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridCellView"/> class.
        /// </summary>
        public PropertyGridCellView()
        {
            SA3.LicenseHelper.Validate(typeof(PropertyGridCellView), this);
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount
        {
            get
            {
                return base.VisualChildrenCount + (_showingErrors ? 1 : 0);
            }
        }
        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            // Indexes at or past the base count map to the decorator. With one base child and
            // errors shown, the count is 2 and index 1 returns the decorator.
            if (_showingErrors && index >= base.VisualChildrenCount)
            {
                return _validationDecorator;
            }
            return base.GetVisualChild(index);
        }
        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            var s = base.ArrangeOverride(finalSize);
            // Width and height are clamped at zero, so a 10-wide cell with 8 padding on each side
            // arranges the decorator 0 wide rather than -6.
            _validationDecorator.Arrange(new Rect(Padding.Left, Padding.Top, System.Math.Max(0, finalSize.Width - (Padding.Left + Padding.Right)), System.Math.Max(0, finalSize.Height - (Padding.Top + Padding.Bottom))));
            return s;
        }

        private void OnErrorsChanged()
        {
            // A null list counts as no errors, because a null Count compares as false.
            bool hasErrors = Errors?.Count > 0;
            if (hasErrors != _showingErrors)
            {
                if (hasErrors)
                {
                    // Target and Errors are set when errors first appear; later non-empty lists
                    // are passed on below.
                    _validationDecorator.Target = Content;
                    _validationDecorator.Errors = Errors;
                    AddVisualChild(_validationDecorator);
                }
                else
                {
                    // Target and Errors are cleared so the detached decorator keeps no reference
                    // to the old content or results.
                    RemoveVisualChild(_validationDecorator);
                    _validationDecorator.Target = null;
                    _validationDecorator.Errors = null;
                }
                _showingErrors = hasErrors;
                // Arrange is invalidated so the newly added or removed decorator gets laid out.
                InvalidateArrange();
            }
            else if (hasErrors)
            {
                // Content is reassigned as well, so the decorator follows the current content if
                // it changed while errors stayed visible.
                _validationDecorator.Target = Content;
                _validationDecorator.Errors = Errors;
            }
        }

        #region override
        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
