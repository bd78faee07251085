/*
 * View model for a dialog that links checked records of one table to a caller record, either as
 * many-to-many children (ManyMany) or as parents (PManyMany). The constructor reloads the caller
 * record into a private PrisarixEntities. It then pre-checks the records already linked to it,
 * read from Base.Rights for children or Base.Lefts for parents. Set compares the checked base ids
 * with the existing BaseBase rows for that table type. It adds the missing links through
 * EntityAddRemove, removes the unchecked ones, saves once and asks the caller's combination view
 * to reload. Cancel and Close do nothing.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InfoGrid;
using Prisarix.InterfaceLibrary;
using Prisarix.SubWindow;
using Microsoft.EntityFrameworkCore;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Selector;

public class BothManyManySelectorMain : NotifyBase
{
  /// <summary>
  /// Every entity this class reads or changes is tracked by this context, so Set's single
  /// SaveChanges writes all pending additions, removals and table reassignments together.
  /// </summary>
  public PrisarixEntities Context { get; private set; }

  public IDialogService DialogService { get; private set; } = ContainerLocator.Container.Resolve<IDialogService>();

  /// <summary>
  /// Caller record as reloaded through Context rather than the instance passed in, so its Base
  /// navigations and new links are tracked by the same context that saves them.
  /// </summary>
  private InfoInterface CallerInfoAZ { get; }

  private Table _callerTable;
  public Table CallerTable { get => _callerTable; set => SetField(ref _callerTable, value); }

  private int _maxNumber;
  /// <summary>
  /// A value of -1 means no limit; any other value caps how many records Set accepts as checked.
  /// </summary>
  public int MaxNumber { get => _maxNumber; set => SetField(ref _maxNumber, value); }

  private Table _bothManyManyTable;
  public Table BothManyManyTable { get => _bothManyManyTable; set => SetField(ref _bothManyManyTable, value); }

  private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

  public ICombinationMain CallerCombinationMain { get; }

  private InfoGridModel _bothManyManyInfoGridModel;
  public InfoGridModel BothManyManyInfoGridModel { get => _bothManyManyInfoGridModel; set => SetField(ref _bothManyManyInfoGridModel, value); }

  public IInfoGridModel ManyManyBothInfoGridModelInCombinationView { get; set; }

  public RelationTypesForAddChild RelationType { get; set; }

  private string _message;
  public string Message { get => _message; set => SetField(ref _message, value); }

  /// <summary>
  /// Each dialog owns a new PrisarixEntities, so nothing is written until Set calls SaveChanges.
  /// </summary>
  public BothManyManySelectorMain(Table callerTable, InfoInterface callerInfoAZ, int tableId, IInfoGridModel infoGridModel, ICombinationMain callerCombinationMain, RelationTypesForAddChild relationTypesForAddChild, AddChildInfoProperty addChildInfoProperty)
  {
    Context = new PrisarixEntities();
    CallerTable = callerTable;
    RelationType = relationTypesForAddChild;
    MaxNumber = addChildInfoProperty.RelationTableWithDisplay.MaxNumber;
    // Only ManyMany and PManyMany are handled here; any other relation type makes the constructor
    // throw before anything is loaded.
    Message = RelationType switch
    {
      RelationTypesForAddChild.ManyMany => "チェックした記録が、複数 - 複数の子になります。",
      RelationTypesForAddChild.PManyMany => "チェックした記録が、複数 - 複数の親になります。",
      _ => throw new InvalidOperationException(),
    };

    // Looks the record up again by id and type; a null result means the record no longer exists in
    // the database, and the dialog refuses to open.
    CallerInfoAZ = EntityUtils.GetInfoInterfaceOnId(Context, callerInfoAZ.Id, callerInfoAZ.Type);
    if (CallerInfoAZ == null)
    {
      throw new InvalidOperationException("このコンビ画面で表示している記録を取得できませんでした。この記録は、すでに削除されているようです。");
    }

    BothManyManyTable = _tableMain.TableDict[tableId];

    ManyManyBothInfoGridModelInCombinationView = infoGridModel;

    CallerCombinationMain = callerCombinationMain;
    BothManyManyInfoGridModel = new InfoGridModel(BothManyManyTable, "");

    List<int> callerInfoBaseId = [];

    // For ManyMany the caller is the parent, so its current children come from Base.Rights. For
    // each entry, the record of BothManyManyTable's type is taken and its Id collected, and
    // entries without such a record are skipped.
    if (RelationType == RelationTypesForAddChild.ManyMany)
    {
      callerInfoBaseId = BothManyManyTable.InfoType switch
      {
        InfoTypes.A => CallerInfoAZ.Base.Rights.Where(x => x.A != null).Select(x => x.A.Id).ToList(),
        InfoTypes.B => CallerInfoAZ.Base.Rights.Where(x => x.B != null).Select(x => x.B.Id).ToList(),
        InfoTypes.C => CallerInfoAZ.Base.Rights.Where(x => x.C != null).Select(x => x.C.Id).ToList(),
        InfoTypes.D => CallerInfoAZ.Base.Rights.Where(x => x.D != null).Select(x => x.D.Id).ToList(),
        InfoTypes.E => CallerInfoAZ.Base.Rights.Where(x => x.E != null).Select(x => x.E.Id).ToList(),
        InfoTypes.F => CallerInfoAZ.Base.Rights.Where(x => x.F != null).Select(x => x.F.Id).ToList(),
        InfoTypes.G => CallerInfoAZ.Base.Rights.Where(x => x.G != null).Select(x => x.G.Id).ToList(),
        InfoTypes.H => CallerInfoAZ.Base.Rights.Where(x => x.H != null).Select(x => x.H.Id).ToList(),
        InfoTypes.I => CallerInfoAZ.Base.Rights.Where(x => x.I != null).Select(x => x.I.Id).ToList(),
        InfoTypes.J => CallerInfoAZ.Base.Rights.Where(x => x.J != null).Select(x => x.J.Id).ToList(),
        InfoTypes.K => CallerInfoAZ.Base.Rights.Where(x => x.K != null).Select(x => x.K.Id).ToList(),
        InfoTypes.L => CallerInfoAZ.Base.Rights.Where(x => x.L != null).Select(x => x.L.Id).ToList(),
        InfoTypes.M => CallerInfoAZ.Base.Rights.Where(x => x.M != null).Select(x => x.M.Id).ToList(),
        InfoTypes.N => CallerInfoAZ.Base.Rights.Where(x => x.N != null).Select(x => x.N.Id).ToList(),
        InfoTypes.O => CallerInfoAZ.Base.Rights.Where(x => x.O != null).Select(x => x.O.Id).ToList(),
        InfoTypes.P => CallerInfoAZ.Base.Rights.Where(x => x.P != null).Select(x => x.P.Id).ToList(),
        InfoTypes.Q => CallerInfoAZ.Base.Rights.Where(x => x.Q != null).Select(x => x.Q.Id).ToList(),
        InfoTypes.R => CallerInfoAZ.Base.Rights.Where(x => x.R != null).Select(x => x.R.Id).ToList(),
        InfoTypes.S => CallerInfoAZ.Base.Rights.Where(x => x.S != null).Select(x => x.S.Id).ToList(),
        InfoTypes.T => CallerInfoAZ.Base.Rights.Where(x => x.T != null).Select(x => x.T.Id).ToList(),
        InfoTypes.U => CallerInfoAZ.Base.Rights.Where(x => x.U != null).Select(x => x.U.Id).ToList(),
        InfoTypes.V => CallerInfoAZ.Base.Rights.Where(x => x.V != null).Select(x => x.V.Id).ToList(),
        InfoTypes.W => CallerInfoAZ.Base.Rights.Where(x => x.W != null).Select(x => x.W.Id).ToList(),
        InfoTypes.X => CallerInfoAZ.Base.Rights.Where(x => x.X != null).Select(x => x.X.Id).ToList(),
        InfoTypes.Y => CallerInfoAZ.Base.Rights.Where(x => x.Y != null).Select(x => x.Y.Id).ToList(),
        InfoTypes.Z => CallerInfoAZ.Base.Rights.Where(x => x.Z != null).Select(x => x.Z.Id).ToList(),
        _ => throw new InvalidOperationException(),
      };
    }
    else
    {
      // For PManyMany the caller is the child, so its current parents come from Base.Lefts,
      // filtered the same way by the table's InfoType.
      callerInfoBaseId = BothManyManyTable.InfoType switch
      {
        InfoTypes.A => CallerInfoAZ.Base.Lefts.Where(x => x.A != null).Select(x => x.A.Id).ToList(),
        InfoTypes.B => CallerInfoAZ.Base.Lefts.Where(x => x.B != null).Select(x => x.B.Id).ToList(),
        InfoTypes.C => CallerInfoAZ.Base.Lefts.Where(x => x.C != null).Select(x => x.C.Id).ToList(),
        InfoTypes.D => CallerInfoAZ.Base.Lefts.Where(x => x.D != null).Select(x => x.D.Id).ToList(),
        InfoTypes.E => CallerInfoAZ.Base.Lefts.Where(x => x.E != null).Select(x => x.E.Id).ToList(),
        InfoTypes.F => CallerInfoAZ.Base.Lefts.Where(x => x.F != null).Select(x => x.F.Id).ToList(),
        InfoTypes.G => CallerInfoAZ.Base.Lefts.Where(x => x.G != null).Select(x => x.G.Id).ToList(),
        InfoTypes.H => CallerInfoAZ.Base.Lefts.Where(x => x.H != null).Select(x => x.H.Id).ToList(),
        InfoTypes.I => CallerInfoAZ.Base.Lefts.Where(x => x.I != null).Select(x => x.I.Id).ToList(),
        InfoTypes.J => CallerInfoAZ.Base.Lefts.Where(x => x.J != null).Select(x => x.J.Id).ToList(),
        InfoTypes.K => CallerInfoAZ.Base.Lefts.Where(x => x.K != null).Select(x => x.K.Id).ToList(),
        InfoTypes.L => CallerInfoAZ.Base.Lefts.Where(x => x.L != null).Select(x => x.L.Id).ToList(),
        InfoTypes.M => CallerInfoAZ.Base.Lefts.Where(x => x.M != null).Select(x => x.M.Id).ToList(),
        InfoTypes.N => CallerInfoAZ.Base.Lefts.Where(x => x.N != null).Select(x => x.N.Id).ToList(),
        InfoTypes.O => CallerInfoAZ.Base.Lefts.Where(x => x.O != null).Select(x => x.O.Id).ToList(),
        InfoTypes.P => CallerInfoAZ.Base.Lefts.Where(x => x.P != null).Select(x => x.P.Id).ToList(),
        InfoTypes.Q => CallerInfoAZ.Base.Lefts.Where(x => x.Q != null).Select(x => x.Q.Id).ToList(),
        InfoTypes.R => CallerInfoAZ.Base.Lefts.Where(x => x.R != null).Select(x => x.R.Id).ToList(),
        InfoTypes.S => CallerInfoAZ.Base.Lefts.Where(x => x.S != null).Select(x => x.S.Id).ToList(),
        InfoTypes.T => CallerInfoAZ.Base.Lefts.Where(x => x.T != null).Select(x => x.T.Id).ToList(),
        InfoTypes.U => CallerInfoAZ.Base.Lefts.Where(x => x.U != null).Select(x => x.U.Id).ToList(),
        InfoTypes.V => CallerInfoAZ.Base.Lefts.Where(x => x.V != null).Select(x => x.V.Id).ToList(),
        InfoTypes.W => CallerInfoAZ.Base.Lefts.Where(x => x.W != null).Select(x => x.W.Id).ToList(),
        InfoTypes.X => CallerInfoAZ.Base.Lefts.Where(x => x.X != null).Select(x => x.X.Id).ToList(),
        InfoTypes.Y => CallerInfoAZ.Base.Lefts.Where(x => x.Y != null).Select(x => x.Y.Id).ToList(),
        InfoTypes.Z => CallerInfoAZ.Base.Lefts.Where(x => x.Z != null).Select(x => x.Z.Id).ToList(),
        _ => throw new InvalidOperationException(),
      };
    }

    // Lists every row of the table and then checks the ones already linked, so the dialog opens
    // showing the current state of the relation.
    BothManyManyInfoGridModel.ShowAll();
    BothManyManyInfoGridModel.SetCheckedItems(callerInfoBaseId);
  }

  /// <summary>
  /// Reconciles the checked rows with the stored relation in one pass: it rejects too many checks,
  /// adds new links, deletes unchecked links and saves.
  /// </summary>
  public void Set()
  {
    // チェックしている一覧の取得
    List<int> checkedBaseIds = BothManyManyInfoGridModel.GetCheckedBaseIds();

    // Example: with MaxNumber 3 and four rows checked, a warning is shown and Set returns before
    // anything is added, removed or saved; with MaxNumber -1 the check is skipped.
    if (MaxNumber != -1 && MaxNumber < checkedBaseIds.Count)
    {
      DialogService.ShowWarningDialogOnWindow($"選択できる最大数は、{MaxNumber}です。\r\nチェックされている数は、{checkedBaseIds.Count}です。");
      return;
    }

    // 選択できるものが設定されている場合は：すでに登録されている、BaseBaseの一覧を取得する
    List<BaseBase> alreadyRegisteredBaseBases = RelationType switch
    {
      RelationTypesForAddChild.ManyMany => [.. Context.BaseBases.Where(x => x.BaseLId == CallerInfoAZ.BaseId && x.BaseRType == BothManyManyTable.InfoType)],
      RelationTypesForAddChild.PManyMany => [.. Context.BaseBases.Where(x => x.BaseRId == CallerInfoAZ.BaseId && x.BaseLType == BothManyManyTable.InfoType)],
      _ => throw new InvalidOperationException(),
    };

    // Shares Context, so the links it creates stay pending until the SaveChanges below.
    EntityAddRemove entityAddRemove = new EntityAddRemove(Context);

    foreach (int baseId in checkedBaseIds)
    {
      // Find returns the instance already tracked by Context when there is one, so edits to it are
      // seen by the later save.
      Base baseBase = Context.Bases.Find(baseId);

      // 繰り返しの場合は、BaseBaseに存在するかチェックする。
      if (RelationType == RelationTypesForAddChild.ManyMany && alreadyRegisteredBaseBases.Any(x => x.BaseLId == CallerInfoAZ.BaseId && x.BaseRId == baseId)
        || RelationType == RelationTypesForAddChild.PManyMany && alreadyRegisteredBaseBases.Any(x => x.BaseRId == CallerInfoAZ.BaseId && x.BaseLId == baseId))
      {
        // A link that already exists is kept as is; skipping it stops a second BaseBase row being
        // created for the same pair.
        continue;
      }

      // A Base holds its record in the property matching its Type, so the switch picks that one
      // property; an unknown type throws.
      InfoInterface targetInfo = baseBase.Type switch
      {
        InfoTypes.A => baseBase.A,
        InfoTypes.B => baseBase.B,
        InfoTypes.C => baseBase.C,
        InfoTypes.D => baseBase.D,
        InfoTypes.E => baseBase.E,
        InfoTypes.F => baseBase.F,
        InfoTypes.G => baseBase.G,
        InfoTypes.H => baseBase.H,
        InfoTypes.I => baseBase.I,
        InfoTypes.J => baseBase.J,
        InfoTypes.K => baseBase.K,
        InfoTypes.L => baseBase.L,
        InfoTypes.M => baseBase.M,
        InfoTypes.N => baseBase.N,
        InfoTypes.O => baseBase.O,
        InfoTypes.P => baseBase.P,
        InfoTypes.Q => baseBase.Q,
        InfoTypes.R => baseBase.R,
        InfoTypes.S => baseBase.S,
        InfoTypes.T => baseBase.T,
        InfoTypes.U => baseBase.U,
        InfoTypes.V => baseBase.V,
        InfoTypes.W => baseBase.W,
        InfoTypes.X => baseBase.X,
        InfoTypes.Y => baseBase.Y,
        InfoTypes.Z => baseBase.Z,
        _ => throw new InvalidOperationException(),
      };

      // 通常あり得ないが、DBが削除されていた際に、nullのものが来る場合があるため、チェックを入れる。
      if (targetInfo == null)
      {
        // Leaves Set before the removals, SaveChanges and the reload flag, so nothing from this
        // call is written. Links added earlier in the loop stay pending only in this context.
        return;
      }
      
      // The first argument is the parent and the second the child, so ManyMany passes the caller
      // first and PManyMany passes it second.
      if (RelationType == RelationTypesForAddChild.ManyMany)
      {
        entityAddRemove.SetBaseBasesWithSavedParentInfoAndSavedChildInfo(CallerInfoAZ, targetInfo);
      }
      else
      {
        entityAddRemove.SetBaseBasesWithSavedParentInfoAndSavedChildInfo(targetInfo, CallerInfoAZ);
      }

      // リレーションテーブルと、テーブルの列名のコンビのために、リレーション情報で持っている、テーブルの情報を現在のものに変更する。
      targetInfo.Base.Table = BothManyManyTable;

    }

    // Existing rows whose other end is no longer checked. Example: stored links to bases 5 and 7
    // with {7, 9} checked; the link to 5 lands here, the link to 7 was skipped above and the link
    // to 9 was added.
    List<BaseBase> deletedBaseBases = RelationType switch
    {
      RelationTypesForAddChild.ManyMany => [.. alreadyRegisteredBaseBases.Where(x => !checkedBaseIds.Contains(x.BaseRId))],
      RelationTypesForAddChild.PManyMany => [.. alreadyRegisteredBaseBases.Where(x => !checkedBaseIds.Contains(x.BaseLId))],
      _ => throw new InvalidOperationException(),
    };

    // 選択解除された、リレーションデータを削除する
    Context.BaseBases.RemoveRange(deletedBaseBases);

    // Writes the new links, the removed links and the Table reassignments as one save.
    Context.SaveChanges();

    // CallerCombinationMain can be null when there is no combination view to refresh.
    if (CallerCombinationMain != null)
    {
      // Tells the combination view to reload when it closes, so it shows the saved links.
      CallerCombinationMain.IsExecuteReloadOnClosed = true;
    }
  }

  /// <summary>
  /// Nothing to undo here: changes made in this context are only written by Set, so leaving without
  /// calling Set keeps the database unchanged.
  /// </summary>
  public void Cancel()
  {
  }

  /// <summary>
  /// Has no body; Context is not disposed here.
  /// </summary>
  public void Close() 
  {
  }
}
