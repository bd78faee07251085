// Stand-in for the members of C1.WPF.Core's DeviceEx that the grid uses: the platform the suite
// runs on and the pixel density of the screen that shows an element, from which the grid sizes
// its grid lines.
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal partial class DeviceEx
    {
        private DeviceEx(double screenDensity)
        {
            ScreenDensity = screenDensity;
        }

        internal static string RuntimePlatform => "WPF";

        /// <summary>
        /// Device pixels per device-independent unit.
        /// </summary>
        internal double ScreenDensity { get; }

        internal static DeviceEx ForContext(Visual visual)
        {
            var dpi = VisualTreeHelper.GetDpi(visual);
            return new DeviceEx(dpi.DpiScaleX > 0 ? dpi.DpiScaleX : 1d);
        }
    }
}
