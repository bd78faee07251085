using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;

namespace Prisarix.Tests.Core;

/// <summary>
/// The least that the program needs in a new database to log in and add a record of type A: a
/// role, an account with its password, a display set, the table of type A and its 221 terms, one
/// for each field slot in TermNames order. And the container entries that EntityAddRemove,
/// AccountMain and TableMain resolve.
/// </summary>
public static class CoreSeed
{
    public const string UserName = "admin";
    public const string Password = "secret";

    public static void Seed()
    {
        using var context = new PrisarixEntities();
        var role = new Role { Title = "管理者", Description = "", IsEnabled = true, Securables = new Securable(), Ex = new RoleExtra() };
        var account = new Account { Name = UserName, Memo = "", IsActive = true, Role = role, Ex = new AccountExtra() };
        context.Accounts.Add(account);
        context.AccountOthers.Add(new AccountOther { Account = account, Password = new AccountUtils().GetHashPassword(Password) });

        var displaySet = new DisplaySet { Title = "A", Description = "", UIEx = new UIDisplaySet(), Ex = new DisplaySetExtra() };
        context.Tables.Add(new Table
        {
            Order = 1, InfoType = InfoTypes.A, Title = "顧客",
            GridDisplaySet = displaySet, HistoryDisplaySet = displaySet, CombDisplaySet = displaySet,
            Ex = new TableExtra(),
        });
        for (var i = 0; i <= (int)TermNames.Period1; i++)
        {
            context.Terms.Add(new Term
            {
                Order = i, InfoType = InfoTypes.A, TermType = TermTypeOf(i), Name = (TermNames)i, Title = ((TermNames)i).ToString(),
                ExpressionOnNew = "", ExpressionOfSet = "", ExpressionOfGet = "",
                ScriptOnNew = "", ScriptOfSet = "", ScriptOfGet = "", Ex = new TermExtra(),
            });
        }
        context.SaveChanges();
    }

    /// <summary>
    /// A table of another type beside A, with its 221 terms numbered as the program's term list
    /// places them (300 to a type: type B's Text1 is term 301).
    /// </summary>
    public static void AddTable(InfoTypes infoType, string title)
    {
        using var context = new PrisarixEntities();
        var displaySet = new DisplaySet { Title = title, Description = "", UIEx = new UIDisplaySet(), Ex = new DisplaySetExtra() };
        context.Tables.Add(new Table
        {
            Order = (int)infoType + 1, InfoType = infoType, Title = title,
            GridDisplaySet = displaySet, HistoryDisplaySet = displaySet, CombDisplaySet = displaySet,
            Ex = new TableExtra(),
        });
        for (var i = 0; i <= (int)TermNames.Period1; i++)
        {
            context.Terms.Add(new Term
            {
                Id = (int)infoType * 300 + i + 1, Order = i, InfoType = infoType, TermType = TermTypeOf(i), Name = (TermNames)i, Title = ((TermNames)i).ToString(),
                ExpressionOnNew = "", ExpressionOfSet = "", ExpressionOfGet = "",
                ScriptOnNew = "", ScriptOfSet = "", ScriptOfGet = "", Ex = new TermExtra(),
            });
        }
        context.SaveChanges();
    }

    public static IContainer RegisterServices()
    {
        var container = new Container();
        container.Register<AccountUtils>(Reuse.Singleton);
        container.Register<IAccountMain, AccountMain>(Reuse.Singleton);
        container.Register<TableMain>(Reuse.Singleton);
        // TableMain's ribbon list reads whether the calendar is enabled (the default setting's).
        container.RegisterDelegate(_ => new GeneralMain { GeneralSetting = new GeneralSetting() }, Reuse.Singleton);
        container.Register<AutoNumberUtils>(Reuse.Singleton);
        ContainerLocator.Container = container;
        return container;
    }

    private static TermTypes TermTypeOf(int slot) => slot switch
    {
        < (int)TermNames.Num1 => TermTypes.Text,
        < (int)TermNames.Int1 => TermTypes.Decimal,
        < (int)TermNames.Check1 => TermTypes.Int,
        < (int)TermNames.Date1 => TermTypes.Check,
        < (int)TermNames.Time1 => TermTypes.Date,
        < (int)TermNames.Category1 => TermTypes.Time,
        < (int)TermNames.Period1 => TermTypes.Category,
        _ => TermTypes.Int,
    };
}
