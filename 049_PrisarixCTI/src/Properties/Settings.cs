namespace Prisarix.CTI.Properties
{
    /// <summary>
    /// The CTI program's user settings: the monthly call count of the trial (Validation) and the
    /// main window's last position.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string Validation
        {
            get => (string)this[nameof(Validation)];
            set => this[nameof(Validation)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("720")]
        public double WindowHeight
        {
            get => (double)this[nameof(WindowHeight)];
            set => this[nameof(WindowHeight)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("1080")]
        public double WindowWidth
        {
            get => (double)this[nameof(WindowWidth)];
            set => this[nameof(WindowWidth)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
        public double WindowTop
        {
            get => (double)this[nameof(WindowTop)];
            set => this[nameof(WindowTop)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("100")]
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
