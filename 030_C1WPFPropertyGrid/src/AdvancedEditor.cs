/*
 * Shows a property value as text with an open button, and on click or F4 opens a modal dialog
 * whose content is the Editor object. The dialog is built lazily by CreateWindow, takes resources
 * from the nearest property grid or window, and is thrown away in OnWindowClosed, so every opening
 * gets a fresh Window. Text stays in sync both ways with the template's text box, which
 * InitializeUI wires up once OnApplyTemplate has found the template parts. Change callbacks for
 * Editor and WindowStyle reach only a dialog that already exists, so CreateWindow applies both
 * itself when it builds one.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.PropertyGrid.Resources;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents an advanced property editors that can be opened in dialog.
    /// </summary>
    [C1.CodeGeneration.C1ControlAttribute(GenerateCommonApi = true)]
    [C1TemplatePart(Name = "Text", Type = typeof(C1TextBox))]
    [C1TemplatePart(Name = "OpenButton", Type = typeof(Button))]
    [StyleTypedProperty(Property = "WindowStyle", StyleTargetType = typeof(Window))]
    [StyleTypedProperty(Property = "OpenButtonStyle", StyleTargetType = typeof(Button))]
    [TemplatePart(Name = "Text", Type = typeof(C1TextBox))]
    [TemplatePart(Name = "OpenButton", Type = typeof(Button))]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class AdvancedEditor : C1.WPF.Core.C1View
    {
        #region Fields

        /// <summary>
        /// The public accessors store values through GetValue/SetValue on the registered properties
        /// below. These attributed fields only declare which properties exist, and their
        /// initializers match the registered defaults (false for IsReadOnly, true for
        /// ShowOpenButton).
        /// </summary>
        [C1DependencyProperty]
        private string _label;
        [C1DependencyProperty]
        private TextAlignment _textAlignment;
        [C1DependencyProperty]
        private object _editor;
        [C1DependencyProperty]
        private string _placeholder;
        [C1DependencyProperty]
        private Style _windowStyle;
        [C1DependencyProperty]
        private Style _openButtonStyle;
        [C1DependencyProperty]
        private C1IconTemplate _openIconTemplate;
        [C1DependencyProperty]
        private Style _openIconStyle;
        [C1DependencyProperty]
        private Brush _mouseOverBorderBrush;
        [C1DependencyProperty]
        private Brush _mouseOverBrush;
        [C1DependencyProperty]
        private Brush _pressedBrush;
        [C1DependencyProperty]
        private Brush _focusBrush;
        [C1DependencyProperty]
        private bool _isReadOnly = false;
        [C1DependencyProperty]
        private string _text;

        /// <summary>
        /// Null while no dialog exists; set by CreateWindow and reset to null by OnWindowClosed,
        /// and the change callbacks test it before touching the dialog.
        /// </summary>
        private Window _elementWindow;
        /// <summary>
        /// Set from the "Text" and "OpenButton" template parts in OnApplyTemplate, so both stay
        /// null until a template has been applied; OnTextChanged and OnWindowStyleChanged check
        /// IsUIInitialized before using them.
        /// </summary>
        private C1TextBox _elementText;
        private Button _elementOpenButton;

        #endregion

        #region DP

        /// <summary>
        /// Identifies Label dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyPropertyEx.Register<AdvancedEditor, string>(nameof(Label), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies TextAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyPropertyEx.Register<AdvancedEditor, TextAlignment>(nameof(TextAlignment), TextAlignment.Left,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies Editor dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorProperty =
            DependencyPropertyEx.Register<AdvancedEditor, object>(nameof(Editor), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                         // Puts the new Editor into an open dialog at once;
                                                                         // with no dialog the value waits until CreateWindow
                                                                         // calls OnEditorChanged.
                                                                         c.OnEditorChanged();
                                                                     });

        /// <summary>
        /// Identifies Placeholder dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyPropertyEx.Register<AdvancedEditor, string>(nameof(Placeholder), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies WindowStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty WindowStyleProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Style>(nameof(WindowStyle), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                         // Restyles an open dialog only after the template is
                                                                         // applied; a style set earlier is applied when
                                                                         // CreateWindow calls OnWindowStyleChanged.
                                                                         c.OnWindowStyleChanged();
                                                                     });

        /// <summary>
        /// Identifies OpenButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty OpenButtonStyleProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Style>(nameof(OpenButtonStyle), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                         // The button's Style is bound to OpenButtonStyle in
                                                                         // InitializeUI, so a new style reaches the button
                                                                         // through that binding rather than through this
                                                                         // call.
                                                                         c.OnOpenButtonStyleChanged();
                                                                     });

        /// <summary>
        /// Identifies OpenIconTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty OpenIconTemplateProperty =
            DependencyPropertyEx.Register<AdvancedEditor, C1IconTemplate>(nameof(OpenIconTemplate), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies OpenIconStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty OpenIconStyleProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Style>(nameof(OpenIconStyle), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies MouseOverBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBorderBrushProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Brush>(nameof(MouseOverBorderBrush), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies MouseOverBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Brush>(nameof(MouseOverBrush), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies PressedBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Brush>(nameof(PressedBrush), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies FocusBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusBrushProperty =
            DependencyPropertyEx.Register<AdvancedEditor, Brush>(nameof(FocusBrush), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies IsReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyPropertyEx.Register<AdvancedEditor, bool>(nameof(IsReadOnly), false,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies ShowOpenButton dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowOpenButtonProperty =
            DependencyPropertyEx.Register<AdvancedEditor, bool>(nameof(ShowOpenButton), true,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                     });

        /// <summary>
        /// Identifies Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyPropertyEx.Register<AdvancedEditor, string>(nameof(Text), null,
                                                                     (c, o, n) =>
                                                                     {
                                                                     },
                                                                     (c, o, n) =>
                                                                     {
                                                                         // Copies Text into the text box, whose TextChanged
                                                                         // handler writes the same string back to Text; since
                                                                         // the value is unchanged, no further property change
                                                                         // is raised and the round trip stops.
                                                                         c.OnTextChanged();
                                                                     });

        #endregion

        #region Events

        /// <summary>
        /// Notifies that <see cref="Text"/> property changed. 
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// Notifies when dialog window is about to open. 
        /// </summary>
        public event EventHandler WindowOpened;

        /// <summary>
        /// Notifies when dialog window is closed. 
        /// </summary>
        public event EventHandler WindowClosed;

        #endregion

        #region internal props

        internal PropertyGroup PropertyGroup { get; set; }

        internal Action<AdvancedEditor, object> ValueChanged { get; set; }

        internal bool SettingText { get; set; }

        #endregion

        #region private

        /// <summary>
        /// Builds the dialog only when none exists. The owner is the nearest ancestor Window and
        /// parent is the nearest ancestor C1PropertyGrid, and either may be null.
        /// </summary>
        private void CreateWindow(Window owner, C1PropertyGrid parent)
        {
            if (_elementWindow == null)
            {
                _elementWindow = new Window();
                // Passes the window as parentWindow and the property grid as owner, so the grid's
                // resources are preferred over the window's.
                PropagatePropsToDialog(_elementWindow, owner, parent);

                _elementWindow.Owner = owner;
                // Label is read only here, so changing Label while the dialog is open does not
                // change its title.
                _elementWindow.Title = Label;

                // Both change callbacks only update an existing dialog, so they are called after
                // the window exists to apply the current WindowStyle and Editor. The style is
                // still skipped if no template has been applied yet.
                OnWindowStyleChanged();
                OnEditorChanged();

                _elementWindow.ResizeMode = ResizeMode.NoResize;
                _elementWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _elementWindow.Foreground = Foreground;
                // Unhooked again in OnWindowClosed, so a discarded window keeps no handler
                // pointing back at this control.
                _elementWindow.Closed += OnWindowClosed;

                // The dialog grows to fit the editor content but is capped at 800 by 600, so a
                // larger editor is clipped to that size.
                _elementWindow.SizeToContent = SizeToContent.WidthAndHeight;
                _elementWindow.MaxWidth = 800;
                _elementWindow.MaxHeight = 600;

                // Lets subclasses adjust the fully set-up window before it is shown.
                OnWindowCreated(_elementWindow);
            }
        }

        /// <summary>
        /// Picks the element whose resources the dialog should get: owner (the property grid) if
        /// present, otherwise parentWindow, and nothing happens if both are null. For example, if
        /// the grid has no merged dictionaries and no keys, the window's resources are used
        /// instead, but the call is still made on the grid.
        /// </summary>
        private void PropagatePropsToDialog(Window wnd, FrameworkElement parentWindow, FrameworkElement owner)
        {
            if (owner == null)
            {
                owner = parentWindow;
            }
            if (owner == null)
            {
                return;
            }
            var ownerResources = owner.Resources;
            if (ownerResources == null || (ownerResources.MergedDictionaries.Count == 0 && ownerResources.Keys.Count == 0))
            {
                // When parentWindow is null, the null-coalescing keeps the owner's own, possibly
                // empty, resources.
                ownerResources = parentWindow?.Resources ?? ownerResources;
            }

            owner.PropagatePropertiesToDialog(wnd, ownerResources);
        }

        /// <summary>
        /// Empty hook called once per new dialog, after its style, content, size and Closed handler
        /// are set.
        /// </summary>
        protected virtual void OnWindowCreated(Window win)
        {
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            if (_elementWindow != null)
            {
                // Raised before the content is cleared, so handlers can still read the dialog's
                // Editor content.
                WindowClosed?.Invoke(this, e);
                _elementWindow.Closed -= OnWindowClosed;
                // Detaches the Editor element from the closed window. A WPF element can have only
                // one parent, and clearing it lets the same Editor become the content of the next
                // dialog.
                _elementWindow.Content = null;
                // A closed WPF Window cannot be shown again, so dropping it makes the next
                // OpenWindow build a new one.
                _elementWindow = null;
            }
        }

        protected virtual void OnOpenButtonClick(object sender, RoutedEventArgs e)
        {
            OpenWindow();
        }

        private void OpenWindow()
        {
            // Both lookups search the ancestors returned by ViewEx.GetParents and take the first
            // match. If no property grid or window is found, null is passed on to CreateWindow.
            var parentPropertyGrid = ViewEx.GetParents(this, true, false).OfType<C1PropertyGrid>().FirstOrDefault();
            var parentWindow = ViewEx.GetParents(this, true, false).OfType<Window>().FirstOrDefault();

            CreateWindow(parentWindow, parentPropertyGrid);
            // Raised before ShowDialog, which blocks until the dialog closes, so handlers run
            // while the dialog is not yet visible.
            WindowOpened?.Invoke(this, EventArgs.Empty);
            try
            {
                _elementWindow.ShowDialog();
            }
            catch { }
        }

        #endregion

        #region overrides

        /// <inheritdoc/>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Hands focus on to the inner text box so that typing goes straight into it.
            _elementText?.Focus();
        }

        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, and this handling happens only if no earlier handler
            // marked the key as handled.
            base.OnKeyDown(e);
            if (!e.Handled)
            {
                // Tab moves focus in or out of the control on its own unless TabNavigation is
                // Continue. With Shift it moves backward, and the key counts as handled only if
                // MoveFocus succeeded.
                if (e.GetKey() == Key.Tab && KeyboardNavigation.GetTabNavigation(this) != KeyboardNavigationMode.Continue)
                {
                    if (e.IsShiftPressed())
                    {
                        e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    }
                    else
                    {
                        e.Handled = MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    return;
                }                
                else if (e.GetKey() == Key.F4 && ShowOpenButton)
                {
                    OpenWindow();
                    return;
                }
            }
        }

        /// <summary>
        /// Closing goes through the window's Closed event, so OnWindowClosed raises WindowClosed
        /// and clears the dialog as on a user close.
        /// </summary>
        internal void CloseWindow()
        {
            _elementWindow?.Close();
        }

        #endregion
    }
}
