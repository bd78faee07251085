/*
 * Seeds a Prisarix database in one of two ways: by importing a folder of CSV exports, or by
 * building a fixed set of default records in code. Each public entry point opens a
 * PrisarixEntities context, using either the default connection or a given connection string. It
 * then passes the context to a private routine that adds roles and accounts first and saves them,
 * fills in the remaining data, saves again, and calls ServerUtils.RestartIds on the same target.
 * Term numbering state lives in static fields, so every instance shares it.
 */
using System;
using DryIoc;

using Prisarix.Config.Utils;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;

namespace Prisarix.Initializer.Setup;

/// <summary>
/// データベース構築クラス
/// </summary>
public partial class SetupDatabase : ISetupDatabase {
  /// <summary>
  /// These services are resolved from the container when the instance is constructed, so the
  /// container must already hold ExportImportUtils, ServerUtils and AccountUtils before a
  /// SetupDatabase is created.
  /// </summary>
  private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();
  private readonly ServerUtils _serverUtils = ContainerLocator.Container.Resolve<ServerUtils>();
  private readonly AccountUtils _accountUtils = ContainerLocator.Container.Resolve<AccountUtils>();

  
  /// <summary>
  /// Static, so its value is shared across all instances; SetupTerms overwrites it with a fresh
  /// block start before each record kind.
  /// </summary>
  private static int newTermNo;
  private static int newTotalNo;
  private static int newDisplayTermNo; 
  
  private static int configId;
  private static int periodId;
  private static int periodOrder;

  /// <summary>
  /// SetupDatabaseOnCSV
  /// </summary>
  public void SetupDatabaseOnCSV(string folderPath) {
    // The context is disposed only when this method returns, so RestartIds below runs after the
    // import has been saved but while the context is still open.
    using var context = new PrisarixEntities();
    SetupDatabaseOnCSVOnContext(context,folderPath);
    // Called without a connection string here, matching the default-connection context above; the
    // overload in the next method passes the caller's string so that both steps act on the same
    // database.
    _serverUtils.RestartIds();
  }

  /// <summary>
  /// SetupDatabaseOnCSVWithConnectionString
  /// </summary>
  public void SetupDatabaseOnCSVWithConnectionString(string connectionString,string folderPath) {
    using var context = new PrisarixEntities(connectionString);
    SetupDatabaseOnCSVOnContext(context, folderPath);
    _serverUtils.RestartIds(connectionString);
  }

  /// <summary>
  /// テストデータを作る
  /// </summary>
  private void SetupDatabaseOnCSVOnContext(PrisarixEntities context, string folderPath) {
    // The flag stays raised for the whole import and is cleared only after the final SaveChanges.
    Globals.IsCreatingDatabase = true;
    
    // Roles and accounts are added and saved before any CSV is read, so they are already stored
    // when the imports run.
    SetAccountsAndRoles(context);
    context.SaveChanges();
    
    // Each path is built by appending a fixed file name that starts with a backslash: a folderPath
    // of D:\seed gives D:\seed\Table.csv, while D:\seed\ gives a doubled separator.
    _exportImportUtils.ImportTable(context, folderPath + @"\Table.csv", true, false);
    _exportImportUtils.ImportDisplaySet(context, folderPath + @"\DisplaySet.csv", true, false);
    _exportImportUtils.ImportTerm(context, folderPath + @"\Term.csv", true);
    _exportImportUtils.ImportDisplayTerm(context, folderPath + @"\DisplayTerm.csv", true, false, false, null);
    _exportImportUtils.ImportTotal(context, folderPath + @"\Total.csv", true, false);
    
    _exportImportUtils.ImportCategory(context, folderPath + @"\Category.csv", true, false);
    _exportImportUtils.ImportCategorySet(context, folderPath + @"\CategorySet.csv", true, false);
    // CateSetCate rows join a Category to a CategorySet, as the in-code seeding below shows, and
    // they are imported after both of those tables.
    _exportImportUtils.ImportCateSetCate(context, folderPath + @"\CateSetCate.csv", true);
    _exportImportUtils.ImportDependercyCategoryItem(context, folderPath + @"\DependercyCategoryItem.csv", true, false);

    _exportImportUtils.ImportConfig(context, folderPath + @"\Config.csv", true, false);
    _exportImportUtils.ImportAutoNumber(context, folderPath + @"\AutoNumber.csv", true);    
    // Unlike the other imports, this call takes the folder itself rather than a single file path.
    _exportImportUtils.ImportReportItemWithReportFile(context, folderPath, true);

    // A final SaveChanges commits whatever the imports left pending on the context before the flag
    // is cleared.
    context.SaveChanges();
    Globals.IsCreatingDatabase = false;
  }


  /// <summary>
  /// Passes PrisarixEntities.ConnectionString so that the routine always has a string to hand to
  /// RestartIds at the end.
  /// </summary>
  public void SetupNormalDatabase() {
    using var context = new PrisarixEntities();
    SetupNormalDatabaseOnContext(context, PrisarixEntities.ConnectionString);
  }

  public void SetupNormalDatabaseWithConnectionString(string connectionString) {
    using var context = new PrisarixEntities(connectionString);
    SetupNormalDatabaseOnContext(context, connectionString);
  }

  /// <summary>
  /// SetupNormalDatabase
  /// </summary>
  private void SetupNormalDatabaseOnContext(PrisarixEntities context,string connectionString) {
    // Uses the same account and role seeding as the CSV path, saved on its own before the in-code
    // records are built.
    SetAccountsAndRoles(context);
    context.SaveChanges();
    
    SetupCategorys(context);
    
    // SetupTerms runs before the display-term and table steps and reassigns the static term
    // counter for each record kind.
    SetupTerms(context);
    SetupDisplayTerms_DisplaySets(context);
    SetTables(context);

    SetScriptItem(context);

    SetGeneralSetting(context);
    SetCalendarSetting(context);
    SetConditionRootSetting(context); 
    SetAllocationRootSetting(context);
    SetTextParseRootSetting(context);
    SetDesignedExportRootSetting(context); 
    SetReportSetting(context); 


    SetPeriodSetting(context); 
    SetTabViewSetting(context);
    
    // Applied once to the whole context, after every Set step has added its records and before the
    // single final save.
    EntityUtils.ModifyEntities(context);

    context.SaveChanges();

    // RestartIds is called inside this routine with the string passed in, whereas the CSV path
    // calls it from its public wrappers.
    _serverUtils.RestartIds(connectionString);
  }


  #region アカウント、ロール
  
  /// <summary>
  /// Adds three roles and two accounts that share one timestamp, so each row's CreatedAt equals its
  /// UpdatedAt. CreatedBy and UpdatedBy all point at Id 1, the admin account created here.
  /// </summary>
  private void SetAccountsAndRoles(PrisarixEntities context) {
    var datetime = DateTime.Now;

    // Permissions narrow by role: 管理 has all five flags, 入力 drops Config, and 閲覧 drops Input as
    // well; Read, Backup and Export stay on for all three.
    var roleAdmin = new Role {
      Title = "管理",
      IsEnabled = true,
      Order = 1,
      CreatedAt = datetime,
      CreatedBy = 1,
      UpdatedAt = datetime,
      UpdatedBy = 1,
      Securables = new Securable {
        Input = true, Read = true, Backup = true, Config = true, Export = true
      }
    };
    context.Roles.Add(roleAdmin);
    
    var roleInput = new Role {
      Title = "入力",
      IsEnabled = true,
      Order = 2,
      CreatedAt = datetime,
      CreatedBy = 1,
      UpdatedAt = datetime,
      UpdatedBy = 1,
      Securables = new Securable {
        Input = true, Read = true, Backup = true, Config = false, Export = true
      }
    };
    context.Roles.Add(roleInput);
    
    var roleRead = new Role {
      Title = "閲覧",
      IsEnabled = true,
      Order = 3,
      CreatedAt = datetime,
      CreatedBy = 1,
      UpdatedAt = datetime,
      UpdatedBy = 1,
      Securables = new Securable {
        Input = false, Read = true, Backup = true, Config = false, Export = true
      }
    };
    context.Roles.Add(roleRead);

    // Accounts take fixed Ids 1 and 2, and each account's Order matches its Id.
    var accountAdmin = new Account {
      Id = 1,
      Name = "Admin",
      Order = 1,
      IsDefault = false,
      IsActive = true,
      Role = roleAdmin,
      CreatedAt = datetime,
      CreatedBy = 1,
      UpdatedAt = datetime,
      UpdatedBy = 1,
      AccountOther = new AccountOther {
        Password = _accountUtils.GetHashPassword("")
      },
      Ex = new AccountExtra(),
    };
    context.Accounts.Add(accountAdmin);

    // Only this account is marked IsDefault; it is linked to roleAdmin, the same role as account
    // 1.
    var accountUser = new Account {
      Id = 2,
      Name = "ユーザー",
      Order = 2,
      IsDefault = true,
      IsActive = true,
      Role = roleAdmin,
      CreatedAt = datetime,
      CreatedBy = 1,
      UpdatedAt = datetime,
      UpdatedBy = 1,
      AccountOther = new AccountOther {
        Password = _accountUtils.GetHashPassword("")
      },
      Ex = new AccountExtra(),
    };
    context.Accounts.Add(accountUser);
  }

  #endregion アカウント、ロール

  #region 分類項目
  
  /// <summary>
  /// Builds five categories and three sets but adds only the CateSetCate join rows. Entity
  /// Framework also tracks the categories and sets reached through each join's navigation
  /// properties, so they are inserted along with the joins.
  /// </summary>
  private static void SetupCategorys(PrisarixEntities context) {
    var cate0 = new Category {
      Id = 1, Title = "", Color = "#FF0000", Furigana = "", Description = "空です。元になるカテゴリー"
    };
    var cate1 = new Category {
      Id = 2, Title = "分類A", Color = Globals.ForegroundDefaultColor, Furigana = "ぶんるいA"
      
    };
    var cate2 = new Category {
      Id = 3, Title = "分類B", Color = "#00FF00", Furigana = "ぶんるいB"
    };
    var cate3 =  new Category {
      Id = 4, Title = "分類C", Color = Globals.ForegroundDefaultColor, Furigana = "ぶんるいC"
    };
    var cate4 = new Category {
      Id = 5, Title = "分類D", Color = Globals.ForegroundDefaultColor, Furigana = "ぶんるいD"
    };

    var cates1 = new CategorySet {
      Id = 1, Title = "分類セット1", Order = 1, Description = "分類セット1の解説"
    };
    var cates2 = new CategorySet {
      Id = 2, Title = "分類セット2", Order = 2, Description = "分類セット1に依存します"
    };
    var cates3 = new CategorySet {
      Id = 3, Title = "分類セット3", Order = 3, Description = "分類セット2に依存します"
    };
    // Resulting membership: set 1 holds categories 1 and 2, set 2 holds 3 and 4, and set 3 holds
    // 5, with Order giving each category's position inside its set.
    var set11 = new CateSetCate {
      Category = cate0, CategorySet = cates1, Order = 1
    };
    var set12 = new CateSetCate {
      Category = cate1, CategorySet = cates1, Order = 2
    };
    var set21 = new CateSetCate {
      Category = cate2, CategorySet = cates2, Order = 1
    };
    var set22 = new CateSetCate {
      Category = cate3, CategorySet = cates2, Order = 2
    };
    var set31 = new CateSetCate {
      Category = cate4, CategorySet = cates3, Order = 1
    };

    context.CateSetCates.Add(set11);
    context.CateSetCates.Add(set12);
    context.CateSetCates.Add(set21);
    context.CateSetCates.Add(set22);
    context.CateSetCates.Add(set31);
  }
  
  /// <summary>
  /// Builds the same category Ids and set membership as SetupCategorys, but links categories
  /// through each set's Categorys collection and adds the sets directly. It creates no CateSetCate
  /// rows and gives the sets no Order or Description.
  /// </summary>
  private static void SetupCategorys_DELETE(PrisarixEntities context) {
    var cate0 = new Category {
      Id = 1, Title = "テスト1", Color = "#FF0000", Furigana = "てすと1", Description = "元になるカテゴリー"
    };
    var cate1 = new Category { Id = 2, Title = "テスト2", Color = Globals.ForegroundDefaultColor };
    var cate2 = new Category { Id = 3, Title = "テスト3", Color = "#00FF00", Furigana = "てすと3"};
    var cate3 = new Category { Id = 4, Title = "テスト4", Color = Globals.ForegroundDefaultColor };
    var cate4 = new Category { Id = 5, Title = "テスト5", Color = Globals.ForegroundDefaultColor };

    var cates1 = new CategorySet { Id = 1 };
    cates1.Categorys.Add(cate0);
    cates1.Categorys.Add(cate1);
    var cates2 = new CategorySet { Id = 2 };
    cates2.Categorys.Add(cate2);
    cates2.Categorys.Add(cate3);
    var cates3 = new CategorySet { Id = 3 };
    cates3.Categorys.Add(cate4);

    context.CategorySets.Add(cates1);
    context.CategorySets.Add(cates2);
    context.CategorySets.Add(cates3);
  }
  

  /// <summary>
  /// Each row names a source category within a source set and a target category; all six targets
  /// are category 1 or 2, and category 5 appears as a source under both set 2 and set 3.
  /// </summary>
  private static void SetupDependercyCategoryItems(PrisarixEntities context) {
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 1, SourceCategorySetId = 2, SourceCategoryId = 3, TargetCategoryId = 1
    });
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 2, SourceCategorySetId = 2, SourceCategoryId = 5, TargetCategoryId = 1
    });
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 3, SourceCategorySetId = 2, SourceCategoryId = 4, TargetCategoryId = 2
    });
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 4, SourceCategorySetId = 2, SourceCategoryId = 5, TargetCategoryId = 2
    });
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 5, SourceCategorySetId = 3, SourceCategoryId = 5, TargetCategoryId = 1
    });
    context.DependercyCategoryItems.Add(new DependercyCategoryItem {
      Id = 6, SourceCategorySetId = 3, SourceCategoryId = 4, TargetCategoryId = 2
    });
  }
  
  #endregion 分類

  #region 項目

  /// <summary>
  /// Each record kind gets its own block of 300 term numbers: A starts at 0, B at 300, and so on up
  /// to Z at 7500. Kinds and their start values must stay paired; a kind that produced more than
  /// 300 terms would run into the next block.
  /// </summary>
  private static void SetupTerms(PrisarixEntities context) {
    // Assigning the start before each call means a kind never continues from where the previous
    // kind stopped; for example, however many terms A produces, B still begins at 300.
    newTermNo = 0;
    SetTerms(context, InfoTypes.A);

    newTermNo = 300;
    SetTerms(context, InfoTypes.B);

    newTermNo = 600;
    SetTerms(context, InfoTypes.C);

    newTermNo = 900;
    SetTerms(context, InfoTypes.D);

    newTermNo = 1200;
    SetTerms(context, InfoTypes.E);

    newTermNo = 1500;
    SetTerms(context, InfoTypes.F);

    newTermNo = 1800;
    SetTerms(context, InfoTypes.G);

    newTermNo = 2100;
    SetTerms(context, InfoTypes.H);

    newTermNo = 2400;
    SetTerms(context, InfoTypes.I);

    newTermNo = 2700;
    SetTerms(context, InfoTypes.J);

    // Block starts are 300 times the kind's position counted from A = 0, so K, the eleventh kind,
    // starts at 10 × 300 = 3000.
    newTermNo = 3000;
    SetTerms(context, InfoTypes.K);
    
    newTermNo = 3300;
    SetTerms(context, InfoTypes.L);

    newTermNo = 3600;
    SetTerms(context, InfoTypes.M);

    newTermNo = 3900;
    SetTerms(context, InfoTypes.N);

    newTermNo = 4200;
    SetTerms(context, InfoTypes.O);

    newTermNo = 4500;
    SetTerms(context, InfoTypes.P);

    newTermNo = 4800;
    SetTerms(context, InfoTypes.Q);

    newTermNo = 5100;
    SetTerms(context, InfoTypes.R);

    newTermNo = 5400;
    SetTerms(context, InfoTypes.S);

    newTermNo = 5700;
    SetTerms(context, InfoTypes.T);

    newTermNo = 6000;
    SetTerms(context, InfoTypes.U);

    newTermNo = 6300;
    SetTerms(context, InfoTypes.V);

    newTermNo = 6600;
    SetTerms(context, InfoTypes.W);

    newTermNo = 6900;
    SetTerms(context, InfoTypes.X);

    newTermNo = 7200;
    SetTerms(context, InfoTypes.Y);

    newTermNo = 7500;
    SetTerms(context, InfoTypes.Z);
  }

  #endregion
  
}
