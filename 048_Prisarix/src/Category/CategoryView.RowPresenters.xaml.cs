/*
 * Prepares each grid row and row header for a vertical slide animation. When the C1 grid loads a
 * row presenter or header presenter, a 200 ms storyboard targeting the element's
 * TranslateTransform.Y is built, stored in the element's Tag, and the element gets a fresh
 * TranslateTransform. The class also forwards disposal and raises property-change notifications.
 */
using Prisarix.Utility;
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.VisualBasic;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using Prisarix.Sts.SystemConfig;
using C1.WPF.DataGrid;

namespace Prisarix.Category
{
   /// <summary>
   /// CategoryView.xaml の相互作用ロジック
   /// </summary>
   public partial class CategoryView : Window, INotifyPropertyChanged, IDisposable
   {
      private static int セット順番=1;

      private void grid_LoadedRowPresenter(object sender, C1.WPF.DataGrid.DataGridRowEventArgs e)
      {
         var frameLoadAnim = new Storyboard();
         // Only the 200 ms duration is fixed on this animation here.
         var widthAnim = new DoubleAnimation()
         {
            Duration = System.TimeSpan.FromMilliseconds(200),
         };
         Storyboard.SetTarget(widthAnim, e.Row.Presenter);
         Storyboard.SetTargetProperty(
             widthAnim,
             new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)")
         );
         frameLoadAnim.Children.Add(widthAnim);

         // Tag keeps the storyboard attached to this presenter.
         e.Row.Presenter.Tag = frameLoadAnim;
         // The property path resolves through RenderTransform, so it must be a TranslateTransform
         // for TranslateTransform.Y to be found.
         e.Row.Presenter.RenderTransform = new TranslateTransform();
      }


      private void grid_LoadedRowHeaderPresenter(object sender, C1.WPF.DataGrid.DataGridRowEventArgs e)
      {
         var frameLoadAnim = new Storyboard();
         var widthAnim = new DoubleAnimation()
         {
            Duration = System.TimeSpan.FromMilliseconds(200),
         };
         // Same setup as for row presenters, applied to the header presenter.
         Storyboard.SetTarget(widthAnim, e.Row.HeaderPresenter);
         Storyboard.SetTargetProperty(
             widthAnim,
             new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)")
         );
         frameLoadAnim.Children.Add(widthAnim);

         e.Row.HeaderPresenter.Tag = frameLoadAnim;
         e.Row.HeaderPresenter.RenderTransform = new TranslateTransform();
      }


      public void Dispose()
      {
         // Disposal is delegated to the Disposable member.
         Disposable.Dispose();
      }

      public event PropertyChangedEventHandler PropertyChanged;
      protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
      {
         // With no subscribers, nothing is raised; CallerMemberName supplies the calling
         // property's name.
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
      }

   }
}
