/*
 * Drives the add-field window on top of an AddFieldManager. It projects the manager's field list
 * into item view models, binds the manager's selection properties two-way, and routes commands to
 * the manager's insert methods. A button choice toggles which panel is visible and sets the tab
 * index, and the tab index in turn filters the field items shown in ItemListSelected. Changing the
 * info type or selection type refilters the manager's TermList, and changing the relation type
 * decides whether the index input is enabled. The handler methods other than Help catch exceptions
 * and show an error dialog. All subscriptions live in one CompositeDisposable that Dispose
 * releases.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Linq;
using System.Windows;

namespace VeltaZa
{
    /// <summary>
    /// フィールド追加ウィンドウモデル
    /// </summary>
    public class AddFieldViewModel : NotifyBase, IDisposable
    {
        public AddFieldManager Model { get; }
        public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();

        /// <summary>
        /// 印紙の一覧
        /// </summary>
        public ReadOnlyReactiveCollection<AddFieldItemViewModel> AddFieldCollection { get; set; }

        // 選択された印紙上一覧
        public ReactiveCommand<AddFieldInfoTypes> ButtonSelectItem { get; } = new();

        // 選択された印紙
        public ReactiveProperty<AddFieldInfoTypes> SelectedButton { get; set; } = new ReactiveProperty<AddFieldInfoTypes>(AddFieldInfoTypes.Term);

        // タブが選択された
        public ReactiveProperty<int> TabSelectedIndex { get; set; } = new(1);

        // 選択されたアイテム(変数)
        public ReactiveProperty<Visibility> IsTerm { get; set; } = new(Visibility.Visible);

        // 選択されたアイテム(テキスト)
        public ReactiveProperty<Visibility> IsText { get; set; } = new(Visibility.Collapsed);

        // 選択されたアイテム(印紙)
        public ReactiveProperty<Visibility> IsImage { get; set; } = new(Visibility.Collapsed);

        /// <summary>
        /// リレーション添え字数が有効かどうか
        /// </summary>
        public ReactivePropertySlim<bool> IsManyOrManyMany { get; set; } = new(false);

        /// <summary>
        /// DataInfo
        /// </summary>
        public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; } = new(InfoTypes.A);
        /// <summary>
        /// 絞り込みの種類
        /// </summary>
        public ReactivePropertySlim<TermSelectionTypeItem> SelectedTermSelectionTypeItem { get; set; } = new();
        /// <summary>
        /// リレーション種別
        /// </summary>
        public ReactivePropertySlim<RelationTypes> SelectedRelationType { get; set; } = new();
        /// <summary>
        /// リレーション添え字
        /// </summary>
        public ReactivePropertySlim<int> SelectedIndex { get; set; }

        /// <summary>
        /// 表示変数を追加
        /// </summary>
        public ReactiveCommand AddTermCommand { get; } = new();

        /// <summary>
        /// フィールド追加
        /// </summary>
        public ReactiveCommand<AddFieldItemViewModel> AddCommand { get; set; } = new();

        /// <summary>
        /// 追加された印紙一覧
        /// </summary>
        public ReactiveCollection<AddFieldItemViewModel> ItemListSelected { get; set; } = new();

        /// <summary>
        /// リレーション画像
        /// </summary>
        public ReactiveCollection<AddFieldItemViewModel> ItemImageListSelected { get; set; } = new();

        /// <summary>
        /// ヘルプを起動
        /// </summary>
        public ReactiveCommand HelpCommand { get; } = new();

        /// <summary>
        /// Disposable
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable Disposable
        {
            get;
        } = new();

        /// <summary>
        /// ビューモデル作成
        /// </summary>
        /// <param name="model">モデル</param>
        public AddFieldViewModel(AddFieldManager model)
        {
            Model = model;

            // Each AddFieldItem is wrapped in an AddFieldItemViewModel, and the projection follows
            // later changes to Model.AddFieldList until Disposable is disposed.
            AddFieldCollection = Model.AddFieldList.ToReadOnlyReactiveCollection(x => new AddFieldItemViewModel(x)).AddTo(Disposable);

            ButtonSelectItem.Subscribe(x => SelectItem(x)).AddTo(Disposable);
            // The index starts at 1, but the SelectItem call at the end of the constructor resets
            // it to the Term value.
            TabSelectedIndex.Subscribe(_ => TabSelected()).AddTo(Disposable);

            // Replaces the initializer's instance with one kept in step with the manager's
            // property through its change notifications, so the manager filters terms with the
            // same selection.
            SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedInfoType).AddTo(Disposable);
            // With the library's default mode this subscription also runs once right away, filling
            // TermList for the initial selection.
            SelectedInfoType.Subscribe(x => SelectedInfoTypeChanged()).AddTo(Disposable);

            SelectedTermSelectionTypeItem = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTermSelectionTypeItem).AddTo(Disposable);
            SelectedTermSelectionTypeItem.Subscribe(x => SelectedTermSelectionTypeChanged()).AddTo(Disposable);

            SelectedRelationType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedRelationChildType).AddTo(Disposable);
            SelectedRelationType.Subscribe(x => SetIsSelectedIndexEnabled()).AddTo(Disposable);

            // There is no handler here; the index only reaches AddDisplayTerm through
            // Model.SelectedIndex.
            SelectedIndex = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedIndex).AddTo(Disposable);

            // The untyped command passes an object that is cast to Term; a null parameter passes
            // the cast and is rejected inside AddTerm.
            AddTermCommand.Subscribe(x => AddTerm((Term)x)).AddTo(Disposable);
            AddCommand.Subscribe(x => AddItem(x)).AddTo(Disposable);

            // Built once from the image items already loaded by the manager's constructor; later
            // changes to AddFieldList don't reach this list, unlike AddFieldCollection.
            ItemImageListSelected.Clear();
            foreach (var value in AddFieldCollection)
            {
                if (value.Model.InfoType == AddFieldInfoTypes.Image)
                {
                    ItemImageListSelected.Add(value);
                }
            }

            // Sets the initial panel and, through TabSelectedIndex, the initial contents of
            // ItemListSelected.
            SelectItem(AddFieldInfoTypes.Term);

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        /// <summary>
        /// アイテムが選択された場合の処理
        /// </summary>
        /// <param name="selectedItem">選択アイテム</param>
        private void SelectItem(AddFieldInfoTypes selectedItem)
        {
            try
            {
                // All three are collapsed first so exactly one panel is visible after the switch.
                IsTerm.Value = Visibility.Collapsed;
                IsImage.Value = Visibility.Collapsed;
                IsText.Value = Visibility.Collapsed;

                switch (selectedItem)
                {
                    case AddFieldInfoTypes.Term:
                        IsTerm.Value = Visibility.Visible;
                        break;

                    case AddFieldInfoTypes.Image:
                        IsImage.Value = Visibility.Visible;
                        break;

                    // Any other value, such as PostalTransfer, shows the text panel.
                    default:
                        IsText.Value = Visibility.Visible;
                        break;
                }

                SelectedButton.Value = selectedItem;
                // The enum's numeric value doubles as the tab index, so tab order must match
                // AddFieldInfoTypes; writing a changed value runs TabSelected.
                TabSelectedIndex.Value = (int)selectedItem;
            }
            catch (Exception ex)
            {
                // The full exception text goes to a dialog instead of escaping the reactive
                // notification that triggered this handler.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// タブが選択された場合の処理
        /// </summary>
        private void TabSelected()
        {
            try
            {
                var selected = TabSelectedIndex.Value;

                // Rebuilt in place from the items whose category number equals the tab index; an
                // index that matches no category leaves the list empty.
                ItemListSelected.Clear();
                foreach (var value in AddFieldCollection)
                {
                    if ((int)value.Model.InfoType == selected)
                    {
                        ItemListSelected.Add(value);
                    }
                }
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// データ型が変更された場合の処理
        /// </summary>
        private void SelectedInfoTypeChanged()
        {
            try
            {
                // By this point the synchronized property has already written the new info type to
                // the manager.
                Model.SelectTermList();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 選択された変数のタイプが変更された場合の処理
        /// </summary>
        private void SelectedTermSelectionTypeChanged()
        {
            try
            {
                Model.SelectedTermSelectionTypeChanged();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// リレーションの種別が変更された場合の処理
        /// </summary>
        private void SetIsSelectedIndexEnabled()
        {
            try
            {
                // Indexの選択を有効にするかどうか
                switch (SelectedRelationType.Value)
                {
                    case RelationTypes.Normal:
                    case RelationTypes.One:
                    case RelationTypes.ParentOne:
                    case RelationTypes.ParentMany:
                        IsManyOrManyMany.Value = false;
                        break;
                    case RelationTypes.Many:
                    case RelationTypes.ManyMany:
                    case RelationTypes.ParentManyMany:
                        // These are the three cases in which AddDisplayTerm embeds SelectedIndex
                        // in the name; ParentMany does not, so the index input stays disabled for
                        // it.
                        IsManyOrManyMany.Value = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 変数を追加
        /// </summary>
        private void AddTerm(Term x)
        {
            try
            {
                ArgumentNullException.ThrowIfNull(x, nameof(x));
                Model.AddDisplayTerm(x);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// アイテムを追加
        /// </summary>
        private void AddItem(AddFieldItemViewModel x)
        {
            try
            {
                // AddField throws NotSupportedException for a type other than text or image, and
                // the catch below turns it into a dialog.
                Model.AddField(x.Model);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private static void Help()
        {
            CoreUtil.OpenBrowser("https://help.example/customer/help2/designer-add-field/");
        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// Dispose
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // This one call disposes every subscription and the AddFieldCollection
                    // projection.
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose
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
