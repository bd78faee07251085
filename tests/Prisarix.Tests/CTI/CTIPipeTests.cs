using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using NamedPipeWrapper;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using Prisarix.Tests.Core;
using Xunit;
using AnsweringSide = Prisarix.Remote.ProcessComunication;

namespace Prisarix.Tests.CTI;

/// <summary>
/// The CTI's pipe to the main program (pipePrisarixCommunicationA): a received caller number goes
/// out as a query, and the main program's reply comes back to a notify manager with its records.
/// The main program's answering side is played here by a pipe client that answers as 048's
/// Remote/ProcessComunication does. ContainerLocator.Container is shared, so this joins the
/// collection of the other tests that set it. The second test answers with 048's own side.
/// </summary>
[Collection("Core database")]
public class CTIPipeTests
{
    private sealed class ReceivedCall : INotifyManager, INotifyManagerFactory
    {
        public TaskCompletionSource<List<NotifyData>> Records { get; } = new();
        public List<ReceiverTel> ReceiverTelList { get; set; }
        public List<NotifyItem> NotifyItemList { get; set; } = new();
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; }
        public string 電話番号 { get; set; } = "";
        public string FormedTel_DELETE { get; set; } = "";
        public string 受信側電話番号1 { get; set; } = "";

        public INotifyManager Create() => this;

        public Task ProcessReceivedTelAsync(List<NotifyData> list)
        {
            Records.TrySetResult(list);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task Caller_number_goes_to_the_main_program_and_its_records_come_back()
    {
        var call = new ReceivedCall();
        var container = new Container();
        container.RegisterInstance<INotifyManagerFactory>(call);
        ContainerLocator.Container = container;

        var cti = ProcessComunication.Instance;
        cti.StartServerA();

        var query = new TaskCompletionSource<CTIComunicationData>();
        var mainProgram = new NamedPipeClient<CTIComunicationData>(ProcessComunication.PIPE_NAME_A, ".");
        mainProgram.ServerMessage += (connection, data) =>
        {
            query.TrySetResult(data);
            if (data.CommunicatoinType != CommunicatoinTypes.QUERY) return;
            connection.PushMessage(new CTIComunicationData
            {
                CommunicatoinType = CommunicatoinTypes.Reply,
                OriginalPhoneData = data.OriginalPhoneData,
                NotifyDataList = [new NotifyData { Value1 = "山田 太郎", Tel = data.OriginalPhoneData!.Tel, TableId = 1, BaseId = 42 }],
            });
        };
        try
        {
            mainProgram.Start();
            mainProgram.WaitForConnection(10_000);
            for (var i = 0; i < 100 && cti.ServerA!.ConnectionsCount == 0; i++) await Task.Delay(50);

            cti.PushMessageFromServerA("0312345678", "0776000000", "03-1234-5678");

            var sent = await query.Task.WaitAsync(System.TimeSpan.FromSeconds(10));
            Assert.Equal(CommunicatoinTypes.QUERY, sent.CommunicatoinType);
            Assert.Equal(("0312345678", "0776000000", "03-1234-5678"),
                (sent.OriginalPhoneData!.Tel, sent.OriginalPhoneData.ReceiverTel, sent.OriginalPhoneData.FormedTel));

            var records = await call.Records.Task.WaitAsync(System.TimeSpan.FromSeconds(10));
            var record = Assert.Single(records);
            Assert.Equal(("山田 太郎", 1, 42), (record.Value1, record.TableId, record.BaseId));
            Assert.Equal("0312345678", call.電話番号);
            Assert.Equal("0776000000", call.受信側電話番号1);
        }
        finally
        {
            mainProgram.Stop();
            cti.StopServerA();
        }
    }

    /// <summary>
    /// The ご縁帳 push sends its record on pipe B to the ご縁帳 program (played here by pipe
    /// clients), each record once. The test button with pipe B running (ライブラリ連携): SendEvmeto
    /// gets the test data with the typed ID as MainViewManager.TrySendEvmeto builds it, and its
    /// record is the first the program gets; a call with pipe B running goes out in the feed only
    /// (played here by one push with the call's serial number), the next message. A call with pipe
    /// B stopped (after ライブラリ連携 was started and stopped), whose record NotifyManager's feed did
    /// not carry: SendEvmeto starts pipe B, and the record reaches the program that connects when
    /// it opens, whether it was already waiting for the pipe or connects right after. Where that
    /// pipe is stopped and started again (ライブラリ連携) before a client connects, the waiting record
    /// is dropped, and the next record, with the program connected, goes out at once.
    /// </summary>
    [Fact]
    public async Task An_evmeto_record_goes_out_once_from_the_test_button_and_with_pipe_B_stopped()
    {
        var container = new Container();
        container.RegisterInstance<INotifyManagerFactory>(new ReceivedCall());
        ContainerLocator.Container = container;
        var cti = ProcessComunication.Instance;
        var evmeto = new EvmetoManager();
        var received = new BlockingCollection<CTIComunicationData>();
        var clients = new List<NamedPipeClient<CTIComunicationData>>();
        NamedPipeClient<CTIComunicationData> StartEvmetoProgram()
        {
            var client = new NamedPipeClient<CTIComunicationData>("pipePrisarixCommunicationB", ".");
            client.ServerMessage += (connection, data) => received.Add(data);
            clients.Add(client);
            client.Start();
            return client;
        }
        try
        {
            cti.StartServerB();
            StartEvmetoProgram().WaitForConnection(10_000);
            for (var i = 0; i < 100 && cti.ServerB!.ConnectionsCount == 0; i++) await Task.Delay(50);

            var trial = new NotifyDataUtils(null!, null!, new PhoneUtils()).GetTryingNotifyData();
            (trial.Ex1, trial.ClickType) = ("5678", Prisarix.CTIComunication.TitleClickMethods.EvmetoOpenURL);
            evmeto.SendEvmeto("077-999-9999", "回線1受信", trial);
            cti.PushMessageFromServerB([new NotifyInvokeData { SerialNumber = "42", Name = "山田 花子", Ex1 = "1234", Tel = "0312345678" }]);

            Assert.True(received.TryTake(out var sent, 10_000));
            Assert.Equal(CommunicatoinTypes.invokeNotify, sent.CommunicatoinType);
            var item = Assert.Single(sent.Items!);
            Assert.Equal(("見本 太郎", "5678", "077-999-9999"), (item.Name, item.Ex1, item.ReceiverTel));
            Assert.True(received.TryTake(out sent, 10_000));
            Assert.Equal("42", Assert.Single(sent.Items!).SerialNumber);

            var call = new NotifyData
            {
                Value1 = "山田 花子", Ex1 = "1234", Tel = "0312345678", ClickType = Prisarix.CTIComunication.TitleClickMethods.EvmetoOpenURL,
            };
            clients[0].Stop();
            cti.StopServerB();
            StartEvmetoProgram();
            evmeto.SendEvmeto("0776000000", "回線1受信", call);
            Assert.True(received.TryTake(out sent, 10_000));
            item = Assert.Single(sent.Items!);
            Assert.Equal(("山田 花子", "1234", "0776000000"), (item.Name, item.Ex1, item.ReceiverTel));

            clients[1].Stop();
            cti.StopServerB();
            evmeto.SendEvmeto("0776000000", "回線1受信", call);
            StartEvmetoProgram();
            Assert.True(received.TryTake(out sent, 10_000));
            Assert.Equal("1234", Assert.Single(sent.Items!).Ex1);

            clients[2].Stop();
            cti.StopServerB();
            var waiting = System.Diagnostics.Stopwatch.StartNew();
            evmeto.SendEvmeto("0776000000", "回線1受信", call);
            cti.StopServerB();
            cti.StartServerB();
            StartEvmetoProgram().WaitForConnection(5_000);
            for (var i = 0; i < 100 && cti.ServerB!.ConnectionsCount == 0; i++) await Task.Delay(50);
            call.Ex1 = "1235";
            evmeto.SendEvmeto("0776000000", "回線1受信", call);
            Assert.True(received.TryTake(out sent, 3_000));
            Assert.Equal("1235", Assert.Single(sent.Items!).Ex1);
            Assert.False(received.TryTake(out _, 11_000 - (int)waiting.ElapsedMilliseconds));
        }
        finally
        {
            clients.ForEach(client => client.Stop());
            cti.StopServerB();
        }
    }

    /// <summary>
    /// 048's answering side looks the number up in PostgreSQL (PrisarixEntities, so Windows only).
    /// Both sides are made anew, so that they resolve this test's container.
    /// </summary>
    [WindowsFact]
    public async Task Caller_number_is_answered_with_the_matching_record_from_the_database()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        TermMain.Instance.ReloadTermMain();
        using (var context = new PrisarixEntities())
        {
            // CTI on, matched on Text1 (term slot 1), showing Text2.
            var cti = new CTISetting { IsEnabledCTI = true, Value1 = "{Text2}" };
            cti.TermSetList.Add(new TermSet { TermList = { new TermWithId { TermId = 1 } } });
            context.Tables.Single().Ex = new TableExtra { CTISetting = cti };
            context.SaveChanges();
        }
        var container = Prisarix.Portal.PortalContainer.Create();
        var call = new ReceivedCall();
        container.RegisterInstance<INotifyManagerFactory>(call);
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<GeneralMain>().GeneralSetting = new GeneralSetting();
        container.Resolve<TableMain>().Initialize();

        int tableId, baseId;
        using (var context = new PrisarixEntities())
        {
            var table = context.Tables.Single();
            var add = new EntityAddRemove(context);
            var info = add.AddAndSave(table);
            (info.Text1, info.Text2) = ("03-1234-5678", "山田 太郎");
            add.AddAndSave(table).Text1 = "0312349999";
            context.SaveChanges();
            (tableId, baseId) = (table.Id, info.BaseId);
        }

        var cti2 = new ProcessComunication();
        var answering = new AnsweringSide();
        cti2.StartServerA();
        try
        {
            answering.StartClientPipeA();
            answering.ClientA!.WaitForConnection(10_000);
            for (var i = 0; i < 100 && cti2.ServerA!.ConnectionsCount == 0; i++) await Task.Delay(50);

            cti2.PushMessageFromServerA("0312345678", "0776000000", "03-1234-5678");

            var records = await call.Records.Task.WaitAsync(System.TimeSpan.FromSeconds(10));
            var record = Assert.Single(records);
            Assert.Equal(("山田 太郎", "0312345678", tableId, baseId), (record.Value1, record.Tel, record.TableId, record.BaseId));
        }
        finally
        {
            answering.ClientA?.Stop();
            cti2.StopServerA();
        }
    }
}
