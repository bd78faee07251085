/*
 * Backs one record's detail window. Each constructor takes the table from TableMain and opens a
 * PrisarixEntities context owned by this window, then loads or creates the record. For a loaded
 * record it builds one DetailMain for the record plus one per present one-to-one record, one
 * InfoGridModel per listed related table, and an AddChildMain over those grids. Save fills auto
 * numbers, asks about duplicates, writes the context, re-saves the grids and refreshes the parent
 * grid row and history. Duplicate copies the record and recurses through related tables up to
 * configured depths. Closing offers to save, Closed refreshes callers and may run a script, and
 * Dispose releases callbacks and grids.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InfoGrid;
using Prisarix.InterfaceLibrary;
using Prisarix.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Prisarix.Import;
using Prisarix.Export;

namespace Prisarix.SubWindow
{
    /// <summary>
    /// View model for one record's detail window: owns its own PrisarixEntities context, the record
    /// (InfoAZ), one DetailMain per shown one-to-one record and one InfoGridModel per listed
    /// related table.
    /// </summary>
    public class CombinationMain : NotifyBase, Core.Interface.ICombinationMain, IDisposable
    {
        /// <summary>
        /// Backs HasChanged: GotFocus sets it from the context's change tracker and a successful
        /// Save clears it.
        /// </summary>
        private bool _hasChanged;
        private bool _hasSaved;
        /// <summary>
        /// Reset at the start of every Save and set only when the duplicate dialog is cancelled, so
        /// Save can tell a cancel, which throws nothing, from a completed save.
        /// </summary>
        private bool _isSaveCancelled;

        /// <summary>
        /// Closing reads this account's role to decide whether to prompt for unsaved changes at
        /// all.
        /// </summary>
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        /// <summary>
        /// Created by every constructor and replaced by ReloadOnCombinationView after disposing the
        /// old one. Every DetailMain receives it, Save writes it, and GotFocus and Closing ask its
        /// change tracker whether anything is pending.
        /// </summary>
        public PrisarixEntities Context { get; private set; }
        /// <summary>
        /// Loaded from Context by the first two constructors and by ReloadOnCombinationView; the
        /// third constructor creates an unsaved instance instead.
        /// </summary>
        public InfoInterface InfoAZ { get; private set; }
        /// <summary>
        /// Always taken from TableMain.TableDict by id, so it is the dictionary's instance; the
        /// constructors and SetInfoAZ also attach it to InfoAZ.Base.Table.
        /// </summary>
        public Prisarix.Core.Entity.Table Table { get; set; }
        /// <summary>
        /// The first entry is always the DetailMain for InfoAZ itself; any further entries follow
        /// for the one-to-one records that exist, in the order of Table.Ex.OneRelationTableList.
        /// </summary>
        public List<DetailMain> DetailMainList = [];
        /// <summary>
        /// Set by the view; every caller null-checks it before invoking, and Dispose clears it.
        /// </summary>
        public System.Action ReloadAction { get; set; }
        public System.Action CloseAction { get; set; }
        public System.Action ReloadHistory { get; set; }
        private readonly Prisarix.Core.Setting.TableMain _tableMain = ContainerLocator.Container.Resolve<Prisarix.Core.Setting.TableMain>();
        private readonly Prisarix.Core.Utils.AutoNumberUtils _autoNumberUtils = ContainerLocator.Container.Resolve<Prisarix.Core.Utils.AutoNumberUtils>();
        private readonly Prisarix.Utils.UserFolderHelper _userFolderHelper = ContainerLocator.Container.Resolve<Prisarix.Utils.UserFolderHelper>();
        private readonly ScriptMain _scriptMain = ContainerLocator.Container.Resolve<Core.Setting.ScriptMain>();
        private readonly Prisarix.Utils.OverlappingUtils _overlappingUtils = ContainerLocator.Container.Resolve<Prisarix.Utils.OverlappingUtils>();
        public bool IsCancelledForAddChild { get; set; } = true;
        private readonly ContextUtils _contextUtils = ContainerLocator.Container.Resolve<ContextUtils>();
        private readonly Prisarix.Utils.ViewUtils _viewUtils = ContainerLocator.Container.Resolve<Prisarix.Utils.ViewUtils>();

        /// <summary>
        /// Stays empty for a new record from the third constructor; otherwise
        /// LoadDetailMain_InfoGridMain sets it from the table's notation expression.
        /// </summary>
        private string _title = "";
        public string Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }
        /// <summary>
        /// Set only by the constructor used when a grid row is opened; Save and Closed pass it to
        /// the parent grid to refresh that one row, and it stays null otherwise.
        /// </summary>
        public InfoInterface InfoOnInfoGrid { get; }
        /// <summary>
        /// One model per related table whose list display is enabled. The same list is handed to
        /// AddChildMain, and ReloadOnCombinationView replaces it with a fresh list.
        /// </summary>
        public ObservableCollection<InfoGridModel> InfoGridModelList = [];
        public bool HasChanged
        {
            get => _hasChanged;
            set => SetField(ref _hasChanged, value);
        }
        /// <summary>
        /// Set only by a successful Save; Closed uses it to choose between refreshing the parent
        /// row and the IsExecuteReloadOnClosed fallback.
        /// </summary>
        public bool HasSaved
        {
            get => _hasSaved;
            set => SetField(ref _hasSaved, value);
        }
        /// <summary>
        /// Closed's fallback when nothing was saved here: it reloads the parent grid's own window
        /// and the history view.
        /// </summary>
        public bool IsExecuteReloadOnClosed { get; set; }
        public AddChildMain AddChildMainModel { get; set; }
        /// <summary>
        /// True only for a record created by the constructor that takes a Table and the parent
        /// grid.
        /// </summary>
        public bool IsAddChild { get; }
        /// <summary>
        /// Dispose sets this to null; Save and Closed also check IsDisposed before refreshing it.
        /// </summary>
        public IInfoGridModel ParentInfoGridModel { get; set; }
        /// <summary>
        /// Only the base-id constructor sets this; Closed reloads it when present.
        /// </summary>
        public IHistoryMain HistoryMain { get; }
        public IDialogService DialogService { get; set; }
        public string DialogServiceWindowGuid => DialogService.WindowGuid;

        /// <summary>
        /// 「記録ビュー」を開く。＜Start＞
        /// </summary>
        /// <param name="baseId"></param>
        /// <param name="tableId"></param>
        /// <param name="historyMain"></param>
        /// <exception cref="NullReferenceException"></exception>
        public CombinationMain(int baseId, int tableId, IHistoryMain historyMain = null)
        {
            // Opens a record by its Base row id and is the only constructor that receives a
            // history view.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            HistoryMain = historyMain;
            Table = _tableMain.TableDict[tableId];
            Context = new PrisarixEntities();
            // GetInfoAZonBaseId returns null when no Base row has this id. The throw then stops
            // construction, so no window is built without a record.
            var infoAZ = GetInfoAZonBaseId(baseId)
                      ?? throw new NullReferenceException("表示しようとしましたが、その記録はありませんでした。");
            // Attached before LoadDetailMain_InfoGridMain, which builds DetailMains and the title
            // from InfoAZ.
            infoAZ.Base.Table = Table;
            InfoAZ = infoAZ;
            // Must run before AddChildMain is created, because AddChildMain receives
            // InfoGridModelList, which this call fills.
            LoadDetailMain_InfoGridMain();
            AddChildMainModel = new AddChildMain(InfoAZ, Table, InfoGridModelList, this);
        }

        /// <summary>
        /// 「記録ビュー」を開く。＜InfoGridModel_ShowDetail＞
        /// </summary>
        /// <param name="infoAZId"></param>
        /// <param name="infoOnInfoGrid"></param>
        /// <param name="parentInfoGridModel"></param>
        public CombinationMain(int infoAZId, InfoInterface infoOnInfoGrid, IInfoGridModel parentInfoGridModel)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            // Opened from a grid row: the table comes from the parent grid's CombTableId, and the
            // row object is kept for later row refreshes.
            InfoOnInfoGrid = infoOnInfoGrid;
            ParentInfoGridModel = parentInfoGridModel;
            Table = _tableMain.TableDict[ParentInfoGridModel.Table.CombTableId];
            Context = new PrisarixEntities();
            // Loads by the record's own Id and type and throws if no row matches, then builds the
            // same details, grids and AddChildMain as the base-id constructor.
            ShowCombination(infoAZId, InfoOnInfoGrid.Type);
        }

        /// <summary>
        /// 「記録ビュー」を開く。＜InfoGridModel_ShowDetailNoLoad＞
        /// </summary>
        /// <param name="table"></param>
        /// <param name="parentInfoGridModel"></param>
        public CombinationMain(Prisarix.Core.Entity.Table table, IInfoGridModel parentInfoGridModel)
        {
            // Prepares an unsaved record for adding a child. Nothing is queried, no related grids
            // are built and AddChildMainModel stays null.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            ParentInfoGridModel = parentInfoGridModel;
            Table = _tableMain.TableDict[table.Id];
            IsAddChild = true;

            // Picks the entity class matching the table's InfoType; any type outside A to Z throws
            // InvalidOperationException.
            InfoAZ = table.InfoType switch
            {
                InfoTypes.A => new InfoA(),
                InfoTypes.B => new InfoB(),
                InfoTypes.C => new InfoC(),
                InfoTypes.D => new InfoD(),
                InfoTypes.E => new InfoE(),
                InfoTypes.F => new InfoF(),
                InfoTypes.G => new InfoG(),
                InfoTypes.H => new InfoH(),
                InfoTypes.I => new InfoI(),
                InfoTypes.J => new InfoJ(),
                InfoTypes.K => new InfoK(),
                InfoTypes.L => new InfoL(),
                InfoTypes.M => new InfoM(),
                InfoTypes.N => new InfoN(),
                InfoTypes.O => new InfoO(),
                InfoTypes.P => new InfoP(),
                InfoTypes.Q => new InfoQ(),
                InfoTypes.R => new InfoR(),
                InfoTypes.S => new InfoS(),
                InfoTypes.T => new InfoT(),
                InfoTypes.U => new InfoU(),
                InfoTypes.V => new InfoV(),
                InfoTypes.W => new InfoW(),
                InfoTypes.X => new InfoX(),
                InfoTypes.Y => new InfoY(),
                InfoTypes.Z => new InfoZ(),
                _ => throw new InvalidOperationException(),
            };
            // The new record gets a new Base that only carries the Table. Nothing here adds the
            // record or its Base to Context.
            InfoAZ.Base = new()
            {
                Table = Table,
            };
            Context = new PrisarixEntities();
            // Only the record's own DetailMain is created, so InfoGridModelList stays empty and
            // Title stays an empty string.
            DetailMainList.Add(new DetailMain(InfoAZ, ParentInfoGridModel, Table, Context));
        }

        /// <summary>
        /// Runs the same three steps, in the same order, as ReloadOnCombinationView after its
        /// reset: load the record, build details and grids, then AddChildMain.
        /// </summary>
        private void ShowCombination(int id, InfoTypes type)
        {
            SetInfoAZ(id, type, Table);
            LoadDetailMain_InfoGridMain();
            AddChildMainModel = new AddChildMain(InfoAZ, Table, InfoGridModelList, this);
        }

        private void SetInfoAZ(int id, InfoTypes type, Prisarix.Core.Entity.Table table)
        {
            // Each type has its own set. Include makes EF Core load Base in the same query, which
            // later code needs for Base.Table and the one-to-one records; FirstOrDefault yields
            // null when no row has this Id.
            InfoInterface infoAZ = type switch
            {
                InfoTypes.A => Context.InfoAs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.B => Context.InfoBs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.C => Context.InfoCs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.D => Context.InfoDs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.E => Context.InfoEs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.F => Context.InfoFs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.G => Context.InfoGs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.H => Context.InfoHs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.I => Context.InfoIs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.J => Context.InfoJs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.K => Context.InfoKs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.L => Context.InfoLs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.M => Context.InfoMs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.N => Context.InfoNs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.O => Context.InfoOs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.P => Context.InfoPs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Q => Context.InfoQs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.R => Context.InfoRs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.S => Context.InfoSs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.T => Context.InfoTs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.U => Context.InfoUs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.V => Context.InfoVs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.W => Context.InfoWs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.X => Context.InfoXs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Y => Context.InfoYs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Z => Context.InfoZs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                _ => throw new InvalidOperationException(),
            };
            // A null here means no row matched this Id and type, so the exception message is
            // raised rather than leaving InfoAZ null.
            InfoAZ = infoAZ ?? throw new Exception("記録を取得できませんでした。可能性のある原因：・既に削除されている。・データベースに接続できなかった。");
            InfoAZ.Base.Table = table;
        }

        /// <summary>
        /// Returns null when no Base row exists. Otherwise it returns the navigation property named
        /// by Base.Type, and a null value there also makes the base-id constructor throw.
        /// </summary>
        private InfoInterface GetInfoAZonBaseId(int baseId)
        {
            var baseAZ = Context.Bases.Where(x => x.Id == baseId).FirstOrDefault();
            if (baseAZ == null) { return null; }

            // Example: a Base with Type C returns baseAZ.C. Any type outside A to Z throws
            // InvalidOperationException.
            return baseAZ.Type switch
            {
                InfoTypes.A => baseAZ.A,
                InfoTypes.B => baseAZ.B,
                InfoTypes.C => baseAZ.C,
                InfoTypes.D => baseAZ.D,
                InfoTypes.E => baseAZ.E,
                InfoTypes.F => baseAZ.F,
                InfoTypes.G => baseAZ.G,
                InfoTypes.H => baseAZ.H,
                InfoTypes.I => baseAZ.I,
                InfoTypes.J => baseAZ.J,
                InfoTypes.K => baseAZ.K,
                InfoTypes.L => baseAZ.L,
                InfoTypes.M => baseAZ.M,
                InfoTypes.N => baseAZ.N,
                InfoTypes.O => baseAZ.O,
                InfoTypes.P => baseAZ.P,
                InfoTypes.Q => baseAZ.Q,
                InfoTypes.R => baseAZ.R,
                InfoTypes.S => baseAZ.S,
                InfoTypes.T => baseAZ.T,
                InfoTypes.U => baseAZ.U,
                InfoTypes.V => baseAZ.V,
                InfoTypes.W => baseAZ.W,
                InfoTypes.X => baseAZ.X,
                InfoTypes.Y => baseAZ.Y,
                InfoTypes.Z => baseAZ.Z,
                _ => throw new InvalidOperationException(),
            };
        }

        /// <summary>
        /// InfoGridを読み込む　＋　下部データグリッドの取得と認識
        /// </summary>
        private void LoadDetailMain_InfoGridMain()
        {
            // Added first, so the record's own details always lead DetailMainList.
            DetailMainList.Add(new DetailMain(InfoAZ, ParentInfoGridModel,Table, Context));
            // For each configured one-to-one table, the matching XOne record on the Base gets a
            // DetailMain only if it exists. Example: with A and C configured and only COne
            // present, the list ends up as the main record followed by COne.
            foreach (OneRelationTable oneTable in Table.Ex.OneRelationTableList)
            {
                // Every case has the same shape and differs only in the XOne property read. An
                // unlisted type falls to default and adds nothing.
                switch (oneTable.InfoType)
                {
                    case InfoTypes.A:
                        {
                            if (InfoAZ.Base.AOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.AOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.B:
                        {
                            if (InfoAZ.Base.BOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.BOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.C:
                        {
                            if (InfoAZ.Base.COne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.COne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.D:
                        {
                            if (InfoAZ.Base.DOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.DOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.E:
                        {
                            if (InfoAZ.Base.EOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.EOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.F:
                        {
                            if (InfoAZ.Base.FOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.FOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.G:
                        {
                            if (InfoAZ.Base.GOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.GOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.H:
                        {
                            if (InfoAZ.Base.HOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.HOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.I:
                        {
                            if (InfoAZ.Base.IOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.IOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.J:
                        {
                            if (InfoAZ.Base.JOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.JOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.K:
                        {
                            if (InfoAZ.Base.KOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.KOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.L:
                        {
                            if (InfoAZ.Base.LOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.LOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.M:
                        {
                            if (InfoAZ.Base.MOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.MOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.N:
                        {
                            if (InfoAZ.Base.NOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.NOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.O:
                        {
                            if (InfoAZ.Base.OOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.OOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.P:
                        {
                            if (InfoAZ.Base.POne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.POne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.Q:
                        {
                            if (InfoAZ.Base.QOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.QOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.R:
                        {
                            if (InfoAZ.Base.ROne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.ROne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.S:
                        {
                            if (InfoAZ.Base.SOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.SOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.T:
                        {
                            if (InfoAZ.Base.TOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.TOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.U:
                        {
                            if (InfoAZ.Base.UOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.UOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.V:
                        {
                            if (InfoAZ.Base.VOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.VOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.W:
                        {
                            if (InfoAZ.Base.WOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.WOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.X:
                        {
                            if (InfoAZ.Base.XOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.XOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.Y:
                        {
                            if (InfoAZ.Base.YOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.YOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    case InfoTypes.Z:
                        {
                            if (InfoAZ.Base.ZOne != null)
                            {
                                DetailMainList.Add(new DetailMain(InfoAZ.Base.ZOne, ParentInfoGridModel, Table, Context));
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
            // Related grids are built after the details and before the title.
            LoadRelationTable();

            // The compiled notation expression is evaluated against the record; a null result
            // gives an empty title.
            Title = CalcExpression.GetValue(null, Table.Ex.NotationSetting.CompiledNotationExpression, InfoAZ, null)?.ToString() ?? "";
        }

        /// <summary>
        /// Builds grids in three passes: Many, then ManyMany, then PManyMany, so InfoGridModelList
        /// keeps that order. Each pass skips relations whose IsEnabledShowList is false and passes
        /// all related ids of that type with the matching RelationTypesForAddChild value.
        /// </summary>
        private void LoadRelationTable()
        {
            foreach (RelationTableWithDisplay relationTable in Table.Ex.ManyRelationTableList)
            {
                if (relationTable.IsEnabledShowList == false) { continue; }

                // Ids of every record of this type related to InfoAZ through a one-to-many link;
                // the two later passes use the ManyMany and PManyMany versions of this lookup.
                List<int> ids = EntityUtils.GetManyRelatedInfoAllIds(InfoAZ, relationTable.InfoType);
                // The grid's table comes from TableDict by the relation's TableId, not from the
                // relation entry itself.
                var table = _tableMain.TableDict[relationTable.TableId];
                var infoType = relationTable.InfoType;
                var relationType = RelationTypesForAddChild.Many;

                InfoGridModelList.Add(new InfoGridModel(InfoAZ, table, infoType, relationType, ids, this));
            }
            foreach (RelationTableWithDisplay relationTable in Table.Ex.ManyManyRelationTableList)
            {
                if (relationTable.IsEnabledShowList == false) { continue; }

                List<int> ids = EntityUtils.GetManyManyRelatedInfoAllIds(InfoAZ, relationTable.InfoType);
                var table = _tableMain.TableDict[relationTable.TableId];
                var infoType = relationTable.InfoType;
                var relationType = RelationTypesForAddChild.ManyMany;

                InfoGridModelList.Add(new InfoGridModel(InfoAZ, table, infoType, relationType, ids, this));
            }
            foreach (RelationTableWithDisplay relationTable in Table.Ex.PManyManyRelationTableList)
            {
                if (relationTable.IsEnabledShowList == false) { continue; }

                List<int> ids = EntityUtils.GetPManyManyRelatedInfoAllIds(InfoAZ, relationTable.InfoType);
                var table = _tableMain.TableDict[relationTable.TableId];
                var infoType = relationTable.InfoType;
                var relationType = RelationTypesForAddChild.PManyMany;

                InfoGridModelList.Add(new InfoGridModel(InfoAZ, table, infoType, relationType, ids, this));
            }
        }

        /// <summary>
        /// 保存　⇒　保存成功時は、trueを返す
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            try
            {
                // Cleared on every call so a cancel from an earlier attempt cannot make this save
                // report failure.
                _isSaveCancelled = false;
                // Any exception from auto numbering, the duplicate check, SaveChanges or the grid
                // saves lands in the catch below.
                ExeSaveAndReloadInfoGrid();
                if (_isSaveCancelled)
                {
                    // IsContinueAfterCheckOverlapping leaves the wait cursor on after its dialog,
                    // so a cancel must clear it here before reporting that nothing was saved.
                    Mouse.OverrideCursor = null;
                    return false;
                }
                // Clearing HasChanged lets GotFocus read the change tracker again on the next
                // focus.
                HasChanged = false;
                HasSaved = true;
            }
            catch (Exception e)
            {
                // The cursor is reset before the warning so the dialog is usable. The false result
                // makes Closing keep the window open.
                Mouse.OverrideCursor = null;
                DialogService.ShowWarningDialogOnWindow("保存できませんでした。\r\n考えられる理由：同時に記録を編集しているかもしれません。\r\nすでに削除されているかもしれません。", e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// isRemove is true only when called from Remove. That skips auto numbering, the duplicate
        /// check and the history reload, but the context save and the grid and parent refreshes
        /// still run.
        /// </summary>
        private void ExeSaveAndReloadInfoGrid(bool isRemove = false)
        {
            try
            {
                //登録時は自動番号をセットする。また、重複チェックを実行する。
                if (!isRemove)
                {
                    //登録用：自動番号のセット
                    if (Table.Ex.AutoNumberSetting.AutoNumberUsageType != AutoNumberUsageTypes.None)
                    {
                        // Auto numbering runs only when usage is not None, a term is configured
                        // and the record's field for that term is non-empty.
                        if (Table.Ex.AutoNumberSetting.Term != null)
                        {
                            var value = EntityUtils.GetContentFromShortName(InfoAZ, Table.Ex.AutoNumberSetting.Term.Name);
                            if (!string.IsNullOrEmpty(value))
                            {
                                // An Int term is replaced only when its text is exactly "-999".
                                // The generated number is parsed, and if it is not an integer the
                                // field keeps its value.
                                if (Table.Ex.AutoNumberSetting.Term.TermType == TermTypes.Int && value == "-999")
                                {
                                    if (int.TryParse(_autoNumberUtils.GetAutoNumber(Table, true, value), out int result))
                                    {
                                        CoreUtil.SetParameter(Table.Ex.AutoNumberSetting.Term, InfoAZ, result);
                                    }
                                }
                                else if (Table.Ex.AutoNumberSetting.Term.TermType == TermTypes.Text && value.Contains('*'))
                                {
                                    var autoNumber = _autoNumberUtils.GetAutoNumber(Table, true, value);
                                    CoreUtil.SetParameter(Table.Ex.AutoNumberSetting.Term, InfoAZ, autoNumber);
                                }
                            }
                        }
                    }

                    //重複チェック
                    if (!IsContinueAfterCheckOverlapping())
                    {
                        // A cancel in the duplicate dialog returns without saving; Save sees
                        // the cancel flag and reports that nothing was saved.
                        _isSaveCancelled = true;
                        return;
                    }
                }

                // ModifyEntities runs on the context before SaveChanges, so whatever it changes is
                // written in the same save.
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();

                //登録に影響を受けるタイプの場合、孫のデータをDBから再読み込み
                foreach (InfoGridModel infoGridModel in InfoGridModelList)
                {
                    infoGridModel.Save(false, null, true);
                    infoGridModel.UpdateTotals();
                }
                if (!isRemove)
                {
                    // History is reloaded after a save but not after a removal.
                    ReloadHistory?.Invoke();
                }

                // The parent grid may belong to a window that has since closed, so it is refreshed
                // only while not disposed, and only for the row this window was opened from.
                if (ParentInfoGridModel != null && ParentInfoGridModel.IsDisposed == false)
                {
                    ParentInfoGridModel?.ReloadOneItemAndRefresh(InfoOnInfoGrid);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true, so the save goes on, when the check is off, when no term sets are
        /// configured (after a warning), when InfoAZ is null, or when no duplicates are found. It
        /// returns false only when the user does not confirm the duplicate dialog.
        /// </summary>
        private bool IsContinueAfterCheckOverlapping()
        {
            if (!Table.Ex.OverlappingSetting.IsEnabledOverlappingOnSave)
            {
                return true;
            }

            if (Table.Ex.OverlappingSetting.TermSetList.Count == 0)
            {
                _ = DialogService.ShowWarningDialogOnWindow(
                    "重複チェックを実行しようとしましたが、設定がありません。", "", "https://help.example/customer/help2/overlapping-config"
                );
                return true;
            }

            if (InfoAZ == null)
            {
                return true;
            }

            // The table's term sets decide what counts as a duplicate; a null or empty result
            // means the save proceeds.
            List<InfoInterface> overlappingInfoList =
                _overlappingUtils.CheckOvarlapping(Table, InfoAZ, false);

            if (overlappingInfoList == null ||
                overlappingInfoList.Count == 0)
            {
                return true;
            }

            // The wait cursor is cleared so the user can work the dialog, then set back
            // afterwards, since the save continues unless the user cancels.
            Mouse.OverrideCursor = null;
            // One notation line per duplicate. Example: two duplicates give a count of 2 in the
            // message followed by their two notation strings on separate lines.
            string overlappingText = string.Join("\r\n", overlappingInfoList.Select(
                x => CalcExpression.GetValue(null,
                Table.Ex.NotationSetting.CompiledNotationExpression,
                x, null)));
            var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(
                $"この記録は、{overlappingInfoList.Count}件の記録と重複します。\r\n登録しますか？\r\n\r\n{overlappingText}",
                "", 
                "https://help.example/customer/help2/check-overlapping/", "登録する", "キャンセル"
                );
            Mouse.OverrideCursor = Cursors.Wait;

            if (result != MessageBoxResult.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 記録を削除する
        /// </summary>
        public void Remove()
        {
            // Nothing happens for a null record.
            if (InfoAZ == null)
            {
                return;
            }
            // Only this record's id is passed, so exactly one record is removed.
            List<int> ids = [InfoAZ.Id];
            try
            {
                // The notation text of the record is passed along, presumably so the removal
                // dialog can name it.
                string ObjConvTitle = CalcExpression.GetValue(null, Table.Ex.NotationSetting.CompiledNotationExpression, InfoAZ, null)?.ToString() ?? "";
                // When RemoveOnIds returns false, nothing further happens: the parent grid, the
                // context save and the window stay as they are.
                bool result = _contextUtils.RemoveOnIds(ids, InfoAZ.Type, Context, DialogService, ObjConvTitle);
                if (!result) { return; }

                // The row leaves the parent grid before the save, then the save runs with isRemove
                // set and the window closes.
                ParentInfoGridModel?.RemoveRowFromInfosList(ids);
                ExeSaveAndReloadInfoGrid(true);
                CloseAction?.Invoke();
            }
            catch (Exception e)
            {
                // Any exception from the removal, the save or the refreshes ends here and the
                // window stays open.
                DialogService.ShowErrorDialogOnWindow(
                    "削除できませんでした。子の記録にさらに子の記録があると、削除できません。その場合は、先に子の子の記録を削除して下さい。", e.Message);
            }
        }

        /// <summary>
        /// Rebuilds everything from the database and drops every unsaved edit in this window,
        /// because the old context is disposed.
        /// </summary>
        public void ReloadOnCombinationView()
        {
            if (InfoAZ == null)
            {
                return;
            }

            // Id and type are read before the context is disposed, because they are needed for the
            // fresh query.
            var id = InfoAZ.Id;
            var type = InfoAZ.Type;

            Context.Dispose();
            Context = new PrisarixEntities();
            // Both lists are replaced with new instances, not cleared, and are then refilled by
            // LoadDetailMain_InfoGridMain.
            DetailMainList = [];
            InfoGridModelList = [];
            SetInfoAZ(id, type, Table);
            LoadDetailMain_InfoGridMain();

            // AddChildMain is rebuilt so it refers to the new record and the new grid list.
            AddChildMainModel = new AddChildMain(InfoAZ, Table, InfoGridModelList, this);
        }

        /// <summary>
        /// The reload itself belongs to whatever the view assigned to ReloadAction; any exception
        /// it throws becomes an error dialog.
        /// </summary>
        public void ReloadAll()
        {
            try
            {
                ReloadAction?.Invoke();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("再読込ができませんでした。", e.Message);
            }
        }

        public void ReloadHistoryView()
        {
            ReloadHistory?.Invoke();
        }

        /// <summary>
        /// Returns quietly when the table has user folders switched off. Any exception, including a
        /// null record, is shown as an error dialog instead of propagating.
        /// </summary>
        public void OpenUserFolder()
        {
            try
            {
                if (!Table.Ex.UserFolderSetting.IsEnabledUserFolder) { return; }
                if (InfoAZ == null) { throw new Exception("OpenUserFolderで、InfoAZがnullでした。"); }
                _userFolderHelper.OpenUserFolder(InfoAZ, Table);
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("ユーザーフォルダを開く際にエラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// Throws for a null record; otherwise ViewUtils shows the parent of this record.
        /// </summary>
        public void ShowParent()
        {
            if (InfoAZ == null) { throw new Exception("ShowParentで、InfoAZがnullでした。"); }
            _viewUtils.ShowParent(InfoAZ);
        }

        public void Move()
        {
            // A parent table id of 0 means the record has no parent, so the move view is not
            // opened.
            int parentTableId = _tableMain.GetParentTableOnInfoAZ(InfoAZ).parentTableId;
            if (parentTableId == 0)
            {
                return;
            }
            if (InfoAZ == null) { throw new Exception("CombinationMainのMoveで、InfoAZがnullでした。"); }
            ViewController.Instance.ShowMovingSelectorView(InfoAZ, parentTableId, this);
        }

        /// <summary>
        /// Copies this record either as a new child of its parent or as a standalone new record,
        /// then copies its related records and opens the copy. The copy is written through a
        /// separate context that is disposed at the end, not through this window's Context.
        /// </summary>
        public void Duplicate()
        {
            if (InfoAZ == null) { throw new Exception("CombinationMainのDuplicateで、InfoAZがnullでした。"); }
            using PrisarixEntities copySourceContext = new PrisarixEntities();
            // The related records to copy are read anew: this window's record keeps those loaded
            // when it opened, not the children added in its lists since.
            var sourceInfoAZ = EntityUtils.GetInfoInterfaceOnId(copySourceContext, InfoAZ.Id, InfoAZ.Type);
            // Attaches the Table to the re-read record, as the loaders do for every loaded record.
            sourceInfoAZ.Base.Table = Table;

            // Tracks recursion depth: it is raised before each recursive copy and lowered after.
            // The first level below the copied record is 1, which is where GetAndCheckLevel reads
            // each relation's DuplicateLevel.
            int currentStackLevel = 0;

            ICombinationMain pCombinationMain = null;
            // The parent is reached either through a view that ViewUtils shows, or through a
            // CombinationMain built here on the parent's Base id and never shown.
            if (Table.Ex.MoveDuplicateSetting.IsEnabledDisplayParentInfo)
            {
                pCombinationMain = _viewUtils.ShowParentMany(InfoAZ);
            }
            else
            {
                var (parentInfo, parentTableId) = _tableMain.GetParentTableOnInfoAZ(InfoAZ);
                if (parentInfo != null && parentTableId != 0)
                {
                    pCombinationMain = new CombinationMain(parentInfo.BaseId, parentTableId);
                }
            }
            bool hasShownCombination = false;
            if (pCombinationMain != null)
            {
                var pViewModel = (pCombinationMain as CombinationMain) ?? throw new Exception("DuplicateでpCombinationMainがnullでした。");
                var combVM = pViewModel.AddChildMainModel ?? throw new Exception("DuplicateでAddChildMainModelがnullでした。");
                // Only the first add-child entry whose table is this table is used.
                // AddManyChild_Copy_Save creates the copy under the parent; then related records
                // are copied and the copy is opened.
                foreach (var child in combVM.AddChildInfoPropertyList)
                {
                    if (child.TableId == Table.Id)
                    {
                        //子として複製する場合
                        var addedInfo = combVM.AddManyChild_Copy_Save(child, InfoAZ, false) ?? throw new Exception("DuplicateでaddedInfoがnullでした。");
                        currentStackLevel++;
                        //孫や関連テーブル以下を複製　ここから
                        SetManyChildOrManyManyBoth(copySourceContext, addedInfo, sourceInfoAZ, 0, ref currentStackLevel);
                        currentStackLevel--;
                        //孫や関連テーブル以下を複製　ここまで
                        ViewController.Instance.ShowComb(
                            addedInfo.BaseId, addedInfo.Base.Table.Id);

                        hasShownCombination = true;
                        break;
                    }
                }
            }

            // Runs when there is no parent or no matching add-child entry. The new record is added
            // and saved, then filled by CopyInfo and saved again before related records are
            // copied.
            if (!hasShownCombination)
            {
                //子として複製する場合以外
                var newInfoAZ = new EntityAddRemove(copySourceContext).AddAndSave(Table);
                newInfoAZ.Base.Table = Table;
                // Field values come from this window's InfoAZ, while related records are copied
                // from sourceInfoAZ, which was read through copySourceContext.
                CoreUtil.CopyInfo(InfoAZ, ref newInfoAZ);
                EntityUtils.ModifyEntities(copySourceContext);
                copySourceContext.SaveChanges();
                currentStackLevel++;
                //孫や関連テーブル以下を複製　ここから
                SetManyChildOrManyManyBoth(copySourceContext, newInfoAZ, sourceInfoAZ, 0, ref currentStackLevel);
                currentStackLevel--;
                //孫や関連テーブル以下を複製　ここまで
                ViewController.Instance.ShowComb(
                    newInfoAZ.BaseId, newInfoAZ.Base.Table.Id);
            }
            
            // Only the CombinationMain built here is disposed; one returned by ShowParentMany is
            // not disposed here.
            if (!Table.Ex.MoveDuplicateSetting.IsEnabledDisplayParentInfo && pCombinationMain != null)
            {
                pCombinationMain.Dispose();
            }

            // The original window closes only when the table's move and duplicate setting asks for
            // it.
            if (Table.Ex.MoveDuplicateSetting.IsEnabledCloseOriginalInfo)
            {
                CloseAction?.Invoke();
            }

        }

        /// <summary>
        /// Copies the source's related records onto the new record parentInfoAZ. Many relations
        /// become new copies, and recursion continues into each copy. ManyMany and PManyMany
        /// relations link the new record to the existing related records without copying them or
        /// going deeper.
        /// </summary>
        private void SetManyChildOrManyManyBoth(PrisarixEntities context, InfoInterface parentInfoAZ, InfoInterface sourceInfoAZ, int relationTableDuplicateLevel, ref int currentStackLevel)
        {
            // A CombinationMain built for the new record supplies the AddChildMain whose entries
            // say how each related table can be added.
            var pCombinationMain = new CombinationMain(parentInfoAZ.BaseId, parentInfoAZ.Base.Table.Id);
            if (pCombinationMain == null) { return; }
            var combVM = pCombinationMain.AddChildMainModel ?? throw new Exception("SetManyChildOrManyManyBothでAddChildMainModelがnullでした。");

            //多を読み込む
            foreach (var relationTable in parentInfoAZ.Base.Table.Ex.ManyRelationTableList)
            {
                // Passing the parameter by ref lets level 1 take each relation's DuplicateLevel.
                // Deeper calls receive that value by copy, so a branch keeps the limit of the
                // level-1 relation it started from.
                if (GetAndCheckLevel(relationTable, currentStackLevel, ref relationTableDuplicateLevel) == false)
                {
                    continue;
                }
                var sourceInfoIds = EntityUtils.GetManyRelatedInfoAllIds(sourceInfoAZ, relationTable.InfoType);
                if (sourceInfoIds == null || sourceInfoIds.Count == 0) { continue; }

                foreach (var child in combVM.AddChildInfoPropertyList)
                {
                    // Only the first add-child entry with the same table and a Many relation is
                    // used; the break stops the scan after it.
                    if (relationTable.TableId == child.TableId && child.RelationType == RelationTypesForAddChild.Many)
                    {
                        foreach (var sourceInfoId in sourceInfoIds)
                        {
                            // Each source child is read through the copy context and copied under
                            // the new parent, and recursion passes the copy and the source child.
                            var sourceInfoParent = EntityUtils.GetInfoInterfaceOnId(context, sourceInfoId, relationTable.InfoType);
                            var addedInfo = combVM.AddManyChild_Copy_Save(child, sourceInfoParent, false) ?? throw new Exception("SetManyChildOrManyManyBothでaddedInfoがnullでした。");

                            currentStackLevel++;
                            //孫や関連テーブル以下を複製　ここから
                            SetManyChildOrManyManyBoth(context, addedInfo, sourceInfoParent, relationTableDuplicateLevel, ref currentStackLevel);
                            currentStackLevel--;
                            //孫や関連テーブル以下を複製　ここまで
                        }
                        break;
                    }
                }
            }

            //多対多を読み込む
            foreach (var relationTable in parentInfoAZ.Base.Table.Ex.ManyManyRelationTableList)
            {
                if (GetAndCheckLevel(relationTable, currentStackLevel, ref relationTableDuplicateLevel) == false)
                {
                    continue;
                }
                var sourceInfoIds = EntityUtils.GetManyManyRelatedInfoAllIds(sourceInfoAZ, relationTable.InfoType);
                if (sourceInfoIds == null || sourceInfoIds.Count == 0) { continue; }

                // ManyMany entries come from SelectChildInfoTypeList, not
                // AddChildInfoPropertyList, because existing records are linked rather than new
                // ones created.
                foreach (var child in combVM.SelectChildInfoTypeList)
                {
                    if (relationTable.TableId == child.TableId && child.RelationType == RelationTypesForAddChild.ManyMany)
                    {
                        foreach (var sourceInfoId in sourceInfoIds)
                        {
                            var sourceInfoParent = EntityUtils.GetInfoInterfaceOnId(context, sourceInfoId, relationTable.InfoType);
                            var entityAddRemove = new EntityAddRemove(context);
                            // The new record is the parent in each link, and each link is saved on
                            // its own.
                            entityAddRemove.SetBaseBasesWithSavedParentInfoAndSavedChildInfo(parentInfoAZ, sourceInfoParent);
                            EntityUtils.ModifyEntities(context);
                            context.SaveChanges();
                        }
                        break;
                    }
                }
            }

            //P多対多を読み込む
            foreach (var relationTable in parentInfoAZ.Base.Table.Ex.PManyManyRelationTableList)
            {
                if (GetAndCheckLevel(relationTable, currentStackLevel, ref relationTableDuplicateLevel) == false)
                {
                    continue;
                }
                var sourceInfoIds = EntityUtils.GetPManyManyRelatedInfoAllIds(sourceInfoAZ, relationTable.InfoType);
                if (sourceInfoIds == null || sourceInfoIds.Count == 0) { continue; }

                foreach (var child in combVM.SelectChildInfoTypeList)
                {
                    if (relationTable.TableId == child.TableId && child.RelationType == RelationTypesForAddChild.PManyMany)
                    {
                        foreach (var sourceInfoId in sourceInfoIds)
                        {
                            var sourceInfoChild = EntityUtils.GetInfoInterfaceOnId(context, sourceInfoId, relationTable.InfoType);
                            var entityAddRemove = new EntityAddRemove(context);
                            // The argument order is the reverse of the ManyMany pass: the existing
                            // record is the parent and the new record is the child.
                            entityAddRemove.SetBaseBasesWithSavedParentInfoAndSavedChildInfo(sourceInfoChild, parentInfoAZ);
                            EntityUtils.ModifyEntities(context);
                            context.SaveChanges();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a relation's records are copied at the current depth, and at depth 1
        /// also sets the limit the rest of that branch uses.
        /// </summary>
        private bool GetAndCheckLevel(RelationTableWithDisplay relationTableWithDisplay, int currentStackLevel, ref int relationTableDuplicateLevel)
        {
            // Example: DuplicateLevel 2 copies children at depth 1 and grandchildren at depth 2,
            // then stops at depth 3 because 3 > 2. With DuplicateLevel 0 nothing is copied, since
            // 1 > 0.
            if (currentStackLevel == 1)
            {
                relationTableDuplicateLevel = relationTableWithDisplay.DuplicateLevel;
            }

            if (currentStackLevel > relationTableDuplicateLevel)
            {
                return false;
            }
            var childTable = _tableMain.TableDict[relationTableWithDisplay.TableId];
            // The child table's IsEnabledDuplicateAfter1Level must be true at every depth, depth 1
            // included, for its records to be copied.
            if (!childTable.Ex.MoveDuplicateSetting.IsEnabledDuplicateAfter1Level)
            {
                return false;
            }

            return true;
        }

        public void ExportData()
        {
            // Throws for a null record; otherwise the report view opens for this record and table.
            if (InfoAZ == null) { throw new Exception("CombinationMainのExportDataで、InfoAZがnullでした。"); }
            Prisarix.Utils.ViewController.Instance.ShowReportView(InfoAZ, Table);
        }

        /// <summary>
        /// Once HasChanged is true it stays true until a save clears it; until then each focus asks
        /// the change tracker again.
        /// </summary>
        public void GotFocus()
        {
            if (HasChanged) { return; }
            HasChanged = Context.ChangeTracker.HasChanges();
        }

        public string GetWindowGuid()
        {
            return DialogService.WindowGuid;
        }

        public void Close()
        {
            CloseAction?.Invoke();
        }

        /// <summary>
        /// Returning false keeps the window open.
        /// </summary>
        public bool Closing()
        {
            // Accounts without the Input right close without a prompt, and pending changes are not
            // saved.
            if (!_account.LoginAccount.Role.Securables.Input) { return true; }
            if (Context != null)
            {
                if (Context.ChangeTracker.HasChanges())
                {
                    // OK saves, and a failed save keeps the window open. Any other answer closes
                    // the window without saving.
                    var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(
                            "保存しますか？", "保存する", "いいえ");
                    if (result == MessageBoxResult.OK)
                    {
                        if (!Save()) { return false; }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs after the window has closed, so the refreshes and the script below do not depend on
        /// the window staying open.
        /// </summary>
        public void Closed()
        {
            // After a save, only the opened row is refreshed in the parent grid. Without a save,
            // the IsExecuteReloadOnClosed fallback reloads the parent grid's whole window instead.
            if (HasSaved)
            {
                if (ParentInfoGridModel != null && ParentInfoGridModel.IsDisposed == false)
                {
                    ParentInfoGridModel.ReloadOneItemAndRefresh(InfoOnInfoGrid);
                }

                HistoryMain?.ReloadCombi();
            }
            else if (IsExecuteReloadOnClosed)
            {
                ParentInfoGridModel?.CombinationMain?.ReloadAll();
                HistoryMain?.ReloadCombi();
            }

            // The display set for this table's detail view may name a script to run on close.
            var displaySet = TermMain.Instance.DisplaySetDict[this.Table.CombDisplaySetId];
            int? closedId = displaySet.UIEx.ScriptProperty?.ClosedId;
            if (closedId == null) { return; }
            int checkedClosedId = (int)closedId;
            // The script runs only when its id is in the enabled list and the script itself is
            // enabled. It receives this window's record, Context and view model.
            if (!_scriptMain.ScriptItemOfEnabledList.ContainsKey(checkedClosedId)) { return; }
            var script = _scriptMain.ScriptItemOfEnabledList[checkedClosedId];
            if (script.IsEnabledScript is false) { return; }

            Core.Entity.UserScripts.RunDetail(script.CompiledScript, InfoAZ, script.Id, ScriptTimingTypes.ScriptItem, "", null, Context, this, null);
        }

        #region IDispose
        private bool disposedValue;
        /// <summary>
        /// Repeated calls do nothing after the first, because disposedValue is set once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Nulling the view callbacks and the parent grid means later calls on this
                    // model cannot reach the closed view or the parent grid.
                    ReloadAction = null;
                    CloseAction = null;
                    ReloadHistory = null;
                    ParentInfoGridModel = null;
                    // The grids are disposed from last to first, then the list is cleared.
                    for (int i = InfoGridModelList.Count - 1; i >= 0; i--)
                    {
                        InfoGridModelList[i].Dispose();
                    }
                    InfoGridModelList.Clear();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
