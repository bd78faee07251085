/*
 * Serves as the base control for the docking drop-target pickers, holding the PickerState flags
 * and a cached list of C1DockPickerPart children. Derived pickers read that list through GetParts
 * and refresh their display through UpdatePart, and may replace both methods. The default GetParts
 * searches the visual tree. Disposal follows the standard pattern: the finalizer calls
 * Dispose(false), and Dispose() suppresses finalization.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using C1.WPF.Docking.Resources;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a DockPicker control.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1DockPicker : Control, IDisposable
    {
        #region Ctor

        static C1DockPicker()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockPicker), new FrameworkPropertyMetadata(typeof(C1DockPicker)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockPicker"/> class.
        /// </summary>
        public C1DockPicker()
        {
            LicenseHelper.Validate(typeof(C1DockPicker), this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="C1DockPicker"/> class.
        /// </summary>
        ~C1DockPicker()
        {
            // The finalizer passes false, so only the IsDisposed flag is set. IsDisposed keeps any
            // later call from repeating the work.
            this.Dispose(false);
        }
        #endregion

        #region PickerState

        /// <summary>
        /// Identifies the <see cref="PickerState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PickerStateProperty =
            DependencyPropertyEx.Register<C1DockPicker, PickerLoadingEventArgs>("PickerState", (PickerLoadingEventArgs)null,
                null, new Action<C1DockPicker, PickerLoadingEventArgs, PickerLoadingEventArgs>((c, o, n) =>
                {
                    
                }) ,null, false);

        /// <summary>
        /// Gets or sets a value indicating the state flags.
        /// </summary>
        [C1DependencyProperty()]
        private PickerLoadingEventArgs _pickerState;
        /// <summary>
        /// Gets or sets a value indicating the state flags.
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

        #endregion

        /// <summary>
        /// This cache is shared with derived classes. It stays null until a lookup finds parts, and
        /// this code never resets it once set.
        /// </summary>
        protected List<C1DockPickerPart> _parts = null;

        /// <summary>
        /// This is a no-op here; C1DockOuterPicker overrides it to open and close its popups.
        /// </summary>
        internal virtual void UpdatePart() { }
        internal virtual List<C1DockPickerPart> GetParts() 
        {
            if (_parts == null)
            {
                IList<DependencyObject> listVisualStatesGroup = new List<DependencyObject>();

                // Fills the list with elements of type C1DockPickerPart that VTreeHelper finds
                // starting from this control.
                VTreeHelper.GetChildrenOfType(this, typeof(C1DockPickerPart), ref listVisualStatesGroup);

                #region Виды + кэширование

                // The cache is filled only when at least one part was found. An empty search
                // leaves _parts null, so null is returned and the next call searches again, for
                // example when the template has not yet produced any parts.
                if (listVisualStatesGroup.Count > 0)
                {
                    _parts = new List<C1DockPickerPart>();

                    foreach ( DependencyObject item in listVisualStatesGroup)
                    {
                        _parts.Add(item as C1DockPickerPart);                        
                    }
                }
                #endregion
            }
            return _parts; 
        }

        private Boolean IsUIInitialized { get; set; }

        #region IDisposable Members

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Disposes, then removes this object from finalization so Dispose(false) does not run
        /// later.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The body runs only once because it sets IsDisposed. Derived overrides call this last and
        /// rely on that flag.
        /// </summary>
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
            // Marks the template as applied; an explicit Dispose clears the flag again.
            this.IsUIInitialized = true;
        }

        #endregion
    }
}
