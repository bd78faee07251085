/*
 * View model for the postal code dialog. Its constructor wraps the model's lists as read-only
 * collections and binds each editable model property two-way. Every wrapper and command
 * subscription is registered in one CompositeDisposable, so Dispose releases them together. The
 * commands switch between the two lookup panels, confirm a selection, open help or cancel.
 * Confirming and cancelling first ask the window to close through CloseAction and then notify the
 * model.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Prisarix.Utilities.Converters;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Windows;

namespace Prisarix.Utilities.PostalCode
{
   public class PostalCodeViewModel : NotifyBase, IDisposable
   {
      #region "定数または変数"

      private bool disposedValue;

      #endregion

      #region "プロパティ"

      public PostalCodeMain Model { get; }

      /// <summary>
      /// These initial instances are replaced in the constructor by ones synchronized with the
      /// model.
      /// </summary>
      public ReactiveProperty<PostalCodeItem> SelectedAddress { get; set; } = new();

      public ReactiveProperty<PostalCodeItem> SelectedPostalCode { get; set; }

      public ReadOnlyReactiveCollection<PostalCodeItem> AddressList { get; }

      public ReadOnlyReactiveCollection<PostalCodeItem> PostalCodeList { get; }

      public ReactiveProperty<string> PostalCodeInputed { get; set; } = new();

      public ReactiveProperty<string> AddressInputed { get; set; } = new();

      public ReactiveProperty<PostalSelectTypes> PostalSelectItem { get; set; }

      public ReactiveProperty<string> SelectedButton { get; set; }

      public ReactiveCommand ButtonSelect { get; } = new();

      public ReactiveCommand<string> ButtonSelectItem { get; } = new();

      public ReactiveProperty<Visibility> IsVisiblePostalCodeToAddress { get; set; } = new();

      public ReactiveProperty<Visibility> IsVisibleAddressToPostalCode { get; set; } = new();

      public ReactiveCommand ButtonHelp { get; } = new();

      public ReactiveCommand ButtonCancel { get; } = new();

      private CompositeDisposable Disposable { get; } = [];

      /// <summary>
      /// Set by the view to its Close method. If it is left null, close requests reach only the
      /// model.
      /// </summary>
      public Action CloseAction { get; set; }

      #endregion

      public PostalCodeViewModel(PostalCodeMain model)
      {
         Model = model;
         AddressList = Model.AddressList.ToReadOnlyReactiveCollection().AddTo(Disposable);
         PostalCodeList = Model.PostalCodeList.ToReadOnlyReactiveCollection().AddTo(Disposable);
         SelectedButton = Model.ToReactivePropertyAsSynchronized(x => x.SelectedButton).AddTo(Disposable);
         PostalCodeInputed = Model.ToReactivePropertyAsSynchronized(x => x.PostalCodeInputed).AddTo(Disposable);
         AddressInputed = Model.ToReactivePropertyAsSynchronized(x => x.AddressInputed).AddTo(Disposable);
         SelectedAddress = Model.ToReactivePropertyAsSynchronized(x => x.SelectedAddress).AddTo(Disposable);
         SelectedPostalCode = Model.ToReactivePropertyAsSynchronized(x => x.SelectedPostalCode).AddTo(Disposable);
         PostalSelectItem = Model.ToReactivePropertyAsSynchronized(x => x.PostalSelectItem).AddTo(Disposable);
         // FirstOrDefault gives null when the lists are empty, which is how a newly constructed
         // PostalCodeMain leaves them.
         SelectedAddress.Value = AddressList.FirstOrDefault();
         SelectedPostalCode.Value = PostalCodeList.FirstOrDefault();

         ButtonSelectItem.Subscribe(x => SelectItem(x)).AddTo(Disposable);
         ButtonSelect.Subscribe(_ => Select()).AddTo(Disposable);
         ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
         ButtonCancel.Subscribe(_ => Cancel()).AddTo(Disposable);

         // Applies panel visibility for the starting direction, since SelectItem runs only when a
         // panel button is pressed.
         SetVisiblity(SelectedButton.Value);
      }

      private void Select()
      {
         // Any value other than "0" is treated as the address to postal code direction.
         if (SelectedButton.Value == "0")
         {
            Model.SelectAddress();
         }
         else
         {
            Model.SelectPostalCode();
         }

         Close();
      }

      private void SelectPostalCode()
      {
         Model.SelectPostalCode();
         Close();
      }



      private void SelectItem(string selectedItem)
      {
         SelectedButton.Value = selectedItem;
         SetVisiblity(selectedItem);
      }

      private void SetVisiblity(string selectedItem)
      {
         // Values other than "0" and "1" leave both visibilities as they were. With the initial
         // new() instances, that is the default value Visible.
         switch (selectedItem)
         {
            case "0":
               IsVisiblePostalCodeToAddress.Value = Visibility.Visible;
               IsVisibleAddressToPostalCode.Value = Visibility.Collapsed;
               return;
            case "1":
               IsVisiblePostalCodeToAddress.Value = Visibility.Collapsed;
               IsVisibleAddressToPostalCode.Value = Visibility.Visible;
               break;
         }
      }

      private void Help()
      {
         CoreUtil.OpenBrowser("https://help.example/customer/help2/postal-code/");
      }

      private void Cancel()
      {
         // The close request runs before Model.Cancel, so Result becomes false only after the
         // window has been asked to close.
         CloseAction?.Invoke();
         Model.Cancel();
      }

      private void Close()
      {
         CloseAction?.Invoke();
         Model.Close();
      }

      public void Closing()
      {

      }

      #region "IDisposable"

      protected virtual void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               // Disposing the composite ends the command subscriptions and the two-way links, so
               // later model changes no longer reach these properties.
               Disposable.Dispose();
               CloseAction = null;
            }

            disposedValue = true;
         }
      }

      public void Dispose()
      {
         Dispose(disposing: true);
         GC.SuppressFinalize(this);
      }

      #endregion
   }
}
