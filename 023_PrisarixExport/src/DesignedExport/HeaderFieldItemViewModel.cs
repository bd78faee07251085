/*
 * Wraps one HeaderFieldItem as a grid row. Order, header text, table id, relation type, term id
 * and the two field values are synchronized two-way with the model item. Once during construction
 * and on every table id change, the term choices and the info type title are rebuilt from the
 * model's table and the shared term lists. Disposing releases all synchronizations held in one
 * CompositeDisposable.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Setting;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Prisarix.InterfaceLibrary;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Prisarix.Core.Entity;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Linq;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Export.DesignedExport
{
    /// <summary>
    /// ヘッダ項目設定(画面表示用)
    /// </summary>
    public class HeaderFieldItemViewModel : NotifyBase, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// The wrapped item; drag-drop in the window and RemoveRow pass this object, not the
        /// wrapper, to the model.
        /// </summary>
        public HeaderFieldItem Model { get; }

        /// <summary>
                    /// 行位置
                    /// </summary>
        public ReactivePropertySlim<int> Order { get; set; }



        /// <summary>
        /// 文字列
        /// </summary>
        public ReactivePropertySlim<string> Header { get; set; }

        /// <summary>
        /// 検索対象テーブル
        /// </summary>
        public ReactivePropertySlim<int> TableId { get; set; }
        #region 情報種別

        /// <summary>
        /// 情報種別
        /// </summary>
        public string InfoTypeTitle
        {
            get { return _infoTypeTitle; }
            set
            {
                SetField(ref _infoTypeTitle, value);
            }
        }
        /// <summary>
        /// Empty when the model item has no table; otherwise the title of its table's info type.
        /// </summary>
        private string _infoTypeTitle;

        /// <summary>
        /// 対象情報種別
        /// </summary>
        public ReactivePropertySlim<RelationTypes> RelationType { get; set; }

        /// <summary>
        /// 名称選択
        /// </summary>
        public ReactivePropertySlim<int> TermId { get; set; }

        /// <summary>
        /// 名称選択リスト
        /// </summary>
        public ObservableCollection<Term> TermList { get; set; }

        /// <summary>
        /// Selected term; SetSelectedTerm copies its value into Model.Term.
        /// </summary>
        public ReactivePropertySlim<Term> Term { get; set; }

        #endregion 情報種別

        /// <summary>
        /// 対象絞り込み条件
        /// </summary>
        public ReactiveProperty<string> Field1 { get; set; }

        /// <summary>
        /// 対象絞り込み条件
        /// </summary>
        public ReactiveProperty<string> Field2 { get; set; }

        #endregion プロパティ
        /// <summary>
        /// Resolved from the container for each row; it supplies InfoTypeTitleList for the title
        /// lookup.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

        private void SetTermList(int tableId)
        {
            // Cleared first, so a table change never leaves choices from the previous info type.
            TermList.Clear();
            // The list is built from Model.Table, not from the tableId argument; with no table the
            // title is emptied and the list stays empty.
            if (Model.Table == null)
            {
                // 未設定のときは設定しない。
                InfoTypeTitle = "";
                return;
            }
            // InfoType is cast to int and used as an index into InfoTypeTitleList, so that list's
            // order must match the enum values.
            InfoTypeTitle = _tableMain.InfoTypeTitleList[(int)Model.Table.InfoType].Title;
            // An info type with no entry in TermListOfEnabledTypeDict leaves the list empty,
            // though the title is still set.
            if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)Model.Table.InfoType))
            {
                return;
            }
            foreach (Term t in TermMain.Instance.TermListOfEnabledTypeDict[(int)Model.Table.InfoType])
            {
                // Terms are added in the order the shared list holds them.
                TermList.Add(t);
            }
        }
        private void SetSelectedTerm()
        {
            Model.Term = Term.Value;
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="headerFieldItem"></param>
        public HeaderFieldItemViewModel(HeaderFieldItem headerFieldItem)
        {
            Model = headerFieldItem;
            // Synchronized both ways, so renumbering in the model shows in the row and a grid edit
            // writes back to the item.
            Order = Model.ToReactivePropertySlimAsSynchronized(x => x.Order).AddTo(Disposable);
            Header = Model.ToReactivePropertySlimAsSynchronized(x => x.Header).AddTo(Disposable);
            TableId = Model.ToReactivePropertySlimAsSynchronized(x => x.TableId).AddTo(Disposable);
            // Subscribing fires at once with the current id, so the list must exist before this
            // line runs.
            TermList = new ObservableCollection<Term>();
            // Every later TableId change, from the grid or the model, rebuilds TermList and
            // InfoTypeTitle.
            TableId.Subscribe(x => SetTermList(x)).AddTo(Disposable);
            RelationType = Model.ToReactivePropertySlimAsSynchronized(x => x.RelationType).AddTo(Disposable);
            TermId = Model.ToReactivePropertySlimAsSynchronized(x => x.TermId).AddTo(Disposable);
            Field1 = Model.ToReactivePropertyAsSynchronized(x => x.Field1).AddTo(Disposable);
            Field2 = Model.ToReactivePropertyAsSynchronized(x => x.Field2).AddTo(Disposable);
        }

        #region IDisposable Support
        /// <summary>
        /// Guards Dispose, so repeated calls do nothing after the first.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// 登録済みのサブスクライバを解除します。
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// マネージリソースを破棄する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // 登録済みのサブスクライバを解除します。
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// 破棄する
        /// </summary>
        public void Dispose()
        {
            // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
