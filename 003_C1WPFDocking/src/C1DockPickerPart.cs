/*
 * Represents a single drop target of the docking picker. DropPosition places it on a side or in
 * the middle (Over), and IsOuter flags it as an outer or inner target. Whenever DropPosition,
 * IsOuter or PickerState changes, UpdateVisibility recomputes Visibility by matching that position
 * and kind against the PickerState flags. Changes to IsDragOver drive the Normal and DragOver
 * visual states with transitions, while OnApplyTemplate sets both the position state and the
 * common state without transitions. Disposal follows the same once-only pattern as C1DockPicker.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using C1.WPF.Docking.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a docking place logical control.
    /// </summary>
    [C1VisualState(Name = "DropPositionLeft", GroupName = "DropPosition", Condition = "DropPosition == DropPosition.Left")]
    [C1VisualState(Name = "DropPositionTop", GroupName = "DropPosition", Condition = "DropPosition == DropPosition.Top")]
    [C1VisualState(Name = "DropPositionRight", GroupName = "DropPosition", Condition = "DropPosition == DropPosition.Right")]
    [C1VisualState(Name = "DropPositionBottom", GroupName = "DropPosition", Condition = "DropPosition == DropPosition.Bottom")]
    [C1VisualState(Name = "DropPositionOver", GroupName = "DropPosition", Condition = "DropPosition == DropPosition.Over")]
    [C1VisualState(Name = "Normal", GroupName = "Common", Condition = "IsDragOver == false")]
    [C1VisualState(Name = "DragOver", GroupName = "Common", Condition = "IsDragOver == true")]
    [TemplateVisualState(Name = "DropPositionLeft", GroupName = "DropPositionStates")]
    [TemplateVisualState(Name = "DropPositionTop", GroupName = "DropPositionStates")]
    [TemplateVisualState(Name = "DropPositionRight", GroupName = "DropPositionStates")]
    [TemplateVisualState(Name = "DropPositionBottom", GroupName = "DropPositionStates")]
    [TemplateVisualState(Name = "DropPositionOver", GroupName = "DropPositionStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "DragOver", GroupName = "CommonStates")]
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1DockPickerPart : Control, IDisposable
    {
        #region Ctor

        static C1DockPickerPart()
        {
            // Lets the default style keyed on C1DockPickerPart apply to this control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockPickerPart), new FrameworkPropertyMetadata(typeof(C1DockPickerPart)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockPickerPart"/> class.
        /// </summary>
        public C1DockPickerPart()
        {
            // Runs license validation for this type on every construction.
            LicenseHelper.Validate(typeof(C1DockPickerPart), this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="C1DockPickerPart"/> class.
        /// </summary>
        ~C1DockPickerPart()
        {
            // The finalizer passes false, so only IsDisposed is set and IsUIInitialized is left as
            // it is.
            this.Dispose(false);
        }
        #endregion

        #region DropPosition

        /// <summary>
        /// Identifies the <see cref="DropPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropPositionProperty =
            DependencyPropertyEx.Register<C1DockPickerPart, DropPosition>("DropPosition", DropPosition.Left,
                onChanging : null, onChanged: new Action<C1DockPickerPart, DropPosition, DropPosition>((c, o, n) =>
                {
                    // A new position can change which flag governs this part, so visibility is
                    // recomputed. The DropPosition visual state is not changed here; it is applied
                    // only in OnApplyTemplate.
                    c.OnDropPositionChanged();
                }), coerce : null, validate : false);

        /// <summary>
        /// Gets or sets a value indicating the place of a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        [C1DependencyProperty()]
        private DropPosition _dropPosition;
        /// <summary>
        /// Gets or sets a value indicating the place of a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        public DropPosition DropPosition
        {
            get
            {
                return (DropPosition)base.GetValue(DropPositionProperty);
            }
            set
            {
                base.SetValue(DropPositionProperty, value);
            }
        }

        private void OnDropPositionChanged()
        {
            this.UpdateVisibility();
        }
        #endregion

        #region IsDragOver

        /// <summary>
        /// Identifies the <see cref="IsDragOver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDragOverProperty =
            DependencyPropertyEx.Register<C1DockPickerPart, Boolean>("IsDragOver", false,
                onChanging: null, onChanged: new Action<C1DockPickerPart, Boolean, Boolean>((c, o, n) =>
                {
                    // Switches between Normal and DragOver with transitions whenever the flag
                    // changes. For example, going from false to true animates into DragOver.
                    c.ChangeVisualStateCommon(true);
                }), coerce: null, validate: false);

        /// <summary>
        /// Gets or sets a value indicating whether an item is dragged over a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        [C1DependencyProperty()]
        private Boolean _isDragOver;
        /// <summary>
        /// Gets or sets a value indicating whether an item is dragged over a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        public Boolean IsDragOver
        {
            get
            {
                return (Boolean)base.GetValue(IsDragOverProperty);
            }
            set
            {
                base.SetValue(IsDragOverProperty, value);
            }
        }

        #endregion

        #region IsOuter

        /// <summary>
        /// Identifies the <see cref="IsOuter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOuterProperty =
            DependencyPropertyEx.Register<C1DockPickerPart, Boolean>("IsOuter", false,
                onChanging: null, onChanged: new Action<C1DockPickerPart, Boolean, Boolean>((c, o, n) =>
                {
                    // Outer and inner parts read different flags, so visibility is recomputed when
                    // this value changes.
                    c.OnIsOuterChanged();
                }), coerce: null, validate: false);

        /// <summary>
        /// Gets or sets a value indicating whether a <see cref="C1DockPickerPart"/> control is an outer part.
        /// </summary>
        [C1DependencyProperty()]
        private Boolean _isOuter;
        /// <summary>
        /// Gets or sets a value indicating whether a <see cref="C1DockPickerPart"/> control is an outer part.
        /// </summary>
        public Boolean IsOuter
        {
            get
            {
                return (Boolean)base.GetValue(IsOuterProperty);
            }
            set
            {
                base.SetValue(IsOuterProperty, value);
            }
        }

        private void OnIsOuterChanged()
        {
            this.UpdateVisibility();
        }
        #endregion

        #region PickerState

        /// <summary>
        /// Identifies the <see cref="PickerState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PickerStateProperty =
            DependencyPropertyEx.Register<C1DockPickerPart, PickerLoadingEventArgs>("PickerState", (PickerLoadingEventArgs)null,
                onChanging: null, onChanged: new Action<C1DockPickerPart, PickerLoadingEventArgs, PickerLoadingEventArgs>((c, o, n) =>
                {
                    // Visibility is recomputed when a different PickerState object is assigned.
                    // Changing a flag on the object that is already assigned does not raise this
                    // callback by itself.
                    c.OnPickerStateChanged();
                }),
                coerce: null, validate: false);

        /// <summary>
        /// Gets or sets a value indicating the state flags of a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        [C1DependencyProperty()]
        private PickerLoadingEventArgs _pickerState;
        /// <summary>
        /// Gets or sets a value indicating the state flags of a <see cref="C1DockPickerPart"/> control.
        /// </summary>
        public PickerLoadingEventArgs PickerState
        {
            get
            {
                return (PickerLoadingEventArgs)base.GetValue(PickerStateProperty);
            }
            set
            {
                base.SetValue(PickerStateProperty, value);
            }
        }

        private void OnPickerStateChanged()
        {
            this.UpdateVisibility();
        }

        #endregion

        
        // Computes Visibility from DropPosition, IsOuter and PickerState. The part is first
        // hidden, then made visible only when the flag for its side and kind is true. Hidden is
        // used rather than Collapsed, so a hidden part keeps its layout space.
        private void UpdateVisibility()
        {
            // With no PickerState, the current Visibility is left unchanged, so a part keeps
            // whatever value it had before the state was cleared.
            if (this.PickerState == null)
            {
                return;
            }

            // Hiding first means every case below that does not match ends Hidden without needing
            // its own else branch.
            this.Visibility = Visibility.Hidden;

            switch (this.DropPosition)
            {
                case DropPosition.Left:
                    {
                        // Because && binds tighter than ||, each side of the || covers one kind of
                        // part. For example, an outer left part with ShowLeftOuterPart true is
                        // shown regardless of ShowLeftInnerPart, while an inner left part with
                        // ShowLeftInnerPart false stays Hidden.
                        if (this.IsOuter && this.PickerState.ShowLeftOuterPart
                            || !this.IsOuter && this.PickerState.ShowLeftInnerPart)
                        {
                            this.Visibility = Visibility.Visible;
                        }

                        break;
                    }
                case DropPosition.Top:
                    {
                        // Top, right and bottom follow the same rule as left, each with its own
                        // pair of outer and inner flags.
                        if (this.IsOuter && this.PickerState.ShowTopOuterPart
                            || !this.IsOuter && this.PickerState.ShowTopInnerPart)
                        {
                            this.Visibility = Visibility.Visible;
                        }

                        break;
                    }
                case DropPosition.Right:
                    {
                        if (this.IsOuter && this.PickerState.ShowRightOuterPart
                            || !this.IsOuter && this.PickerState.ShowRightInnerPart)
                        {
                            this.Visibility = Visibility.Visible;
                        }

                        break;
                    }
                case DropPosition.Bottom:
                    {
                        if (this.IsOuter && this.PickerState.ShowBottomOuterPart
                            || !this.IsOuter && this.PickerState.ShowBottomInnerPart)
                        {
                            this.Visibility = Visibility.Visible;
                        }

                        break;
                    }
                case DropPosition.Over:
                    {
                        // Over has only an inner flag, so an outer part at Over stays Hidden
                        // whatever PickerState holds.
                        if (!this.IsOuter && this.PickerState.ShowOverInnerPart)
                        {
                            this.Visibility = Visibility.Visible;
                        }

                        break;
                    }
            }
        }

        #region Состояния
        #region Методы

        /// <summary>
        /// Смена состояния внутри категории DropPosition.
        /// </summary>
        protected void ChangeVisualStateDropPosition(Boolean useTransitions)
        {
            // Maps each DropPosition to the state named DropPosition plus the side, for example
            // Top to DropPositionTop. These are the states declared by the TemplateVisualState
            // attributes on this class.
            switch (this.DropPosition)
            {
                case DropPosition.Left:
                    VisualStateManagerEx.GoToState(this, "DropPositionLeft", useTransitions);
                    break;

                case DropPosition.Top:
                    VisualStateManagerEx.GoToState(this, "DropPositionTop", useTransitions);
                    break;

                case DropPosition.Right:
                    VisualStateManagerEx.GoToState(this, "DropPositionRight", useTransitions);
                    break;

                case DropPosition.Bottom:
                    VisualStateManagerEx.GoToState(this, "DropPositionBottom", useTransitions);
                    break;

                case DropPosition.Over:
                    VisualStateManagerEx.GoToState(this, "DropPositionOver", useTransitions);
                    break;
            }
        }
        /// <summary>
        /// Смена состояния внутри категории Common.
        /// </summary>
        protected void ChangeVisualStateCommon(Boolean useTransitions)
        {
            // IsDragOver false requests Normal and true requests DragOver, so each call asks for
            // exactly one state of the Common group.
            if (!this.IsDragOver)
            {
                VisualStateManagerEx.GoToState(this, "Normal", useTransitions);
                return;
            }

            if (this.IsDragOver)
            {
                VisualStateManagerEx.GoToState(this, "DragOver", useTransitions);
                return;
            }
        }
        #endregion
        #endregion

        #region IDisposable Members

        // Set when the template is applied and cleared by an explicit Dispose.
        private Boolean IsUIInitialized { get; set; }

        public bool IsDisposed { get; private set; }

        // Runs Dispose(true) and removes this object from finalization, so the finalizer's
        // Dispose(false) never follows it.
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Only the first call does anything; IsDisposed then stays true.
        protected virtual void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing && this.IsUIInitialized)
                {
                    this.IsUIInitialized = false;
                }

                this.IsDisposed = true;
            }
        }

        public override void OnApplyTemplate()
        {

#pragma warning disable CS0219 // Variable is assigned but its value is never used
            Boolean isRead = this.IsUIInitialized;
#pragma warning restore CS0219 // Variable is assigned but its value is never used

            base.OnApplyTemplate();
            this.IsUIInitialized = true;

            // Both states are set without transitions, so a freshly templated part shows its
            // current position and drag state at once instead of animating from the template's
            // defaults.
            this.ChangeVisualStateDropPosition(false);
            this.ChangeVisualStateCommon(false);
        }

        #endregion
    }
}
