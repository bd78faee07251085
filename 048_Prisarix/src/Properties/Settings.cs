/*
 * Holds the main window's last position, size and state as per-user application settings, which
 * WindowPositionUtils reads at construction and writes back through Save. Each property reads and
 * writes the base class's indexer under its own name. A value changes only in memory until Save is
 * called on Default.
 */
namespace Prisarix.Properties
{
    /// <summary>
    /// The main view's user settings: the window's last position, size and state, which
    /// WindowPositionUtils reads and saves.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so its members can be used from several threads,
        /// and every reader goes through Default and so shares these values.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("768")]
        public double WindowHeight
        {
            // Until a value has been saved for the user, the default string above is converted to
            // a double, so a first start gives 1280 by 768 at 0,0. The key is the property name,
            // so renaming a property leaves earlier saved values unread.
            get => (double)this[nameof(WindowHeight)];
            set => this[nameof(WindowHeight)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1280")]
        public double WindowWidth
        {
            get => (double)this[nameof(WindowWidth)];
            set => this[nameof(WindowWidth)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowTop
        {
            get => (double)this[nameof(WindowTop)];
            set => this[nameof(WindowTop)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowLeft
        {
            get => (double)this[nameof(WindowLeft)];
            set => this[nameof(WindowLeft)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("Normal")]
        public global::System.Windows.WindowState WindowState
        {
            get => (global::System.Windows.WindowState)this[nameof(WindowState)];
            set => this[nameof(WindowState)] = value;
        }
    }
}
