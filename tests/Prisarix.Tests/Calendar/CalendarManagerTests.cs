/*
 * Tests how CalendarManager lists a day's entries on a migrated, seeded database. SetUp logs in,
 * loads the tables and stores a "CalendarItem" setting that maps Date1 to the date and Text1 to
 * the title, with a Green foreground. The tests show that the manager keeps what it has read: a
 * record added later or a changed setting appears only after Refresh. The "Core database"
 * collection keeps these tests from running alongside other tests that use the same database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Calendar;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Setting;
using Prisarix.Tests.Core;
using Xunit;

namespace Prisarix.Tests.Calendar;

/// <summary>
/// The calendar's entries of a day, read by CalendarManager from the records of the table that
/// the "CalendarItem" setting names.
/// </summary>
[Collection("Core database")]
public class CalendarManagerTests
{
    /// <summary>
    /// Midnight of the day under test; the records are placed relative to it.
    /// </summary>
    private static readonly DateTime Day = new(2024, 3, 15);

    /// <summary>
    /// Migrates and seeds, registers the services and logs in, then loads the tables. The calendar
    /// setting is added afterwards and needs the Id of the single seeded table.
    /// </summary>
    private static IContainer SetUp()
    {
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        container.Register<ICalendarManager, CalendarManager>(Reuse.Singleton);
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<TableMain>().Initialize();

        using (var context = new PrisarixEntities())
        {
            // The seed creates exactly one table, so Single finds it. The setting points at that
            // table's Date1 and Text1 terms.
            var setting = new CalendarSettingItem
            {
                Order = 1, IsEnabled = true, TableId = context.Tables.Single().Id,
                DateTermName = TermNames.Date1, TitleTermName = TermNames.Text1, Foreground = "Green",
            };
            context.Configurations.Add(new Configuration
            {
                Name = "CalendarItem",
                Value = JsonSerializer.Serialize(new List<CalendarSettingItem> { setting }, Globals.JsonOptions),
            });
            context.SaveChanges();
        }
        return container;
    }

    private static void AddRecord(DateTime date, string title)
    {
        using var context = new PrisarixEntities();
        // AddAndSave saves a new record first. The date and title are set afterwards and need the
        // second SaveChanges.
        var info = new EntityAddRemove(context).AddAndSave(context.Tables.Single());
        info.Date1 = date;
        info.Text1 = title;
        context.SaveChanges();
    }

    [WindowsFact]
    public void The_records_of_a_day_are_listed_with_their_titles()
    {
        using var database = new CoreDatabase();
        var container = SetUp();
        // 10:00 and midnight of Day both count as Day, and the record dated the next day is left
        // out.
        AddRecord(Day.AddHours(10), "面談");
        AddRecord(Day, "");
        AddRecord(Day.AddDays(1), "説明会");

        var items = container.Resolve<ICalendarManager>().GetRecordOfDate(Day);

        // An empty title is shown as "タイトル未設定". Entries come in the order they were added, not by
        // time: the 10:00 record is listed before the midnight one.
        Assert.Equal(new[] { "面談", "タイトル未設定" }, items.Select(x => x.Title));
        Assert.All(items, x => Assert.Equal("Green", x.Foreground));
    }

    [WindowsFact]
    public void A_record_added_after_the_month_was_read_shows_after_Refresh()
    {
        using var database = new CoreDatabase();
        var container = SetUp();
        var manager = container.Resolve<ICalendarManager>();
        AddRecord(Day, "面談");
        Assert.Single(manager.GetRecordOfDate(Day));

        AddRecord(Day, "説明会");
        // Still one entry, because the first call read the day's records and kept them.
        Assert.Single(manager.GetRecordOfDate(Day));
        manager.Refresh();

        Assert.Equal(new[] { "面談", "説明会" }, manager.GetRecordOfDate(Day).Select(x => x.Title));
    }

    [WindowsFact]
    public void A_changed_setting_shows_after_Refresh()
    {
        using var database = new CoreDatabase();
        var container = SetUp();
        var manager = container.Resolve<ICalendarManager>();
        AddRecord(Day, "面談");
        Assert.Equal("Green", manager.GetRecordOfDate(Day).Single().Foreground);

        using (var context = new PrisarixEntities())
        {
            var configuration = context.Configurations.Single(x => x.Name == "CalendarItem");
            var settings = JsonSerializer.Deserialize<List<CalendarSettingItem>>(configuration.Value, Globals.JsonOptions);
            settings[0].Foreground = "Red";
            configuration.Value = JsonSerializer.Serialize(settings, Globals.JsonOptions);
            context.SaveChanges();
        }
        // Refresh reads the stored setting again, so the new colour replaces Green.
        manager.Refresh();

        Assert.Equal("Red", manager.GetRecordOfDate(Day).Single().Foreground);
    }
}
