/*
 * Tests the nuisance list and the call history as they are saved to CSV files in a temporary
 * folder. xUnit makes a new instance for each test, so each test gets its own GUID-named folder,
 * and Dispose deletes it. The checks that matter read through a newly built manager, so they see
 * what reached the file rather than what an earlier instance holds in memory.
 */
using System;
using System.IO;
using Prisarix.CTI.Models;
using Xunit;

namespace Prisarix.Tests.CTI;

/// <summary>
/// The nuisance list and the call history, kept in their CSV files.
/// </summary>
public sealed class CallListTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "cti-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
    }

    /// <summary>
    /// The path is set before Load, so the list is read from this test's folder. Each call gives a
    /// manager that sees only what earlier managers saved there.
    /// </summary>
    private NuisanceManager NewNuisanceManager()
    {
        var manager = new NuisanceManager();
        manager.SetFilePath(Path.Combine(_folder, "NuisanceTelList.csv"));
        manager.Load();
        return manager;
    }

    [Fact]
    public void A_listed_number_is_a_nuisance_call_however_it_is_written_until_removed()
    {
        NewNuisanceManager().AddRecord(new NuisanceTel { TelNumber = "03-1234-5678", Name = "勧誘" });

        // A manager loaded from the file still knows the number, so AddRecord saved it. Numbers
        // are compared as written digits: "03-1234-5678" matches "0312345678", one changed last
        // digit does not, and "非通知" matches nothing.
        var nuisance = NewNuisanceManager();
        Assert.True(new IncomingCall(nuisance) { TelNumber = "0312345678" }.IsNuisanceCall);
        Assert.False(new IncomingCall(nuisance) { TelNumber = "0312345679" }.IsNuisanceCall);
        Assert.False(new IncomingCall(nuisance) { TelNumber = "非通知" }.IsNuisanceCall);

        // The same number again is not listed twice.
        nuisance.AddRecord(new NuisanceTel { TelNumber = "(03)1234-5678" });
        // "(03)1234-5678" has the same digits as the listed number, so the list still holds one
        // entry.
        Assert.Single(nuisance.NuisanceTelList);

        // Removing by "03 1234 5678" also reaches the file, so a freshly loaded manager no longer
        // flags the number.
        nuisance.RemoveRecordOnTelNumber("03 1234 5678");
        Assert.False(new IncomingCall(NewNuisanceManager()) { TelNumber = "0312345678" }.IsNuisanceCall);
    }

    [Fact]
    public void The_history_keeps_received_calls_newest_first()
    {
        var nuisance = NewNuisanceManager();
        var path = Path.Combine(_folder, "IncomingCalls2.csv");
        var history = new IncomingCallManager(nuisance) { FilePath = path };
        var received = new DateTime(2024, 5, 1, 9, 30, 0);
        history.AddIncomingRecord(new IncomingCall(nuisance)
        {
            SerialNumber = "41", DateTime = received, TelNumber = "0312345678", Name = "山田, 太郎",
            GroupName = "山田商店", Category = "お得意様", No = "1000", IsPrisarixRecord = true, TableId = 3, BaseId = 42,
        });
        // The second call is five minutes later and has no TableId or BaseId.
        history.AddIncomingRecord(new IncomingCall(nuisance) { SerialNumber = "42", DateTime = received.AddMinutes(5), TelNumber = "非通知", Name = "非通知" });

        var reloaded = new IncomingCallManager(nuisance) { FilePath = path };
        reloaded.LoadHistory();

        // After the reload, the later call "42" comes before "41", so the order is newest first
        // and not the order in which the calls were added.
        Assert.Equal(new[] { "42", "41" }, new[] { reloaded.IncomingCallList[0].SerialNumber, reloaded.IncomingCallList[1].SerialNumber });
        var call = reloaded.IncomingCallList[1];
        // The name "山田, 太郎" contains a comma and still reads back whole, together with the flag
        // and both nullable ids.
        Assert.Equal((received, "0312345678", "山田, 太郎", "山田商店", "お得意様", "1000", true, (int?)3, (int?)42),
            (call.DateTime, call.TelNumber, call.Name, call.GroupName, call.Category, call.No, call.IsPrisarixRecord, call.TableId, call.BaseId));
        // A BaseId that was never set reads back as null, not 0.
        Assert.Null(reloaded.IncomingCallList[0].BaseId);

        // Clearing also empties the file, as a third manager loading the same path finds nothing.
        reloaded.ClearIncomingRecord();
        var cleared = new IncomingCallManager(nuisance) { FilePath = path };
        cleared.LoadHistory();
        Assert.Empty(cleared.IncomingCallList);
    }
}
