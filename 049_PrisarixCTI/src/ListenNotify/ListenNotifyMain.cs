/*
 * Sends and receives call notices through PostgreSQL LISTEN/NOTIFY on a single channel, using one
 * process-wide instance. StartListen opens a dedicated listening connection, issues LISTEN and
 * loops on WaitAsync. Each notice's JSON payload is deserialized into NotifySendData and handed to
 * a newly created notify manager. Notify sends JSON through pg_notify over a second, long-lived
 * connection that it reopens whenever it is not open, and opening that connection first shuts down
 * the listening one. Connection settings come from LoadParameters, which the constructor runs and
 * TryNotify runs again before a test send.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Linq;

using Newtonsoft.Json;
using Npgsql;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Notify;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using System.Windows.Forms;
using log4net;
using System.Threading;
using System.Reflection;

namespace Prisarix.CTI.ListenNotify
{
    /// <summary>
    /// Keeps two connections so that sends never use the connection that WaitAsync occupies while
    /// listening.
    /// </summary>
    public class ListenNotifyMain : IListenNotifyMain
    {
        /// <summary>
        /// Created eagerly, so LoadParameters runs on first use of the class and the CTI settings
        /// must already be populated by then.
        /// </summary>
        private static readonly ListenNotifyMain instance = new ListenNotifyMain();
        /// <summary>
        /// Static fields initialize in text order, so this is still null while the constructor
        /// above runs, and the constructor path must not log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Kept open across Notify calls and reopened by Notify when it is null or not open.
        /// </summary>
        private NpgsqlConnection notificationConnection;
        /// <summary>
        /// Assigned inside the using block in StartListening, so once that block exits the field
        /// still refers to a disposed connection; PostgresNotification and StopListenConnection
        /// check its state rather than null alone.
        /// </summary>
        private NpgsqlConnection listenConnection;

        /// <summary>
        /// Replaced on every StartListening call; StopListenConnection cancels the current one, and
        /// the catch in StartListening reads it to tell a requested stop from a failure.
        /// </summary>
        private CancellationTokenSource listenCancel;


        /// <summary>
        /// Private, so the only instance is the one exposed through Instance.
        /// </summary>
        private ListenNotifyMain()
        {
            LoadParameters();
        }

        static public ListenNotifyMain Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Set by StartListen and never cleared here, so once set a received notice re-arms the
        /// listener if the listening connection is no longer open.
        /// </summary>
        private bool IsEnableListen { get; set; }


        /// <summary>
        /// The constructor's LoadParameters call overwrites these five values before any connection
        /// string is built.
        /// </summary>
        private string Server { get; set; } = "localhost";
        private int Port { get; set; } = 54321;
        private string Database { get; set; } = "Prisarix3DB40";
        private string User { get; set; } = "postgres";
        private string Password { get; set; } = "";

        private string PS_AppendConnectionString { get; set; } = "";

        /// <summary>
        /// Copies connection settings from the CTI settings, replacing the property defaults; call
        /// again after settings change before opening a new connection.
        /// </summary>
        public void LoadParameters()
        {
            Server = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_Host;
            Port = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_Port;
            Database = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_Database;
            User = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_Username;
            Password = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_Password;
            PS_AppendConnectionString = ContainerLocator.Container.Resolve<ISettingManager>().Setting.CTIPS_AppendConnectionString;
        }

        /// <summary>
        /// 通知用、受信用のConnection文字列を取得する
        /// </summary>
        /// <param name="syncNotification"></param>
        private string GetConnectionString(bool syncNotification)
        {
            // NpgsqlConnectionStringBuilder quotes or escapes each value as needed, so a password
            // containing ';' or '=' does not break the string.
            string connString = new NpgsqlConnectionStringBuilder()
            {
                Host = Server,
                Database = Database,
                Username = User,
                Port = Port,
                Password = Password
            }.ConnectionString;
            // Extra settings are appended verbatim after a ';'. For example, with
            // PS_AppendConnectionString set to "Timeout=30", the result is the built string
            // followed by ";Timeout=30"; when it is null or empty, nothing is added.
            return connString + ((string.IsNullOrEmpty(PS_AppendConnectionString)) ? "" : ";" + PS_AppendConnectionString);
        }

        /// <summary>
        /// PostgreSQLサーバーのListen処理スレッドを開始する
        /// </summary>
        public void StartListen()
        {
            // Set before listening begins so that PostgresNotification can restart the listener
            // later if the connection drops.
            IsEnableListen = true;
            StartListening();
        }

        /// <summary>
        /// データ受信まで待受！
        /// </summary>
        private async void StartListening()
        {
            var connString = string.Empty;
            // A fresh token source for each start, so a Cancel from an earlier stop does not end
            // the new wait loop.
            listenCancel = new CancellationTokenSource();

            try
            {
                connString = GetConnectionString(true);

                // The field is assigned here so that StopListenConnection and PostgresNotification
                // can reach the same connection this loop waits on.
                using (listenConnection = new NpgsqlConnection(connString))
                {
                    try
                    {
                        // A failed Open is reported below and execution carries on to the state
                        // check, which then skips LISTEN, so the method simply ends.
                        listenConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message + "\r\nエラー理由の可能性：\r\n" + "PostgreSQLサーバーとの受信用の接続を開くことができなかった。";
                        // IsOnlyLogging chooses between writing to the log and a message box; the
                        // message box blocks the calling thread until it is dismissed.
                        if (ContainerLocator.Container.Resolve<CommonVariables>().IsOnlyLogging)
                        {
                            logger.Error(msg);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show(msg);
                        }
                    }

                    if (listenConnection.State == ConnectionState.Open)
                    {
                        // The unquoted channel name is folded to lower case by PostgreSQL, which
                        // is why Notify sends to lower('PrisarixCTIconnection').
                        using (NpgsqlCommand npgsqlCommand = new NpgsqlCommand("LISTEN PrisarixCTIconnection", listenConnection))
                            npgsqlCommand.ExecuteNonQuery();

                        // Subscribed after LISTEN succeeds, so the handler only sees notices from
                        // this channel on this connection.
                        listenConnection.Notification += PostgresNotification;
                        // WaitAsync returns after one notification has been delivered, so it is
                        // repeated on the same connection until cancelled or the connection fails.
                        while (true)
                            await listenConnection.WaitAsync(listenCancel.Token);
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancellation from StopListenConnection surfaces here as an exception from
                // WaitAsync, and only ends that were not requested are logged.
                if (!listenCancel.IsCancellationRequested)
                {
                    logger.Error(ex.Message + "\r\nPostgreSQLサーバーとの受信待ちが終了しました。");
                }
            }
        }

        /// <summary>
        /// 受信待ち用のNpgsqlConnectionを終了する
        /// </summary>
        public void StopListenConnection()
        {
            // Any exception during shutdown is discarded, so this can be called repeatedly,
            // including after the connection has already been disposed.
            try
            {
                if (listenConnection != null)
                {
                    // Unsubscribed before cancelling and closing, so a notice arriving during
                    // shutdown cannot reach PostgresNotification and restart the listener.
                    listenConnection.Notification -= PostgresNotification;
                    // Ends the WaitAsync loop in StartListening, whose catch then skips logging
                    // because cancellation was requested.
                    listenCancel.Cancel();

                    listenConnection.Close();
                    listenConnection.Dispose();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 通知用のNpgsqlConnectionを開く
        /// </summary>
        public void OpenNotifyConnection()
        {
            try
            {
                // Opening the send connection stops listening in this instance, and listening
                // stays off until StartListening runs again.
                StopListenConnection();

                var connString = GetConnectionString(true);
                // Uses the same settings as the listening connection; any failure from building
                // the string or opening the connection is reported below instead of thrown.
                notificationConnection = new NpgsqlConnection(connString);
                notificationConnection.Open();
            }
            catch (Exception ex)
            {
                string msg = ex.Message + "\r\nPostgreSQLサーバーとの通知用の接続を開くことができませんでした。";
                // Same log-or-message-box choice as the listening path.
                if (ContainerLocator.Container.Resolve<CommonVariables>().IsOnlyLogging)
                {
                    logger.Error(msg);
                }
                else
                {
                    System.Windows.MessageBox.Show(msg);
                }
            }
        }

        /// <summary>
        /// 通知用のNpgsqlConnectionを終了する
        /// </summary>
        public void StopNotifyConnection()
        {
            // The field is not cleared, so the next Notify sees a state other than Open and
            // reopens the connection.
            if (notificationConnection != null)
            {
                notificationConnection.Close();
                notificationConnection.Dispose();
            }
        }

        /// <summary>
        /// 通知を送る
        /// </summary>
        /// <param name="data"></param>
        public void Notify(string data)
        {
            // Any failure, including a connection that could not be reopened, is discarded, and
            // Notify returns without signalling it.
            try
            {
                // 接続が切れていたら再度接続を開く
                if (notificationConnection == null || notificationConnection.State != ConnectionState.Open)
                {
                    // If this fails, the error has already been reported, and the command below
                    // then throws into the catch.
                    OpenNotifyConnection();
                }
                // pg_notify takes the payload as a bound parameter, so quotes in the JSON need no
                // escaping. PostgreSQL rejects payloads of 8000 bytes or more by default, and such
                // a send fails into the catch.
                using (NpgsqlCommand npgsqlCommand = new NpgsqlCommand("SELECT pg_notify(lower('PrisarixCTIconnection'), @payload)", notificationConnection))
                {
                    npgsqlCommand.Parameters.AddWithValue("payload", data);
                    npgsqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// テスト通知を送る
        /// </summary>
        public void TryNotify()
        {
            // Builds a test message from a single NotifyData supplied by NotifyDataUtils.
            List<NotifyData> NofityDataList = new List<NotifyData>();
            NofityDataList.Add(ContainerLocator.Container.Resolve<NotifyDataUtils>().GetTryingNotifyData());

            NotifySendData sd = new NotifySendData();
            sd.電話番号 = "09012345678";
            sd.受信側電話番号 = "999-999-9999";
            sd.受信側電話番号名称 = "回線1受信";
            sd.NofityDataList = NofityDataList;

            // Closing first and reloading the settings makes the Notify below reopen with the
            // current settings. Because Notify goes through OpenNotifyConnection, this also stops
            // listening.
            StopNotifyConnection();
            LoadParameters();

            // Formatting.None yields single-line JSON, which ProcessReceivedData on the receiving
            // side deserializes back into NotifySendData.
            var data = JsonConvert.SerializeObject(sd, Formatting.None);
            Notify(data);
        }
        string sampleString = @"{
  ""電話番号"": ""09012345678"",
  ""受信側電話番号"": ""999-999-9999"",
  ""受信側電話番号名称"": ""回線1受信"",
  ""NofityDataList"": [
    {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
    ,
        {
      ""GrpID"": 10000,
      ""PersonID"": 10000,
      ""No"": ""1000あああああああああああああ"",
      ""家団体個人"": ""個人あああああああああ"",
      ""名前"": ""ガンジス 太郎あああああああああああああ"",
      ""個人分類"": ""夫あああああああああああああああああ"",
      ""団体名"": ""テスト団体あああああああああああああああ"",
      ""団体分類"": ""お得意様あああああああああああああああ"",
      ""表示住所"": ""東京都千代田区永田町1-7-1 ○○ビル101ああああああああああああああああああああああああああああああああああ"",
      ""発信者電話番号"": ""09012345678"",
      ""FormedTel"": ""090-1234-5678"",
      ""Ex1"": null,
      ""Type"": 3
    }
     ]
}";
            /// <summary>
            /// 通知を送る
            /// </summary>
        public void Notify_DELETE()
        {
            var connString = string.Empty;

            try
            {
                connString = GetConnectionString(true);

                using (notificationConnection = new NpgsqlConnection(connString))
                {
                    
                    notificationConnection.Open();

                    if (notificationConnection.State == ConnectionState.Open)
                    {
                        string newtext = sampleString.Replace("'", "''");
                        using (NpgsqlCommand npgsqlCommand = new NpgsqlCommand("NOTIFY PrisarixCTIconnection,'" + newtext.ToString() + "'", notificationConnection))
                            npgsqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// ガンジスに受信処理をさせようとする情報を通知する
        /// </summary>
        private async void PostgresNotification(object sender, NpgsqlNotificationEventArgs e)
        {
            // Listening continues on the same connection, so it is restarted only if that
            // connection is no longer open.
            var data = e.Payload;
            // Runs for each notice that WaitAsync delivers on the listening connection; the
            // payload is expected in the NotifySendData JSON shape that TryNotify sends.
            ProcessReceivedData(data);

            // Checked after processing, so a notice that arrives as the connection fails is still
            // handled before the listener is restarted.
            if (IsEnableListen && (listenConnection == null || listenConnection.State != ConnectionState.Open))
            {
                StartListening();
            }
        }

        /// <summary>
        /// 受信処理をさせる
        /// </summary>
        private void ProcessReceivedData(string data)
        {
            NotifySendData sd = new NotifySendData();

            try
            {
                // A payload that is not valid JSON for NotifySendData throws here and is dropped
                // by the return below.
                sd = JsonConvert.DeserializeObject<NotifySendData>(data);
            }
            catch (Exception ex)
            {
                return;
            }

            // A new manager is created for every notice, so the phone fields set below are not
            // shared between calls.
            var manager = ContainerLocator.Container.Resolve<INotifyManagerFactory>().Create();
            manager.電話番号 = sd.電話番号;
            manager.受信側電話番号1 = sd.受信側電話番号;

            // The returned task is discarded, so this method returns before processing finishes,
            // and any exception from that task is not observed here.
            _ = manager.ProcessReceivedTelAsync(sd.NofityDataList);
        }
    }
}
