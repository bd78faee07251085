/*
 * Copies the window settings into plain properties when an instance is built, lets callers change
 * them freely, and writes all five back to the user settings in one Save.
 */
using System.Windows;

namespace Prisarix.Utils
{
    /// <summary>
    /// The main view's last position and size, kept in the user settings.
    /// </summary>
    public class WindowPositionUtils
    {
        /// <summary>
        /// The initializers run once per instance, so a new instance sees what was last saved and
        /// not the unsaved changes held by another instance.
        /// </summary>
        public double WindowHeight { get; set; } = Properties.Settings.Default.WindowHeight;
        public double WindowWidth { get; set; } = Properties.Settings.Default.WindowWidth;
        public double WindowTop { get; set; } = Properties.Settings.Default.WindowTop;
        public double WindowLeft { get; set; } = Properties.Settings.Default.WindowLeft;
        public WindowState WindowState { get; set; } = Properties.Settings.Default.WindowState;

        public void Save()
        {
            Properties.Settings.Default.WindowHeight = WindowHeight;
            Properties.Settings.Default.WindowWidth = WindowWidth;
            Properties.Settings.Default.WindowTop = WindowTop;
            Properties.Settings.Default.WindowLeft = WindowLeft;
            Properties.Settings.Default.WindowState = WindowState;
            // Persists to the user's settings store; the assignments above only change
            // Settings.Default in memory.
            Properties.Settings.Default.Save();
        }
    }
}
