/*
 * Builds, for one parent record, the lists of related tables that can have children added or
 * selected, and sends each add or select action to the matching grid model. The constructor walks
 * the parent table's Many, ManyMany and PManyMany relation lists and keeps only entries with
 * IsEnabledAddRemove set. Many entries go to AddChildInfoPropertyList and the other two kinds to
 * SelectChildInfoTypeList. Each action looks up the grid in the caller's InfoGridModelList that
 * matches the entry, then either creates a child under InfoAZ.Base.Id or opens the select view and
 * reloads the grids.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InfoGrid;
using Prisarix.Utils;
using Reactive.Bindings;
using System;
using System.Collections.ObjectModel;
using System.Linq;



namespace Prisarix.SubWindow {
	public class AddChildMain : NotifyBase, IDisposable {

		#region Private Fileds
		/// <summary>
		/// Resolved from the container when the object is created; its TableDict supplies the title
		/// shown for each relation entry.
		/// </summary>
		readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

		#endregion

		#region Properties
		public ObservableCollection<AddChildInfoProperty> AddChildInfoPropertyList { get; set; } = new();
		public ObservableCollection<AddChildInfoProperty> SelectChildInfoTypeList { get; set; } = new();

		#endregion

		#region Disposable

		private bool disposedValue;

		protected virtual void Dispose(bool disposing) {
			if(!disposedValue) {
				disposedValue = true;
			}
		}

		public void Dispose() {
			// このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		#endregion
		public InfoInterface InfoAZ { get; }
		public InfoTypes InfoType { get; }
		public Table Table { get; set; }
		public ObservableCollection<InfoGridModel> InfoGridModelList { get; }
		public CombinationMain CombinationMain {
			get; private set;
		}

		public AddChildMain(InfoInterface infoAZ, Table table, ObservableCollection<InfoGridModel> infoGridModelList, CombinationMain combinationMain) {
			InfoAZ = infoAZ;
			Table = table;
			InfoType = Table.InfoType;
			InfoGridModelList = infoGridModelList;
			CombinationMain = combinationMain;

			// Entries keep the order of the source list, and each one holds its relation object so
			// later handlers can reach it.
			foreach(var rt in Table.Ex.ManyRelationTableList) {
				if(rt.IsEnabledAddRemove) {
					var tbl = _tableMain.TableDict[rt.TableId];
					AddChildInfoPropertyList.Add(new AddChildInfoProperty {
						InfoTitle = tbl.Title,
						TableId = rt.TableId,
						RelationType = RelationTypesForAddChild.Many,
						RelationTableWithDisplay = rt
					});
				}
			}

			// ManyMany and PManyMany entries share one list, ManyMany first. Each is tagged with
			// its own type, so the grid lookup finds the grid of that same type.
			foreach(var rt in Table.Ex.ManyManyRelationTableList) {
				if(rt.IsEnabledAddRemove) {
					var tbl = _tableMain.TableDict[rt.TableId];
					SelectChildInfoTypeList.Add(new AddChildInfoProperty {
						InfoTitle = tbl.Title,
						TableId = rt.TableId,
						RelationType = RelationTypesForAddChild.ManyMany,
						RelationTableWithDisplay = rt
					});
				}
			}

			foreach(var rt in Table.Ex.PManyManyRelationTableList) {
				if(rt.IsEnabledAddRemove) {
					var tbl = _tableMain.TableDict[rt.TableId];
					SelectChildInfoTypeList.Add(new AddChildInfoProperty {
						InfoTitle = tbl.Title,
						TableId = rt.TableId,
						RelationType = RelationTypesForAddChild.PManyMany,
						RelationTableWithDisplay = rt
					});
				}
			}
		}

		/// <summary>
		/// Returns null and does nothing for any entry that is not Many. Otherwise the matching
		/// grid creates the child under the parent's base id, and that child is returned.
		/// </summary>
		public InfoInterface? AddManyChild(AddChildInfoProperty addChildInfoProperty, bool isShowCombinationView = true, string ownerGuid = "") {
			if(addChildInfoProperty.RelationType != RelationTypesForAddChild.Many) {
				return null;
			}

			var infoGrid = GetInfoGridModelOnAddChildInfoType(addChildInfoProperty);
			var newInfo = infoGrid.AddAsManyByBaseId(InfoAZ.Base.Id, isShowCombinationView, ownerGuid);

			return newInfo;
		}

		/// <summary>
		/// Creates the child the same way but passes no ownerGuid. It copies sourceInfo into the
		/// child and runs ModifyEntities before SaveChanges, so the copied values are part of that
		/// save on the grid's context.
		/// </summary>
		public InfoInterface? AddManyChild_Copy_Save(AddChildInfoProperty addChildInfoProperty, InfoInterface sourceInfo, bool isShowCombinationView = true) {
			if(addChildInfoProperty.RelationType != RelationTypesForAddChild.Many) {
				return null;
			}

			var infoGrid = GetInfoGridModelOnAddChildInfoType(addChildInfoProperty);
			var newInfo = infoGrid.AddAsManyByBaseId(InfoAZ.Base.Id, isShowCombinationView);

			CoreUtil.CopyInfo(sourceInfo, ref newInfo);
			EntityUtils.ModifyEntities(infoGrid.Context);

			infoGrid.Context.SaveChanges();

			return newInfo;
		}

		/// <summary>
		/// Grid reload, unchecking, ShowAll and CombinationMain.ReloadAll run only after
		/// ShowSelectView returns.
		/// </summary>
		public void SelectManyManyBoth(AddChildInfoProperty addChildInfoProperty) {
			var infoGrid = GetInfoGridModelOnAddChildInfoType(addChildInfoProperty);
			ViewController.Instance.ShowSelectView(Table, InfoAZ, addChildInfoProperty.TableId, infoGrid, CombinationMain, addChildInfoProperty.RelationType, addChildInfoProperty);

			infoGrid?.Reload();
			infoGrid?.UncheckAllItemsAndSetCount();
			infoGrid?.ShowAll();
			CombinationMain?.ReloadAll();
		}

		/// <summary>
		/// Both table id and relation type must match. For example, an entry for table 5 of type
		/// ManyMany does not pick a Many grid for table 5. If nothing matches it throws, and the
		/// view model catches this and shows an error dialog.
		/// </summary>
		private InfoGridModel GetInfoGridModelOnAddChildInfoType(AddChildInfoProperty addChildInfoProperty) {
			var infoGrid = InfoGridModelList.Where(x => x.Table.Id == addChildInfoProperty.TableId && x.RelationType == addChildInfoProperty.RelationType)
											  .FirstOrDefault();
			if(infoGrid == null) {
				throw new Exception("");
			}

			return infoGrid;
		}
	}
	/// <summary>
	/// One selectable relation entry; only InfoTitle and RelationTableWithDisplay raise change
	/// notifications through SetField.
	/// </summary>
	public class AddChildInfoProperty : NotifyBase {
		public int TableId { get; set; }

		private string _infoTitle = "";
		public string InfoTitle {
			get => _infoTitle;
			set => SetField(ref _infoTitle, value);
		}

		public RelationTypesForAddChild RelationType { get; set; }

		private RelationTableWithDisplay _relationTableWithDisplay;
		public RelationTableWithDisplay RelationTableWithDisplay {
			get => _relationTableWithDisplay;
			set => SetField(ref _relationTableWithDisplay, value);
		}
	}
}
