/*
 * Binds a category-dependency editor model to its window, wrapping each model operation so that
 * exceptions appear as an error dialog instead of propagating. The selected target category set is
 * synchronized both ways with the model, and each distinct change triggers
 * ChangeTargetCategorySet. Button commands pass their parameter, cast to a Category or a
 * DependercyCategoryItem, to the matching model method. Removing a dependency asks for
 * confirmation first, and Save calls the model's PreSave with true. Disposal releases the
 * subscriptions but does not dispose the model.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using DryIoc;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Validation;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Config.CateConfig
{
    public class CateDependercyConfigViewModel : Core.NotifyBase, IDisposable
    {
        public CateDependercyConfigMain Model { get; }

        #region 表示・編集項目

        public ReactivePropertySlim<Core.Entity.CategorySet> SelectedTargetCategorySet
            { get; set; } = new ReactivePropertySlim<CategorySet>(mode: ReactivePropertyMode.DistinctUntilChanged);

        public ReactiveCommand ButtonClearTargetCategorySet { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSelectCategoryOfTarget { get; } = new ReactiveCommand();
        public ReactivePropertySlim<int> DependercyRelationCount { get; set; }
        public ReactiveCommand<DependercyCategoryItem> ButtonRemoveDependercyCategoryItem { get; } = new ReactiveCommand<DependercyCategoryItem>();
        public ReactiveCommand ButtonAddCategoryToCategoryItem { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowSelectCategorySet { get; } = new ReactiveCommand();
        public ReactiveCommand RemoveDependercyCommand { get; } = new ReactiveCommand();

        public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();

        #endregion

        #region コンストラクタ

        public CateDependercyConfigViewModel(CateDependercyConfigMain model)
        {
            Model = model;

            // Only DistinctUntilChanged is set, without RaiseLatestValueOnSubscribe. The
            // subscription below therefore does not run for the value present at construction, and
            // reselecting the same set does nothing.
            SelectedTargetCategorySet = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTargetCategorySet
                , mode: ReactivePropertyMode.DistinctUntilChanged).AddTo(Disposable);
            SelectedTargetCategorySet.Subscribe(_ => ChangeTargetCategorySet()).AddTo(Disposable);

            // The non-generic command carries an object parameter, and the cast expects the view
            // to bind a Category.
            ButtonSelectCategoryOfTarget
                .Subscribe(x => SelectCategoryOfTarget((Core.Entity.Category)x))
                .AddTo(Disposable);
            ButtonClearTargetCategorySet.
                Subscribe(_ => ClearTargetCategorySet()).AddTo(Disposable);
            ButtonShowSelectCategorySet.
                Subscribe(_ => ShowSelectCategorySet()).AddTo(Disposable);

            // Two-way synchronized with the model's count, so model updates show on screen.
            DependercyRelationCount = Model.ToReactivePropertySlimAsSynchronized(x => x.DependercyRelationCount).AddTo(Disposable);

            ButtonRemoveDependercyCategoryItem.
                Subscribe(x => RemoveDependercyCategoryItem(x)).AddTo(Disposable);
            ButtonAddCategoryToCategoryItem
                .Subscribe(x => AddCategoryToCategoryItem((Core.Entity.Category)x))
                .AddTo(Disposable);

            RemoveDependercyCommand.Subscribe(x => RemoveDependercy()).AddTo(Disposable);

            SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Each wrapper below has the same shape: the model does the work, and any exception
        /// becomes an error dialog carrying the exception text. A failed action therefore leaves
        /// the window open.
        /// </summary>
        private void ChangeTargetCategorySet()
        {
            try { Model.ChangeTargetCategorySet(); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void SelectCategoryOfTarget(Core.Entity.Category x)
        {
            try { Model.SelectCategoryOfTarget(x); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }
        private void ClearTargetCategorySet()
        {
            try { Model.ClearTargetCategorySet(); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void RemoveDependercyCategoryItem(DependercyCategoryItem category)
        {
            try { Model.RemoveDependercyCategoryItem(category); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void ShowSelectCategorySet()
        {
            try { Model.ShowSelectCategorySet();}
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void AddCategoryToCategoryItem(Core.Entity.Category x)
        {
            try { Model.AddCategoryToCategoryItems(x); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void RemoveDependercy()
        {
            try
            {

                // The prompt says the removal is saved immediately; only OK continues on to the
                // model.
                var result = Model.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("依存関係を削除しますか？\r\nすぐに保存します。", "削除", "キャンセル");

                if (result != MessageBoxResult.OK) return;

                Model.RemoveDependercy();

            }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }
        /// <summary>
        /// Also callable outside the command; every call passes true to PreSave.
        /// </summary>
        public void Save()
        {
            try { Model.PreSave(true); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        /// <summary>
        /// Forwards the window's closing notice to the model without the error-dialog wrapper, so
        /// exceptions from it propagate to the caller.
        /// </summary>
        public void Closing() => Model.Closing();

        #endregion
        #region IDisposable Support

        private CompositeDisposable Disposable { get; } = [];
        private bool disposedValue;

        /// <summary>
        /// Only the command and binding subscriptions are disposed here; the model and its
        /// resources are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
