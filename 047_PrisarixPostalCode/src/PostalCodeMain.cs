/*
 * Holds the state behind the postal code search dialog: the two result lists, the current
 * selection in each, the typed postal code and address, the search mode and the outcome. The
 * constructor resolves the dialog service from the container and turns the requested
 * PostalSelectTypes into a button key: "0" for postal code to address and "1" for address to
 * postal code. The view model wraps these properties in two-way synchronized reactive properties.
 * It reads the key to choose which input area to show and which Select method its OK command
 * calls, and Cancel records a false Result.
 */
using Prisarix.InterfaceLibrary;
using Reactive.Bindings;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using static Prisarix.PostalCode.PostalHelper;
using Prisarix.Core;
using DryIoc;
using Prisarix.Core.Service;
using Reactive.Bindings.Extensions;
using System.Reactive.Linq;
using Prisarix.Core.Utils;

namespace Prisarix.PostalCode
{
    /// <summary>
    /// 郵便番号検索サービスクラス
    /// </summary>
    public class PostalCodeMain : NotifyBase
    {
        #region プロパティ

        /// <summary>
        /// 選択された住所
        /// </summary>
        private PostalCodeItem _selectedAddress = null!;
        /// <summary>
        /// The view model sets this to the first AddressList entry when it is built, or to null
        /// when the list is empty, and keeps it in step with the view's selection.
        /// </summary>
        public PostalCodeItem SelectedAddress { get => _selectedAddress; set => SetField(ref _selectedAddress, value); }

        /// <summary>
        /// 選択された郵便番号
        /// </summary>
        private PostalCodeItem _selectedPostalCode = null!;
        public PostalCodeItem SelectedPostalCode { get => _selectedPostalCode; set => SetField(ref _selectedPostalCode, value); }

        /// <summary>
        /// 住所リスト
        /// </summary>
        public ObservableCollection<PostalCodeItem> AddressList { get; set; } = new ObservableCollection<PostalCodeItem>();
        /// <summary>
        /// 郵便番号リスト
        /// </summary>
        public ObservableCollection<PostalCodeItem> PostalCodeList { get; set; } = new ObservableCollection<PostalCodeItem>();

        /// <summary>
        /// 入力された郵便番号
        /// </summary>
        private string _postalCodeInputed = null!;
        /// <summary>
        /// Starts null rather than empty until input arrives through the view model's synchronized
        /// property.
        /// </summary>
        public string PostalCodeInputed { get => _postalCodeInputed; set => SetField(ref _postalCodeInputed, value); }
        /// <summary>
        /// 入力された住所
        /// </summary>
        private string _addressInputed = null!;
        public string AddressInputed { get => _addressInputed; set => SetField(ref _addressInputed, value); }

        /// <summary>
        /// 選択ボタン
        /// </summary>
        private string _selectedButton = null!;
        public string SelectedButton { get => _selectedButton; set => SetField(ref _selectedButton, value); }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        private PostalSelectTypes _postalSelectItem;
        public PostalSelectTypes PostalSelectItem { get => _postalSelectItem; set => SetField(ref _postalSelectItem, value); }


        /// <summary>
        /// 実行結果
        /// </summary>
        public bool? Result { get; set; } = null!;

        #endregion

        public IDialogService DialogService { get; set; }

        public PostalCodeMain(PostalSelectTypes type)
        {
            // Resolved from the shared container, so the container must be configured before a
            // model is created; the view reads its WindowGuid for the window Tag.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            //選択ボタン判定
            switch (type)
            {
                // Both starts on the postal code side, like PostalCodeToAddress. A type matching
                // no case leaves SelectedButton null, and the view model then changes no
                // visibility.
                case PostalSelectTypes.PostalCodeToAddress:
                    SelectedButton = "0";
                    break;
                case PostalSelectTypes.AddressToPostalCode:
                    SelectedButton = "1";
                    break;
                case PostalSelectTypes.Both:
                    SelectedButton = "0";
                    break;
            }
            // The type is kept alongside the key because Both and PostalCodeToAddress share key
            // "0" and can only be told apart here.
            PostalSelectItem = type;

        }

        /// <summary>
        /// 住所を選択
        /// </summary>
        public void SelectAddress()
        {

        }

        /// <summary>
        /// 郵便番号を選択
        /// </summary>
        public void SelectPostalCode()
        {

        }

        /// <summary>
        /// キャンセル
        /// </summary>
        public void Cancel()
        {
            // False marks the dialog as cancelled; otherwise Result stays null.
            Result = false;
        }


        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// 郵便番号検索結果クラス
    /// </summary>
    public class ResultPostal
    {
        /// <summary>
        /// 選択された郵便番号
        /// </summary>
        public SelectedPostalTypes SelectedPostalType { get; set; }

        /// <summary>
        /// 選択郵便番号
        /// </summary>
        public string SelectedPostalCode { get; set; } = "";

        /// <summary>
        /// 選択された住所
        /// </summary>
        public SelectedAddress SelectedAddress { get; set; } = new SelectedAddress();
    }
}
