/*
 * Loads the CTI settings from Setting2.xml under the user's Documents folder while the object is
 * being constructed. When loading fails, it tries to write a default file and then load again. The
 * loaded values are exposed through Setting, together with a fixed list of notify items. A
 * successful load sets a flag, and SaveCTISettings checks that flag before it will write the file.
 * Every failure is written to the log when IsOnlyLogging is true and shown through DialogService
 * otherwise. CheckCount counts received calls against the license limit and stores an encoded
 * validation string that includes the count.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.CTI.Utils;
using Prisarix.CTI.Views;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Prisarix.CTI.Settings
{

    /// <summary>
    /// アプリケーション設定を管理するクラスです。
    /// アプリケーションの設定の読み込み・保存を行います。
    /// </summary>
    class SettingManager : ISettingManager
    {

        /// <summary>
        /// CTISettingクラスのシリアライザです
        /// </summary>
        private static readonly XmlSerializer ctiSettingSerializer = new XmlSerializer(typeof(CTISettings));

        /// <summary>
        /// True only after LoadCTISettings has succeeded; while it is false, SaveCTISettings
        /// refuses every save except the startup one.
        /// </summary>
        private bool isLoadedSettingXML;

        private readonly ICTILicenseManager _licenseManager;

        /// <summary>
        /// Makes the over-limit message appear only once for each instance, even though CheckCount
        /// keeps returning false.
        /// </summary>
        private bool hasShowCheckCountOver = false;

        /// <summary>
        /// CTIの設定のXMLファイルのパスです。
        /// </summary>
        private readonly string ctiSettingPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Prisarix\\CTI\\Setting2.xml";

        /// <summary>
        /// 電話ログ記録のみのアプリケーションであるかどうか
        /// </summary>
        public bool IsOnlyLogging { get; set; } = false;

        /// <summary>
        /// Assigned in the constructor before InitializeSettings runs, because a load failure
        /// during construction already uses it.
        /// </summary>
        public IDialogService DialogService { get; set;}

        /// <summary>
        /// 通知に表示される項目のリストです
        /// </summary>
        public List<NotifyItem> NotifyItemList { get; set; } = new List<NotifyItem>();

        /// <summary>
        /// CTIの設定を扱います。
        /// </summary>
        public CTISettings Setting { get; set; } = new CTISettings();

        private readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public SettingManager(ICTILicenseManager licenseManager, IDialogService dialogService)
        {
            _licenseManager = licenseManager;
            DialogService = dialogService;
            // This runs inside the constructor, before any caller can set IsOnlyLogging, so
            // startup load errors always go to DialogService.
            InitializeSettings();
        }

        /// <summary>
        /// アプリケーションの設定を初期化します。
        /// </summary>
        private void InitializeSettings()
        {
            // GetParent returns null only for a root path, and in that case this throws instead of
            // continuing without a folder.
            string directoryPath =  Directory.GetParent(ctiSettingPath)?.ToString() ?? throw new Exception("ctiSettingPathのDirectoryを取得できませんでした。");

            // The folder must exist before SaveCTISettings can create the file in it.
            DirectoryUtils.SafeCreateDirectory(directoryPath);

            var isStart = this.LoadCTISettings();
            if (!isStart)
            {
                // Defaults are saved with isTimingStartCTI set to true, which lets the save go
                // through even though no load has succeeded yet.
                var setting = new CTISettings();
                setting.SetDefaultCTISettings();
                SaveCTISettings(setting, true);

                // もう一度読み込む。
                isStart = this.LoadCTISettings();
            }
            // isStart reflects the second load attempt whenever the first one failed.
            if (isStart)
            {
                logger.Debug("設定を読み込み、CTIを開始しました。");
            }
            else
            {
                logger.Debug("起動時に、設定を読み込めませんでした。");
            }
            // If both loads failed, Setting is still the default-constructed CTISettings, so the
            // serial number shown is its default.
            Console.WriteLine("シリアルナンバー:" + Setting.SerialNumber.ToString() + "を読み込みました。");
        }

        /// <summary>
        /// CTIの設定をXMLファイルから読み込みます。
        /// </summary>
        /// <returns></returns>
        public bool LoadCTISettings()
        {
            try
            {
                // A missing file returns false without any dialog or log entry; on a first run
                // this falls through to writing defaults.
                if (!File.Exists(ctiSettingPath))
                {
                    return false;
                }
                var ctiSettings = new CTISettings();
                // Uses the same UTF-8 encoding with a byte-order mark that SaveCTISettings writes
                // with.
                using (var sr = new StreamReader(ctiSettingPath, new UTF8Encoding(true)))
                {
                    //XMLファイルから読み込み、逆シリアル化
                    ctiSettings = (CTISettings)ctiSettingSerializer.Deserialize(sr) ?? throw new Exception("設定をデシリアライズする時に、null例外が発生しました。");
                }
                // Setting is replaced with a new object built from the deserialized one, so
                // references to the old Setting do not see the loaded values.
                Setting = new CTISettings(ctiSettings);

                // The notify items are not read from the file; every successful load resets the
                // list to these two entries.
                List<NotifyItem> notifyItemList = new List<NotifyItem>()
                {
                    new NotifyItem()
                    {
                        Name = "No", Order = 1, Color = "#000000", FontSize = 16, IsBold = true, IsEnabled = true, ShowName = "No" ,Width = 100
                    },
                    new NotifyItem()
                    {
                        Name = "分類", Order = 2, Color = "#000000", FontSize = 16, IsBold = false, IsEnabled = true, ShowName = "分類" ,Width = 100
                    }
                };
                this.NotifyItemList = notifyItemList;

                // Set before SetLogLevel, so an exception thrown there still ends in the catch,
                // which clears the flag again.
                isLoadedSettingXML = true;
                SetLogLevel();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure lands here, whether reading, deserializing or setting the log level.
                isLoadedSettingXML = false;
                if (this.IsOnlyLogging)
                {
                    this.logger.Error("CTIのXML設定ファイルを読み込めませんでした。");
                }
                else
                {
                    this.DialogService.ShowErrorDialog("CTIのXML設定ファイルを読み込めませんでした。", ex.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// ログレベルを起動中に変更します
        /// </summary>
        private void SetLogLevel()
        {
            // Detailed logging turns on every level; otherwise only Error and above are written.
            if (Setting.IsAvailableDetailLog)
            {
                ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.All;
            }
            else
            {
                ((Hierarchy)LogManager.GetRepository()).Root.Level = Level.Error;
            }
            ((Hierarchy)LogManager.GetRepository()).RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// CTIの設定をXMLファイルに保存します。
        /// </summary>
        /// <returns></returns>
        public bool SaveCTISettings(CTISettings newCTISttings, bool isTimingStartCTI = false)
        {
            // Example: after a failed load, a normal save (false, false) is refused, while the
            // startup save (false, true) continues to the next check.
            if (!isLoadedSettingXML & !isTimingStartCTI)
            {
                var text = "XML設定ファイルを読み込めなかったため、設定ファイルの保存を行いませんでした。";
                if (this.IsOnlyLogging)
                {
                    this.logger.Error(text);
                }
                else
                {
                    this.DialogService.ShowErrorDialog(text);
                }
                return false;
            }

            // On the startup path an existing file is never overwritten, even one that could not
            // be read; only a missing file gets defaults.
            if (File.Exists(ctiSettingPath) & isTimingStartCTI)
            {
                var text = "起動時に設定ファイルを読み込めませんでしたが、XMLファイルが既にあるため、新しい設定ファイルを作成しませんでした。";
                if (this.IsOnlyLogging)
                {
                    this.logger.Error(text);
                }
                else
                {
                    this.DialogService.ShowWarningDialog(text);
                }
                return false;
            }

            // This is the same object as newCTISttings, not a copy.
            CTISettings copyedCTISttings = newCTISttings;

            //XMLファイルにシリアル化
            using (var sw = new StreamWriter(ctiSettingPath, false, new UTF8Encoding(true)))
            {
                // The StreamWriter was opened with append set to false, so the whole file is
                // rewritten.
                ctiSettingSerializer.Serialize(sw, copyedCTISttings);
            }

            // Only PopupTime and IsPlaySound are copied into the live Setting; other saved values
            // reach Setting only on the next LoadCTISettings.
            Setting.PopupTime = copyedCTISttings.PopupTime;
            Setting.IsPlaySound = copyedCTISttings.IsPlaySound;

            return true;
        }

        /// <summary>
        /// 今月のCTI利用数を計測し、超え過ぎた場合に、利用数を増やさず、falseを返します。
        /// </summary>
        public bool CheckCount()
        {
            // The count goes up before the limit test. Example: with unLicensedMaxCount 100, a
            // count of 100 becomes 101, 101 > 100, so the method returns false.
            _licenseManager.CountReceived += 1;


            // A licensed installation is never blocked, whatever the count.
            if (!_licenseManager.IsLicensed && (_licenseManager.CountReceived > _licenseManager.unLicensedMaxCount))
            {
                if (!this.hasShowCheckCountOver)
                {
                    var text = "今月のCTI利用数を超えました。\r\n利用するには、ライセンスをお求め下さい。";
                    if (this.IsOnlyLogging)
                    {
                        this.logger.Error(text);
                    }
                    else
                    {
                        this.DialogService.ShowInformationDialog(text);
                    }
                    this.hasShowCheckCountOver = true;
                }

                return false;
            }

            var base64strUtils = new Base64strUtils("UTF-8");
            // The validation date and the current count are joined with a comma, Base64-encoded,
            // given the fixed prefix and saved; this happens only on the path that returns true.
            Properties.Settings.Default.Validation = "~Am" +  base64strUtils.Encode(_licenseManager.ValidationDateString +"," +_licenseManager.CountReceived);
            Properties.Settings.Default.Save();


            return true;
        }
    }
}
