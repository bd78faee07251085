// Stand-in for C1.WPF.Calendar's CalendarViewModeAnimation, written from C1Calendar: the timing of
// the zoom between view modes (duration and start delay of C1Animation), its mode, its scale
// factor and the easings of its two halves.
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    public class CalendarViewModeAnimation : C1Animation
    {
        /// <summary>
        /// How the views zoom.
        /// </summary>
        public CalendarViewModeAnimationMode AnimationMode { get; set; }

        /// <summary>
        /// How far a view is scaled at the end of the half that hides it (or at the start of the
        /// half that shows it).
        /// </summary>
        public double ScaleFactor { get; set; } = 1d;

        /// <summary>
        /// The easing of the half that hides the old view; null is linear.
        /// </summary>
        public C1Easing EasingIn { get; set; }

        /// <summary>
        /// The easing of the half that shows the new view; null is linear.
        /// </summary>
        public C1Easing EasingOut { get; set; }
    }
}
