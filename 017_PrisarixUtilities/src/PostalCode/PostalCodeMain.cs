/*
 * Model behind the postal code lookup dialog. It holds the two result lists, the user's input
 * text, the current selections and which lookup direction is shown. The view model mirrors these
 * properties two-way, and the constructor picks the starting direction from PostalSelectTypes.
 * ResultPostal carries a chosen postal code or address list together with the direction that
 * produced it.
 */
using System.Collections.ObjectModel;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities.Converters;
using DryIoc;

namespace Prisarix.Utilities.PostalCode
{
   /// <summary>
   /// Directions the dialog may offer when it opens. Both allows either direction and starts on
   /// postal code to address.
   /// </summary>
   public enum PostalSelectTypes
   {
      PostalCodeToAddress,
      AddressToPostalCode,
      Both
   }

   /// <summary>
   /// Direction actually chosen, so it has no Both value.
   /// </summary>
   public enum SelectedPostalTypes
   {
      PostalCodeToAddress,
      AddressToPostalCode
   }

   public class PostalCodeMain : NotifyBase
   {
      #region "定数または変数"

      private PostalCodeItem _selectedAddress;
      private PostalCodeItem _selectedPostalCode;
      private string _postalCodeInputed;
      private string _addressInputed;
      /// <summary>
      /// "0" means the postal code to address panel and "1" the address to postal code panel,
      /// matching the view model's visibility switch.
      /// </summary>
      private string _selectedButton;
      private PostalSelectTypes _postalSelectItem;

      #endregion

      #region "プロパティ"

      public ObservableCollection<PostalCodeItem> AddressList { get; set; }

      public PostalCodeItem SelectedAddress
      {
         get => _selectedAddress;
         set => SetField(ref _selectedAddress, value);
      }

      public ObservableCollection<PostalCodeItem> PostalCodeList { get; set; }

      public PostalCodeItem SelectedPostalCode
      {
         get => _selectedPostalCode;
         set => SetField(ref _selectedPostalCode, value);
      }

      public string PostalCodeInputed
      {
         get => _postalCodeInputed;
         set => SetField(ref _postalCodeInputed, value);
      }

      public string AddressInputed
      {
         get => _addressInputed;
         set => SetField(ref _addressInputed, value);
      }

      public string SelectedButton
      {
         get => _selectedButton;
         set => SetField(ref _selectedButton, value);
      }

      public PostalSelectTypes PostalSelectItem
      {
         get => _postalSelectItem;
         set => SetField(ref _postalSelectItem, value);
      }

      /// <summary>
      /// Cancel sets it to false, and nothing in this class sets it to true.
      /// </summary>
      public bool? Result { get; set; }

      public IDialogService DialogService { get; set; }

      #endregion

      #region "構築"

      public PostalCodeMain(PostalSelectTypes type)
      {
         AddressList = [];
         PostalCodeList = [];
         // Resolution throws if no IDialogService is registered, so the container must be set up
         // before the dialog is built.
         DialogService = ContainerLocator.Container.Resolve<IDialogService>(IfUnresolved.Throw);

         switch (type)
         {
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

         PostalSelectItem = type;
      }

      #endregion

      #region "メソッド"

      public void SelectAddress()
      {
      }

      public void SelectPostalCode()
      {
      }

      public void Cancel()
      {
         Result = false;
      }

      public void Close()
      {
      }

      #endregion
   }

   public class ResultPostal
   {
      public SelectedPostalTypes SelectedPostalType { get; set; }
      public List<string> SelectedAddress { get; set; } = [];
      public string SelectedPostalCode { get; set; }
   }
}
