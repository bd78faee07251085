/*
 * Dialog window for postal code lookup. It binds to its view model, lets the view model close it
 * through CloseAction, and disposes the view model once the window has closed. Disposal runs only
 * once, guarded by disposedValue.
 */
using C1.WPF.Grid;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Utilities.PostalCode
{
   /// <summary>
   /// PostalCodeView.xaml の相互作用ロジック
   /// </summary>
   public partial class PostalCodeView : Window, IDisposable
   {
      #region "定数または変数"

      private readonly PostalCodeViewModel vm;
      private bool disposedValue;

      #endregion

      #region " コンストラクタ "

      public PostalCodeView(PostalCodeViewModel viewModel)
      {
         InitializeComponent();

         vm = viewModel;
         Tag = vm.Model.DialogService.WindowGuid;
         DataContext = vm;
         // The ??= keeps a close action the caller has already set, and otherwise uses this
         // window's Close.
         vm.CloseAction ??= Close;
      }

      #endregion

      #region "イベント"

      private void Window_ContentRendered(object sender, EventArgs e)
      {
      }

      private void ButtonClose_Click(object sender, RoutedEventArgs e)
      {
         Close();
      }

      private void Window_Closing(object sender, CancelEventArgs e)
      {
         vm.Closing();
      }

      private void Window_Closed(object sender, EventArgs e)
      {
         Dispose();
      }

      #endregion

      #region "IDisposable"

      protected virtual void Dispose(bool disposing)
      {
         if (!disposedValue)
         {
            if (disposing)
            {
               // Clearing CloseAction first drops the view model's reference back to this window
               // before the view model is disposed.
               vm.CloseAction = null;
               vm.Dispose();
               DataContext = null;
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
