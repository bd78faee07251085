// Stand-in for the members of C1.WPF.Core's C1InputEventArgs that the grid uses besides those in
// C1InputEventArgs.cs: the platform's command key, the pen's barrel button and the distance
// within which a pointer grabs an edge.
using System.Windows.Input;

namespace C1.WPF.Core
{
    public partial class C1InputEventArgs
    {
        /// <summary>
        /// Whether the platform's command key is down: the Windows key.
        /// </summary>
        public bool IsCommandPressed => (Keyboard.Modifiers & ModifierKeys.Windows) != 0;

        /// <summary>
        /// Whether a pen's barrel button is held during the event.
        /// </summary>
        public bool IsBarrelButtonDown => GetIsBarrelButtonDown(OriginalEventArgs);

        /// <summary>
        /// The distance from an edge within which a pointer of the given kind grabs it.
        /// </summary>
        public static double GetDefaultThreshold(C1PointerDeviceType pointerDeviceType)
        {
            return pointerDeviceType == C1PointerDeviceType.Touch ? 12d : 4d;
        }
    }
}
