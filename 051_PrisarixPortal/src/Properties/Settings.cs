namespace Prisarix.Portal.Properties {

    /// <summary>
    /// The Portal's current user settings: the local PostgreSQL (JSON of Main.PortalSetting), what
    /// the start does (start the local server, open the main view after login, show it, splash),
    /// the log switch and the first-start flag. Settings.Designer.cs holds the older values.
    /// </summary>
    internal sealed partial class Settings {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PortalSetting {
            get => (string)this[nameof(PortalSetting)];
            set => this[nameof(PortalSetting)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsStartLocalServer {
            get => (bool)this[nameof(IsStartLocalServer)];
            set => this[nameof(IsStartLocalServer)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsEnabledCompleteBoot {
            get => (bool)this[nameof(IsEnabledCompleteBoot)];
            set => this[nameof(IsEnabledCompleteBoot)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsEnabledShowMainWindow {
            get => (bool)this[nameof(IsEnabledShowMainWindow)];
            set => this[nameof(IsEnabledShowMainWindow)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsEnabledShowSplashFromFirst {
            get => (bool)this[nameof(IsEnabledShowSplashFromFirst)];
            set => this[nameof(IsEnabledShowSplashFromFirst)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsEnabledLog {
            get => (bool)this[nameof(IsEnabledLog)];
            set => this[nameof(IsEnabledLog)] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsFirstTimeStart {
            get => (bool)this[nameof(IsFirstTimeStart)];
            set => this[nameof(IsFirstTimeStart)] = value;
        }
    }
}
