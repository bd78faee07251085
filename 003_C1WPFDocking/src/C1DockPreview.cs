/*
 * This templated control shows where a dragged item would land by mapping its nullable
 * PreviewDropPosition onto one of six visual states in the PreviewStates group. The property's
 * change callback moves to the new state with transitions. OnApplyTemplate sets the starting state
 * without transitions once the template exists. Every instance constructor validates the licence.
 * Disposal follows the standard pattern: IsDisposed becomes true once, and IsUIInitialized is
 * cleared only by an explicit Dispose.
 */
using C1.WPF.Core;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Docking
{
    [TemplateVisualState(Name = "PreviewLeft", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "PreviewTop", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "PreviewRight", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "PreviewBottom", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "PreviewOver", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "PreviewNone", GroupName = "PreviewStates")]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1DockPreview : Control, IDisposable
    {
        public static readonly DependencyProperty PreviewDropPositionProperty;

        private bool IsUIInitialized { get; set; }

        static C1DockPreview()
        {
            // The default is null, which maps to PreviewNone. The lambda ignores the old and new
            // values and reapplies the visual state from the current property value.
            PreviewDropPositionProperty = DependencyPropertyEx.Register<C1DockPreview, DropPosition?>(
                "PreviewDropPosition",
                default(DropPosition?),
                (Action<C1DockPreview, DropPosition?, DropPosition?>)null,
                (c, o, n) => c.OnPreviewDropPositionChanged(),
                (Func<DropPosition?, bool>)null,
                false);

            // This makes WPF use the default style keyed by C1DockPreview, not the one for
            // Control, so that style's template provides the PreviewStates.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockPreview), new FrameworkPropertyMetadata(typeof(C1DockPreview)));
        }

        public C1DockPreview()
        {
            SA3.LicenseHelper.Validate(typeof(C1DockPreview), this);
        }

        /// <summary>
        /// The finalizer passes false, so only IsDisposed is set and no managed state is touched.
        /// </summary>
        ~C1DockPreview()
        {
            Dispose(false);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This is set before the state call so that Dispose can tell a template was applied.
            // Transitions are off because this is the starting state, not a change.
            IsUIInitialized = true;
            ChangeVisualStatePreview(false);
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guards against repeat calls: a second Dispose returns without doing anything.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }
                IsDisposed = true;
            }
        }

        public DropPosition? PreviewDropPosition
        {
            get { return (DropPosition?)GetValue(PreviewDropPositionProperty); }
            set { SetValue(PreviewDropPositionProperty, value); }
        }

        private void OnPreviewDropPositionChanged()
        {
            ChangeVisualStatePreview(true);
        }

        /// <summary>
        /// Each named value is checked in turn. A non-null value outside the five named cases
        /// matches no branch and leaves the current state as it is. For example, setting Top and
        /// then null moves through PreviewTop and then PreviewNone.
        /// </summary>
        protected void ChangeVisualStatePreview(bool useTransitions)
        {
            if (PreviewDropPosition == DropPosition.Left)
            {
                VisualStateManagerEx.GoToState(this, "PreviewLeft", useTransitions);
            }
            else if (PreviewDropPosition == DropPosition.Top)
            {
                VisualStateManagerEx.GoToState(this, "PreviewTop", useTransitions);
            }
            else if (PreviewDropPosition == DropPosition.Right)
            {
                VisualStateManagerEx.GoToState(this, "PreviewRight", useTransitions);
            }
            else if (PreviewDropPosition == DropPosition.Bottom)
            {
                VisualStateManagerEx.GoToState(this, "PreviewBottom", useTransitions);
            }
            else if (PreviewDropPosition == DropPosition.Over)
            {
                VisualStateManagerEx.GoToState(this, "PreviewOver", useTransitions);
            }
            else if (PreviewDropPosition == null)
            {
                VisualStateManagerEx.GoToState(this, "PreviewNone", useTransitions);
            }
        }
    }
}
