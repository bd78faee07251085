#pragma warning disable 618

using C1.CodeGeneration;
using C1.WPF;
using C1.WPF.Core;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.WPF.Input
{
    /// <summary>
    /// Represents a custom-made editable content control that allows inline editing.
    /// </summary>
    [C1ControlAttribute(NeedsInitializeStatic = true, GenerateCommonApi = true)]
    [StyleTypedProperty(Property = "ValidationDecoratorStyle", StyleTargetType = typeof(C1ValidationDecorator))]
    [Obsolete]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public abstract partial class C1EditableContentControl : ContentControl, IDisposable
    {
        #region ** fields

        [C1DependencyProperty(OnChangedCallback = "OnIsInEditModeChanged")]
        private bool _isInEditMode;
        [C1DependencyProperty]
        private Control _editControl;
        [C1DependencyProperty]
        private ContentPresenter _contentControl;
        [C1DependencyProperty]
        private TypeConverter _contentConverter;
        [C1DependencyProperty]
        private Style _validationDecoratorStyle;
        /// <summary>
        /// Holds the value shown in the display part. It is kept apart from base Content so that
        /// Content can serve the editor when SeparateActualContent is true.
        /// </summary>
        private object _actualContent;
        /// <summary>
        /// When false, every ActualContent change is also copied into base Content. When true, the
        /// two values can differ.
        /// </summary>
        internal bool SeparateActualContent;
        #endregion

        #region ** dependency properties

        /// <summary>
        /// Identifies the <see cref="IsEditable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, bool>("IsEditable", true, null, (c, o, n) =>
                {
                    // Turning IsEditable off while editing ends edit mode. See
                    // OnIsEditableChanged.
                    c.OnIsEditableChanged();
                }
            );

        /// <summary>
        /// Identifies the <see cref="IsInEditMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, bool>("IsInEditMode", false, null, (c, o, n) =>
                {
                    c.OnIsInEditModeChanged();
                });

        /// <summary>
        /// Identifies the <see cref="EditControl"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditControlProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, Control>("EditControl", null, null, (c, o, n) =>
                {
                    c.OnEditControlChanged();
                });

        /// <summary>
        /// Identifies the <see cref="ContentControl"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentControlProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, ContentPresenter>("ContentControl", null, null, (c, o, n) =>
                {
                    c.OnContentControlChanged();
                });

        /// <summary>
        /// Identifies the <see cref="ContentConverter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentConverterProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, TypeConverter>("ContentConverter", null, default(Action<C1EditableContentControl, TypeConverter, TypeConverter>), (c, o, n) =>
            {
            });


        /// <summary>
        /// Identifies the <see cref="ValidationDecoratorStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationDecoratorStyleProperty =
            DependencyPropertyEx.Register<C1EditableContentControl, Style>("ValidationDecoratorStyle", null, default(Action<C1EditableContentControl, Style, Style>), (c, o, n) =>
            {
            });


        #endregion

        /// <summary>
        /// contains actual content, while the <see cref="ContentControl.Content"/> 
        /// is used to support editors
        /// </summary>
        internal abstract void OnActualContentChanged(object old, object new_);

        #region Events

        /// <summary>
        /// Occurs when user enters the edit mode.
        /// </summary>
        public event EventHandler EditStarted;

        /// <summary>
        /// Occurs when the edited content is accepted.
        /// </summary>
        public event EventHandler EditCompleted;

        /// <summary>
        /// Occurs when the editing is cancelled.
        /// </summary>
        public event EventHandler EditCanceled;


        /// <summary>Raises the <see cref="EditStarted" /> event.</summary>
        protected virtual void OnEditStarted()
        {
            // Handlers receive an empty EventArgs, so they must read any state from the sender.
            if (EditStarted != null)
            {
                EditStarted(this, new EventArgs());
            }
        }

        /// <summary>Raises the <see cref="EditCompleted" /> event.</summary>
        protected virtual void OnEditCompleted()
        {
            if (EditCompleted != null)
            {
                EditCompleted(this, new EventArgs());
            }
        }

        /// <summary>Raises the <see cref="EditCanceled" /> event.</summary>
        protected virtual void OnEditCanceled()
        {
            if (EditCanceled != null)
            {
                EditCanceled(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating that content has been changed.
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                // The base control never reports changes. Unless a subclass overrides this,
                // leaving edit mode always raises EditCanceled, never EditCompleted.
                return false;
            }
            set
            {
            }
        }

        #region Content control overrides

        /// <summary>
        /// actual content is now accessible through separated internal property
        /// </summary>
        internal object ActualContent
        {
            get
            {
                return _actualContent;
            }
            set
            {
                // Reference comparison. It ends the round trip: writing base.Content calls
                // OnContentChanged, which sees the same reference and does not set ActualContent
                // again.
                if (value != _actualContent)
                {
                    var old = _actualContent;
                    _actualContent = value;
                    // Subclasses are notified before base Content is updated, so inside the
                    // callback Content still holds the old value.
                    OnActualContentChanged(old, _actualContent);
                    if (!SeparateActualContent)
                    {
                        base.Content = _actualContent;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the value of <see cref="P:System.Windows.Controls.ContentControl.Content" /> changes.
        /// </summary>
        /// <param name="oldContent">The old value of the <see cref="P:System.Windows.Controls.ContentControl.Content" /> property.</param>
        /// <param name="newContent">The new value of the <see cref="P:System.Windows.Controls.ContentControl.Content" /> property.</param>
        protected sealed override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // Sealed so that, unless SeparateActualContent is set, every Content assignment,
            // including one from XAML or a binding, also flows into ActualContent.
            if (!SeparateActualContent && ActualContent != newContent)
            {
                ActualContent = newContent;
            }
        }


        #endregion

        #region dependency properties event handler

        /// <summary>
        /// Called when the value for <see cref="IsInEditModeProperty" /> changes.
        /// </summary>
        protected virtual void OnIsInEditModeChanged()
        {
            // On leaving edit mode, IsDirty decides the outcome: dirty raises EditCompleted,
            // otherwise EditCanceled.
            if (!IsInEditMode)
            {
                if (IsDirty)
                {
                    OnEditCompleted();
                }
                else
                {
                    OnEditCanceled();
                }
            }
            else
            {
                OnEditStarted();
            }
            // Reset only after the event is raised, so EditCompleted handlers can still read
            // IsDirty. It is also reset on entering edit mode.
            IsDirty = false;
            UpdateVisualState();
        }

        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateVisualState();
        }

        /// <summary>
        /// Called before the <see cref="UIElement.IsKeyboardFocusWithinChanged" /> event occurs.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            // Edit mode follows keyboard focus within the control, editor included. Focus leaving
            // the control therefore ends editing and raises EditCompleted or EditCanceled.
            if (IsEditable)
            {
                IsInEditMode = IsKeyboardFocusWithin;
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.GotFocus" /> event
        /// occurs.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Forwards focus to the editor, so typing goes there after the control is focused.
            if (EditControl != null)
            {
                EditControl.Focus();
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.KeyDown" /> event occurs.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Tab is moved on from here because the editor is not a tab stop. The key stays
            // unhandled when MoveFocus finds no target or tab navigation is None.
            if (!e.Handled && e.Key == Key.Tab && KeyboardNavigation.GetTabNavigation(this) != KeyboardNavigationMode.None)
            {
                if (KeyboardEx.IsShiftPressed(e))
                {
                    e.Handled = this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
                else
                {
                    e.Handled = this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        /// <summary>
        /// Occurs when the <see cref="Mouse.MouseDown"/> event occurs.
        /// </summary>
        /// <param name="sender">
        /// Source of the event.
        /// </param>
        /// <param name="e">
        /// Event args.
        /// </param>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled only on the click that starts editing, so later clicks reach the editor
            // normally.
            if (!IsInEditMode && IsEditable)
            {
                IsInEditMode = true;
                EditControl.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="Keyboard.KeyDown"/> event occurs.
        /// </summary>
        /// <param name="sender">
        /// Source of the event.
        /// </param>
        /// <param name="e">
        /// Event args.
        /// </param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // This instance handler runs after the class override OnKeyDown and does not receive
            // handled events. A Tab that already moved focus does not enter edit mode here.
            if (!IsInEditMode && IsEditable && ShouldEnterEditModeOnKeyDown(e.Key))
            {
                IsInEditMode = true;
            }
        }

        /// <summary>
        /// Determines whether the key code can enter edit mode.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if this instance can enter edit mode by key; otherwise, <c>false</c>.</returns>
        protected virtual bool ShouldEnterEditModeOnKeyDown(Key key)
        {
            // Any key enters edit mode by default. Subclasses can filter keys here.
            return true;
        }

        /// <summary>
        /// Updates the visual state.
        /// </summary>
        protected internal void UpdateVisualState()
        {
            // Does nothing until both template parts are assigned. Calls before the template is
            // applied, such as the one from the constructor, are no-ops.
            if (EditControl == null || ContentControl == null)
            {
                return;
            }

            if (IsInEditMode)
            {
                // The editor stays in layout and is hidden by opacity and hit testing rather than
                // Visibility. It therefore keeps its size and can still take focus.
                EditControl.Opacity = 1;
                EditControl.IsHitTestVisible = true;
                // Hidden keeps the display part's layout space, so switching modes does not resize
                // the control.
                ContentControl.Visibility = Visibility.Hidden;
                ContentControl.Content = null;
            }
            else
            {
                EditControl.Opacity = 0;
                EditControl.IsHitTestVisible = false;
                ContentControl.Visibility = Visibility.Visible;
                // The display part always shows ActualContent, not base Content.
                ContentControl.Content = ActualContent;
            }
            if (IsEditable)
            {
                // The cursor is refreshed only when this method runs, not directly on an
                // IsEditable change.
                Cursor = Cursors.IBeam;
            }
            else
            {
                Cursor = Cursors.Arrow;
            }
        }

        #endregion
    }
}
