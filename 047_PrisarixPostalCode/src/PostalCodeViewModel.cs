/*
 * Binds the postal code search model to the dialog. The model's lists become read-only reactive
 * collections and its properties become two-way synchronized reactive properties, so view and
 * model share one state. The SelectedButton key, "0" or "1", decides which of the two input areas
 * is visible and which model selection the OK command runs. OK and Cancel invoke CloseAction,
 * normally the window's Close, before telling the model. Every wrapper and subscription sits in
 * one CompositeDisposable that Dispose releases.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;

namespace Prisarix.PostalCode
{
    /// <summary>
    /// 郵便番号検索ビューモデルクラス
    /// </summary>
    public class PostalCodeViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// 郵便番号検索クラス
        /// </summary>
        public PostalCodeMain Model { get; }

        /// <summary>
        /// 選択された住所
        /// </summary>
        public ReactiveProperty<PostalCodeItem> SelectedAddress { get; set; } = new ReactiveProperty<PostalCodeItem>();

        /// <summary>
        /// 入力された郵便番号
        /// </summary>
        public ReactiveProperty<string> PostalCodeInputed { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// 入力された住所
        /// </summary>
        public ReactiveProperty<string> AddressInputed { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// 選択された郵便番号
        /// </summary>
        public ReactiveProperty<PostalCodeItem> SelectedPostalCode { get; set; }

        /// <summary>
        /// 住所リスト
        /// </summary>
        public ReadOnlyReactiveCollection<PostalCodeItem> AddressList { get; }

        /// <summary>
        /// 郵便番号リスト
        /// </summary>
        public ReadOnlyReactiveCollection<PostalCodeItem> PostalCodeList { get; }

        /// <summary>
        /// 選択方法
        /// </summary>
        public ReactiveProperty<PostalSelectTypes> PostalSelectItem { get; set; }

        /// <summary>
        /// 現在選択されているボタン情報
        /// </summary>
        public ReactiveProperty<string> SelectedButton { get; set; }

        #region コマンド

        /// <summary>
        /// 選択ボタン
        /// </summary>
        public ReactiveCommand<string> ButtonSelectItem { get; } = new ReactiveCommand<string>();

        /// <summary>
        /// 住所　⇒　郵便番号ボタン表示
        /// </summary>
        public ReactiveProperty<Visibility> IsVisiblePostalCodeToAddress { get; set; } = new ReactiveProperty<Visibility>();

        /// <summary>
        /// 郵便番号　⇒　住所ボタン表示
        /// </summary>
        public ReactiveProperty<Visibility> IsVisibleAddressToPostalCode { get; set; } = new ReactiveProperty<Visibility>();

        /// <summary>
        /// OKボタン
        /// </summary>
        public ReactiveCommand ButtonSelect { get; } = new ReactiveCommand();

        /// <summary>
        /// ヘルプボタン
        /// </summary>
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public ReactiveCommand ButtonCancel { get; } = new ReactiveCommand();

        #endregion

        /// <summary>
        /// Owns every wrapper and subscription made in the constructor, so one Dispose detaches
        /// them all from the model.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        #region CSから戻してもらうコマンド
        /// <summary>
        /// Assigned by the view to its own Close unless already set, and cleared when the view is
        /// disposed; it starts null, so each call uses ?.Invoke.
        /// </summary>
        public Action CloseAction { get; set; } = null!;
        #endregion

        /// <summary>
        /// 郵便番号検索ビューモデルクラスのコンストラクタ
        /// </summary>
        /// <param name="model">郵便番号検索クラス</param>
        public PostalCodeViewModel(PostalCodeMain model)
        {
            Model = model;

            // These collections follow later adds and removes on the model's
            // ObservableCollections, so filling the model's lists updates the view without
            // copying.
            AddressList = Model.AddressList.ToReadOnlyReactiveCollection().AddTo(Disposable);
            PostalCodeList = Model.PostalCodeList.ToReadOnlyReactiveCollection().AddTo(Disposable);

            // Writes to SelectedButton.Value here also set Model.SelectedButton, and model changes
            // flow back; the initial value comes from the model's constructor.
            SelectedButton = Model.ToReactivePropertyAsSynchronized(Model => Model.SelectedButton).AddTo(Disposable);

            PostalCodeInputed = Model.ToReactivePropertyAsSynchronized(Model => Model.PostalCodeInputed).AddTo(Disposable);
            AddressInputed = Model.ToReactivePropertyAsSynchronized(Model => Model.AddressInputed).AddTo(Disposable);
            SelectedAddress = Model.ToReactivePropertyAsSynchronized(Model => Model.SelectedAddress).AddTo(Disposable);
            SelectedPostalCode = Model.ToReactivePropertyAsSynchronized(Model => Model.SelectedPostalCode).AddTo(Disposable);
            PostalSelectItem = Model.ToReactivePropertyAsSynchronized(Model => Model.PostalSelectItem).AddTo(Disposable);


            // Preselects the first entry of each list, or null when it is empty, and through
            // synchronization writes the same value into the model.
            SelectedAddress.Value = AddressList.FirstOrDefault()!;
            SelectedPostalCode.Value = PostalCodeList.FirstOrDefault()!;

            //選択ボタン表示切り替え

            ButtonSelectItem.Subscribe(x => SelectItem(x)).AddTo(Disposable);
            // After these subscriptions, SetVisiblity applies the key from the model's
            // constructor, e.g. "1" for AddressToPostalCode makes IsVisibleAddressToPostalCode
            // Visible and IsVisiblePostalCodeToAddress Hidden.
            ButtonSelect.Subscribe(_ => Select()).AddTo(Disposable);
            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
            ButtonCancel.Subscribe(_ => Cancel()).AddTo(Disposable);

            //初回表示時切り替え
            SetVisiblity(SelectedButton.Value);
        }

        #region コマンド

        /// <summary>
        /// 選択
        /// </summary>
        private void Select()
        {

            //郵便番号による選択
            if (SelectedButton.Value == "0")
            {
                // Key "0", used for both PostalCodeToAddress and Both, applies the address
                // selection; any other value, null included, takes the postal code branch.
                Model.SelectAddress();
            }
            //住所による選択
            else
            {
                Model.SelectPostalCode();
            }

            // Closes after either branch, invoking CloseAction before Model.Close.
            Close();
        }


        private void SelectPostalCode()
        {
            Model.SelectPostalCode();
            Close();
        }

        /// <summary>
        /// 選択したアイテムの入力域を表示
        /// </summary>
        /// <param name="selectedItem"></param>
        private void SelectItem(string selectedItem)
        {
            // Setting the key also updates the model, so a later OK follows the branch the user
            // picked.
            SelectedButton.Value = selectedItem;
            SetVisiblity(selectedItem);
        }

        /// <summary>
        /// 選択アイテムの入力域を表示を制御
        /// </summary>
        /// <param name="selectedItem"></param>
        private void SetVisiblity(string selectedItem)
        {
            // Only "0" and "1" change anything; other keys, such as null, leave both properties as
            // they were, and each starts as Visibility.Visible.
            switch (selectedItem)
            {
                case "0":
                    IsVisiblePostalCodeToAddress.Value = Visibility.Visible;
                    IsVisibleAddressToPostalCode.Value = Visibility.Hidden;
                    break;
                case "1":
                    IsVisiblePostalCodeToAddress.Value = Visibility.Hidden;
                    IsVisibleAddressToPostalCode.Value = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ヘルプを表示
        /// </summary>
        private void Help()
        {
            CoreUtil.OpenBrowser("https://vendor.example/customer/help2/postal-code/");
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        private void Cancel()
        {
            // CloseAction runs first. When it is the window's Close, it synchronously raises
            // Closing and Closed, which dispose this view model. The model is not disposed, so
            // Model.Cancel can still record Result.
            CloseAction?.Invoke();
            Model.Cancel();
        }

        private void Close()
        {
            CloseAction?.Invoke();
            Model.Close();
        }



        #endregion

        /// <summary>
        /// リソースが解放されようとしたときに呼び出される
        /// </summary>
        public void Closing()
        {
        }

        #region IDisposable実装
        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Releases the synchronized properties, read-only collections and command
                    // subscriptions, ending their links to the model and its lists.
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
