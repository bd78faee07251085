/*
 * Shows the four outer drop targets of a docking picker as popups, one per side, and opens or
 * closes each one from the outer flags of PickerState. The template must be applied first.
 * OnApplyTemplate looks up the popups by their template part names and marks the control ready,
 * and UpdatePart does nothing until then. GetParts builds its list from the popups' children and
 * caches it in the inherited _parts field. Dispose drops the popup references before handing off
 * to the base class.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a dock outer picker control.
    /// </summary>
    [C1Control]
    [TemplatePart(Name = "LeftPopup", Type = typeof(System.Windows.Controls.Primitives.Popup))]
    [TemplatePart(Name = "TopPopup", Type = typeof(System.Windows.Controls.Primitives.Popup))]
    [TemplatePart(Name = "RightPopup", Type = typeof(System.Windows.Controls.Primitives.Popup))]
    [TemplatePart(Name = "BottomPopup", Type = typeof(System.Windows.Controls.Primitives.Popup))]
    [C1TemplatePart(Name = "LeftPopup", Type = typeof(Popup))]
    [C1TemplatePart(Name = "TopPopup", Type = typeof(Popup))]
    [C1TemplatePart(Name = "RightPopup", Type = typeof(Popup))]
    [C1TemplatePart(Name = "BottomPopup", Type = typeof(Popup))]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1DockOuterPicker : C1DockPicker
    {        
        /// <summary>
        /// These are popup template parts filled by OnApplyTemplate. Each is null when the template
        /// has no Popup by that name, and all four are reset to null by an explicit Dispose.
        /// </summary>
        private Popup _elementLeftPopup;
        private Popup _elementTopPopup;
        private Popup _elementRightPopup;
        private Popup _elementBottomPopup;

        /// <summary>
        /// Opens the popup for each side whose outer flag is set. A false flag closes that popup.
        /// A null PickerState closes all four.
        /// </summary>
        internal override void UpdatePart()
        {
            // Until the template has been applied, the popup fields are not yet set, so nothing is
            // opened or closed.
            if (!this.IsUIInitialized)
            {
                return;
            }

            if (this.PickerState == null)
            {
                this._elementLeftPopup.IsOpen = false;
                this._elementTopPopup.IsOpen = false;
                this._elementRightPopup.IsOpen = false;
                this._elementBottomPopup.IsOpen = false;
                return;
            }

            // Each side is decided on its own, and inner flags are not read here. For example,
            // ShowLeftOuterPart false with ShowLeftInnerPart true still closes the left popup.
            if (this.PickerState.ShowLeftOuterPart)
            {
                this._elementLeftPopup.IsOpen = true;
            }
            else
            {
                this._elementLeftPopup.IsOpen = false;
            }

            if (this.PickerState.ShowTopOuterPart)
            {
                this._elementTopPopup.IsOpen = true;
            }
            else
            {
                this._elementTopPopup.IsOpen = false;
            }

            if (this.PickerState.ShowRightOuterPart)
            {
                this._elementRightPopup.IsOpen = true;
            }
            else
            {
                this._elementRightPopup.IsOpen = false;
            }

            if (this.PickerState.ShowBottomOuterPart)
            {
                this._elementBottomPopup.IsOpen = true;
            }
            else
            {
                this._elementBottomPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// Returns the parts in the order bottom, top, right, left, each taken from a popup's
        /// Child. A child that is not a C1DockPickerPart is added as a null entry.
        /// </summary>
        internal override List<C1DockPickerPart> GetParts()
        {
            // The bottom popup serves as the sign that the template has been applied. Until then
            // nothing is built and the inherited _parts, still null, is returned; once built, the
            // list is kept and reused by later calls.
            if (_parts == null && this._elementBottomPopup != null)
            {
                this._parts = new List<C1DockPickerPart>();
                this._parts.Add(this._elementBottomPopup.Child as C1DockPickerPart);
                this._parts.Add(this._elementTopPopup.Child as C1DockPickerPart);
                this._parts.Add(this._elementRightPopup.Child as C1DockPickerPart);
                this._parts.Add(this._elementLeftPopup.Child as C1DockPickerPart);
            }
            return _parts;
        }

        /// <summary>
        /// This is separate from the private flag of the same name in C1DockPicker. It is set by
        /// OnApplyTemplate and cleared by an explicit Dispose.
        /// </summary>
        private Boolean IsUIInitialized { get; set; }

        #region Ctor

        static C1DockOuterPicker()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockOuterPicker), new FrameworkPropertyMetadata(typeof(C1DockOuterPicker)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockOuterPicker"/> class.
        /// </summary>
        public C1DockOuterPicker()
        {
            // The base constructor has already validated C1DockPicker, so this adds a license
            // check for this type.
            LicenseHelper.Validate(typeof(C1DockOuterPicker), this);
            this.InitializeModel();
        }
        #endregion

        #region IDisposable Members

        public override void OnApplyTemplate()
        {

#pragma warning disable CS0219 // Variable is assigned but its value is never used
            Boolean isRead = this.IsUIInitialized;
#pragma warning restore CS0219 // Variable is assigned but its value is never used

            base.OnApplyTemplate();
            this.IsUIInitialized = true;
            // The popups are fetched after the ready flag is set, so a later UpdatePart can open
            // or close them.
            this._elementLeftPopup = this.GetTemplateChild("LeftPopup") as Popup;
            this._elementTopPopup = this.GetTemplateChild("TopPopup") as Popup;
            this._elementRightPopup = this.GetTemplateChild("RightPopup") as Popup;
            this._elementBottomPopup = this.GetTemplateChild("BottomPopup") as Popup;
        }       

        /// <summary>
        /// Popup references are dropped only on an explicit Dispose, not from the finalizer.
        /// base.Dispose runs either way and is what sets IsDisposed, so a second call skips this
        /// block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (this.IsUIInitialized)
                    {
                        this.IsUIInitialized = false;
                    }

                    this._elementLeftPopup = null;
                    this._elementTopPopup = null;
                    this._elementRightPopup = null;
                    this._elementBottomPopup = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Расширенные методы

        private void InitializeModel()
        {
            this.DefaultStyleKey = typeof(C1DockOuterPicker);
        }
        #endregion
    }
}
