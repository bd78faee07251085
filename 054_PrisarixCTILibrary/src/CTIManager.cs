/*
 * Exposes a COM-visible manager that connects to a local WCF duplex host and turns the host's
 * callbacks into .NET and COM events. StartCTI opens the channel through WcfOnLibrary and then
 * registers with the host. The host's pushes arrive in CallbackB, which reaches this object
 * through the static ctiManagerClass field and calls RaiseCTIInfo or RaiseCTIDetailList. Those
 * methods build event-argument objects and fire PhoneCalled or PhoneDetailCalled, marshalled
 * through a Dispatcher when one was supplied. StopCTI closes the channel factory that all
 * instances share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.ComponentModel;

namespace Prisarix.CTI.Library
{
    [ComVisible(true)]
    [Guid("D6771EAF-131C-46E6-A69C-D0C41E9179A1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEvents))]
    [ProgId("PrisarixCTILibrary.CTIManager")]
    public class CTIManager : ICTIManager
    {
        /// <summary>
        /// Holds the most recently constructed instance, because every constructor overwrites it.
        /// Callbacks are therefore routed to the last manager created, and the field stays null
        /// until one exists.
        /// </summary>
        public static CTIManager ctiManagerClass;

        /// <summary>
        /// When null, events are raised on whatever thread the WCF callback runs on. When set, the
        /// Invoke calls below run the handlers on this dispatcher's thread.
        /// </summary>
        private Dispatcher _eventDispatcher = null;
        private string _CTIexeFilePath = "";

        #region コンストラクタ
        public CTIManager()
        {
            ctiManagerClass = this;

            InitializeCTIManager();
        }
        /// <summary>
        /// Use this overload when handlers touch UI objects owned by the given dispatcher's thread.
        /// </summary>
        public CTIManager(System.Windows.Threading.Dispatcher dispatcher)
        {
            ctiManagerClass = this;
            _eventDispatcher = dispatcher;

            InitializeCTIManager();
        }
        #endregion

        #region CTIManager 初期化
        public void InitializeCTIManager()
        {

        }
        #endregion

        #region CTI起動

        /// <summary>
        /// Order matters here. Registration needs the channel, because RegisterClientToHost returns
        /// false while no channel has been created.
        /// </summary>
        public void StartCTI()
        {
            WCFStartAsClient();
            RegisterClientToHost();
        }
        #endregion

        #region CTI終了
        /// <summary>
        /// CTIとの接続終了
        /// </summary>
        public void StopCTI()
        {
            // Closes the factory shared by every channel it created. A later StartCTI builds a new
            // factory and channel.
            WcfOnLibrary.CloseWCF();
        }

        #endregion
        #region Wait方法1

        private async Task<CTIInfo> GetValueAsync()
        {
            await Task.Run(() =>
            {
                for (int i = 0; i < 10000; i++)
                {

                }
            });
            return new CTIInfo() { SerialNumber = "test", DateTime = DateTime.Now, Tel = "123456", ReceiverTel = "1112223333" };
        }
        #endregion


        #region WCFのサービス起動＆登録のクロージャー
        /// <summary>
        /// ガンジスCTIとの接続チャネルを作成する
        /// </summary>
        private void WCFStartAsClient()
        {
            WcfOnLibrary.StartWCFAsClient();
        }
        /// <summary>
        /// 作成済みのチャネル経由でWCFサービスを操作し、接続を登録する
        /// </summary>
        private void RegisterClientToHost()
        {
            // Failures are reported to the user in a message box and are not thrown, so a COM
            // caller of StartCTI gets no error back. One message covers a missing channel (false
            // result). Another covers a registration that still fails after one reconnect attempt.
            try
            {
                bool res = WcfOnLibrary.RegisterClientToHost("登録");
                if (!res)
                {
                    MessageBox.Show("接続の開始が準備されていません。");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ガンジスCTIとの接続が出来ませんでした。");
            }
        }
        #endregion
        #region CTIManagerクラスからイベント呼び出し
        /// <summary>
        /// 電話着信イベント方式（標準CTI操作キー画面）から呼び出す
        /// </summary>

        public void RaiseCTIInfo(string no, DateTime dt, string 電話番号, string FormedTel, string 受信側電話番号)
        {

            // Packs the callback's parameters into the event argument unchanged.
            CTIInfo data = new CTIInfo(){ SerialNumber = no, DateTime = dt, Tel = 電話番号, FormedTel = FormedTel, ReceiverTel = 受信側電話番号 };

            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var ev = PhoneCalled;
            if (ev != null)
            {
                if (_eventDispatcher != null)
                {
                    // Invoke is synchronous, so the WCF callback waits until all handlers have
                    // returned on the dispatcher thread.
                    _eventDispatcher.Invoke(new Action(() => { ev(this, data); }));
                }
                else
                {
                    ev(this, data);
                }
            }
        }
        #endregion
        #region CTIManagerクラスCTI画面登録者情報のイベント呼び出し
        /// <summary>
        /// CTI画面登録者情報のイベント呼び出し
        /// </summary>
        /// <param name="dataList"></param>
        public void RaiseCTIDetailList(List<NotifyInvokeData> dataList)
        {
            // Builds a fresh collection on each call. An empty dataList still raises the event,
            // with an empty collection.
            CTIObj list = new CTIObj();
            list.CTIDetailCollection = new Collection<CTIDetail>();

            foreach (var v in dataList)
            {
                // Copies each record field for field, except that NotifyInvokeData.dt becomes
                // DateTime.
                list.CTIDetailCollection.Add(new CTIDetail()
                {
                    SerialNumber = v.SerialNumber,
                    No = v.No,
                    Category = v.Category,
                    Group = v.Group,
                    Name = v.Name,
                    Address = v.Address,
                    Type = v.Type,
                    Ex1 = v.Ex1,
                    DateTime = v.dt,
                    Tel = v.Tel,
                    FormedTel = v.FormedTel,
                    ReceiverTel = v.ReceiverTel
                });
            }

            var ev = PhoneDetailCalled;
            if (ev != null)
            {
                if (_eventDispatcher != null)
                {
                    _eventDispatcher.Invoke(new Action(() => { ev(this, list); }));
                }
                else
                {
                    ev(this, list);
                }
            }
        }
        #endregion

        #region ガンジス＞CTI連携用イベント
        /// <summary>
        /// These delegates are hidden from COM. COM clients receive the events through IEvents,
        /// whose member names and signatures match these events as ComSourceInterfaces requires.
        /// </summary>
        [ComVisibleAttribute(false)]
        public delegate void PhoneCalledDelegate(CTIManager sender, CTIInfo info);
        public event PhoneCalledDelegate PhoneCalled;

        [ComVisibleAttribute(false)]
        public delegate void PhoneDetailCalledDelegate(CTIManager sender, CTIObj obj);
        public event PhoneDetailCalledDelegate PhoneDetailCalled;

        #endregion

        #region プロパティ
        private Type TtargetClass { get; set; }

        #endregion
    }
}
