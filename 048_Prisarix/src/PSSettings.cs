/*
 * Defines the connection entries the server settings window keeps as a list and stores as one XML
 * string in application settings. PSSettings is the root object handed to XmlSerializer and wraps
 * the list. Each PSSettingItem raises PropertyChanged whenever one of its string fields is set, so
 * bound views refresh. A static class holds a database name shared across the application.
 */
using System;
using System.Collections.Generic;

namespace Prisarix
{
    /// <summary>
    /// The constructor starts SettingList empty, so an instance built in code serializes with a
    /// list, not a null one.
    /// </summary>
    public class PSSettings
    {
        public PSSettings()
        {
            SettingList = new List<PSSettingItem>();
        }
        public List<PSSettingItem> SettingList { get; set; }
    }

    [Serializable]
    public class PSSettingItem : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The settings window sets this to the highest existing ID plus one; the first entry, made
        /// from the stored connection, keeps the default 0.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Marks the entry that was selected at the last list save. SavePSSettingList clears it on
        /// every entry and sets it on the selected one, and loading selects the entry that has it.
        /// Neither this nor ID raises PropertyChanged.
        /// </summary>
        public bool IsCurrent { get; set; }
        private string _ps_Host;
        public string PS_Host
        {
            get => _ps_Host;
            set 
            { 
                this._ps_Host = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_Port;
        public string PS_Port
        {
            get => _ps_Port;
            set
            {
                this._ps_Port = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_Database;
        public string PS_Database
        {
            get => _ps_Database;
            set
            {
                this._ps_Database = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_Username;
        public string PS_Username
        {
            get => _ps_Username;
            set
            {
                this._ps_Username = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_Password;
        public string PS_Password
        {
            get => _ps_Password;
            set
            {
                this._ps_Password = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_AppendConnectionString;
        public string PS_AppendConnectionString
        {
            get => _ps_AppendConnectionString;
            set
            {
                this._ps_AppendConnectionString = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_postgresPassword;
        /// <summary>
        /// Kept apart from PS_Password; the settings window passes it to template restore and
        /// server configuration, not to connection tests.
        /// </summary>
        public string PS_postgresPassword
        {
            get => _ps_postgresPassword;
            set
            {
                this._ps_postgresPassword = value;
                this.OnPropertyChanged();
            }
        }
        private string _ps_Title;
        public string PS_Title
        {
            get => _ps_Title;
            set
            {
                this._ps_Title = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        [field: NonSerialized] public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, for example "PS_Host". The
        /// null-conditional call skips raising when nothing is subscribed.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyname = null)
        {
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }
    }
    
    /// <summary>
    /// Holds a database name as a static field reachable from anywhere in the application.
    /// </summary>
    public static class PsServer設定
    {
        public static string データベース名 = "PrisarixDB";
    }
}
