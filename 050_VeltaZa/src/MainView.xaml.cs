/*
 * WPF window code-behind for a report editing surface. It hands its ink canvas, guideline canvas,
 * zoom and guideline sliders and property grid to the view model's InkCanvasService, then forwards
 * each canvas, slider and list event to that service. The window stays collapsed until Loaded
 * sizes it, centers it and shows the service. Each forwarding handler turns an exception into an
 * error dialog instead of letting it escape. Closing notifies the view model, and Closed disposes,
 * which detaches CloseAction and disposes the view model at most once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Utility;

namespace VeltaZa
{
    public partial class MainView : IDisposable
    {
        /// <summary>
        /// Resolved by the property initializer, which runs before the constructor body, so the
        /// constructor can already assign its WindowGuid.
        /// </summary>
        public IDialogService DialogService { get; set; } = ContainerLocator.Container.Resolve<IDialogService>();
        private readonly MainViewModel vm;
        private bool disposedValue;

        public MainView(MainViewModel viewModel)
        {
            this.InitializeComponent();
            
            this.vm = viewModel;
            
            // The window's Tag, this window's dialog service and the view model's dialog service
            // end up carrying the same WindowGuid.
            Tag = vm.Model.DialogService.WindowGuid;
            DialogService.WindowGuid = vm.Model.DialogService.WindowGuid;
            
            this.DataContext = this.vm;
            // ??= keeps a CloseAction the view model already has and only falls back to this
            // window's Close when it is null.
            vm.CloseAction ??= this.Close;
            
            // Kept hidden until Window_Loaded has picked a screen and resized the window.
            Visibility = Visibility.Collapsed;
           
            // The named controls exist only after InitializeComponent, so these assignments must
            // stay below it.
            vm.Model.InkCanvasService.InkCanvasMain = inkcanvasFlexReport;
            vm.Model.InkCanvasService.CanvasGuidline = GuidlineCanvasFlexReport;
            vm.Model.InkCanvasService.SliderGuidelineMain = SliderGuideline;
            vm.Model.InkCanvasService.SliderZoomMain = SliderZoom;
            vm.Model.InkCanvasService.PropertygridMain = propetygridReport;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The screen is taken from the window's current position, and size and centering are
            // then applied relative to that screen before the window becomes visible.
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
            // AddPropertyAttribute runs before Show, and both run only after the window is
            // visible.
            vm.Model.InkCanvasService.AddPropertyAttribute();
            vm.Model.InkCanvasService.Show();
        }

        private void Inkcanvas_SelectionChanged(object sender, EventArgs e)
        {
            // Any exception from the service is shown with its full ToString text and then
            // swallowed, so the event returns normally. The other forwarding handlers repeat this
            // pattern.
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_SelectionChanged(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void Inkcanvas_SelectionMoving(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_SelectionMoving(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void Inkcanvas_SelectionMoved(object sender, EventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_SelectionMoved(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void Inkcanvas_SelectionResizing(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_SelectionResizing(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void Inkcanvas_SelectionResized(object sender, EventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_SelectionResized(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void Inkcanvas_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.Inkcanvas_LostFocus(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void SliderZoom_ValueChanged(object sender,
            RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // A slider's ValueChanged can fire while InitializeComponent applies initial XAML
                // values, which happens before vm is assigned, so the handler returns early.
                if (vm == null)
                    return;
                vm.Model.InkCanvasService.SliderZoom_ValueChanged(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void SliderGuideline_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (vm == null)
                    return;
                vm.Model.InkCanvasService.SliderGuideline_OnValueChanged(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.ListBox_SelectionChanged(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void ListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The Preview event runs in the tunnelling phase, before the ListBox handles the
                // mouse-down itself.
                this.vm.Model.InkCanvasService.ListBox_PreviewMouseDown(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }


        private void InkcanvasFlexReport_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                vm.Model.InkCanvasService.InkcanvasFlexReport_PreviewMouseDown(sender, e);
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Window_Closing and then Window_Closed, which performs the disposal.
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The CancelEventArgs is not passed on, so the view model is notified but cannot
            // cancel the close here.
            this.vm.Closing();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Runs after the window has closed. A failure during disposal is reported through
                // the same error dialog as the event handlers.
                this.Dispose();
            }
            catch (Exception exception)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",$"{exception}");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing CloseAction first stops the view model from keeping a delegate that
                    // points at this window.
                    vm.CloseAction = null;
                    vm.Dispose();
                    
                    // Setting DataContext to null detaches the bindings from the disposed view
                    // model.
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        #region IDisposable Support

        public void Dispose()
        {
           Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
