/*
 * Carries the set of drop targets a docking picker offers, as one flag for each side and kind,
 * plus the target tab control and a source object. C1DockPicker and C1DockPickerPart read these
 * flags to decide which parts to show.
 */
using System;

namespace C1.WPF.Docking
{
    public class PickerLoadingEventArgs : EventArgs
    {
        /// <summary>
        /// Every flag starts true, so every part is offered until a flag is turned off. The
        /// constructor is internal, so instances are created only within this assembly.
        /// </summary>
        internal PickerLoadingEventArgs()
        {
            this.ShowLeftInnerPart = true;
            this.ShowLeftOuterPart = true;
            this.ShowTopInnerPart = true;
            this.ShowTopOuterPart = true;
            this.ShowRightInnerPart = true;
            this.ShowRightOuterPart = true;
            this.ShowBottomInnerPart = true;
            this.ShowBottomOuterPart = true;
            this.ShowOverInnerPart = true;
        }
        /// <summary>
        /// Target and Source can be set only from within the assembly, while the Show flags are
        /// publicly settable.
        /// </summary>
        public C1DockTabControl Target { get; internal set; }

        public Object Source { get; internal set; }

        public Boolean ShowLeftInnerPart { get; set; }
        public Boolean ShowLeftOuterPart { get; set; }
        public Boolean ShowTopInnerPart { get; set; }
        public Boolean ShowTopOuterPart { get; set; }
        public Boolean ShowRightInnerPart { get; set; }
        public Boolean ShowRightOuterPart { get; set; }
        public Boolean ShowBottomInnerPart { get; set; }
        public Boolean ShowBottomOuterPart { get; set; }
        public Boolean ShowOverInnerPart { get; set; }
    }
}
