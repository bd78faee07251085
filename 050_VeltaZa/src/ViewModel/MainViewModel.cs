/*
 * Runs the main report-designer window. Each editable setting is a ReactiveProperty kept two-way
 * in sync with the shared MainManager.Current model, and each toolbar ReactiveCommand is routed to
 * a model call. Public handlers take ink-canvas, list-box and slider events from the view and do
 * the canvas work here. That work covers snapping moved or resized selections to the guideline
 * step, pulling controls back inside the canvas, restacking Z-order, and mirroring the selection
 * between the canvas, the control list and the property grid. All subscriptions go into one
 * CompositeDisposable, which Close disposes before it invokes CloseAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media.TextFormatting;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using VeltaZa.Model;
using System.Reflection.Emit;
using Microsoft.Win32;

namespace VeltaZa.ViewModel
{
    internal class MainViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Every instance uses the single MainManager.Current, so state set here is the same state
        /// the model's own methods read.
        /// </summary>
        public MainManager Model { get; } = MainManager.Current;

        /// <summary>
        /// The constructor replaces these initial instances with model-synchronized ones, so these
        /// default values only matter before the constructor body runs.
        /// </summary>
        public ReactiveProperty<double> ZoomLevel { get; set; } = new ReactiveProperty<double>(1);
        public ReactiveProperty<double> GuidelineInterval { get; set; } = new ReactiveProperty<double>(1);
        public ReactiveProperty<double> CanvasWidth { get; set; } = new ReactiveProperty<double>(500);
        public ReactiveProperty<double> CanvasHeight { get; set; } = new ReactiveProperty<double>(1000);
        public ReactiveProperty<double> GuidelinePixel { get; set; } = new ReactiveProperty<double>(5);
        public ReactiveProperty<string> AddTypeTextBox { get; set; } = new ReactiveProperty<string>("");
        public ReadOnlyReactiveCollection<Object> InkCanvasControlList { get; set; }
        public ReactiveProperty<string> ViewTitle { get; set; } = new ReactiveProperty<string>("ガンジス レポート デザイナー");

        public ReactiveCommand ButtonOpen { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSaveAs { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonGenerateReport { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowLayoutSetting { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowAddField { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddTextBox { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddImage { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonChangeMeasure { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAdjustSize { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonBringToFront { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonBringToBack { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowVisualTree { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public ReactiveProperty<GuidelineMeasureType> GuidelineMeasure { get; set; } = new ReactiveProperty<GuidelineMeasureType>(GuidelineMeasureType.Pixel);
        public ReactiveProperty<bool> IsShowGuideline { get; set; } = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool> IsSnapGuideline { get; set; } = new ReactiveProperty<bool>(false);

        /// <summary>
        /// Guard flag for ListBox_SelectionChanged. It is set there after the first handled change
        /// and cleared only by a preview mouse-down on the list box or on the canvas.
        /// </summary>
        public ReactiveProperty<bool> IsListBoxSelectionChangedProcessing { get; set; } = new ReactiveProperty<bool>(false);
        /// <summary>
        /// Not synchronized with the model; ChangedShowGuideline copies IsShowGuideline into it.
        /// </summary>
        public ReactiveProperty<bool> IsEnabledSliderGuideline { get; set; } = new ReactiveProperty<bool>(false);

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MainViewModel()
        {
            // Each property is rebuilt two-way over the model property of the same name.
            // Disposable is already non-null here because all property initializers run before the
            // constructor body, even those declared lower in the class.
            this.ZoomLevel = this.Model.ToReactivePropertyAsSynchronized(x => x.ZoomLevel).AddTo(Disposable);
            this.GuidelineInterval = this.Model.ToReactivePropertyAsSynchronized(x => x.GuidelineInterval).AddTo(Disposable);
            this.CanvasWidth = this.Model.ToReactivePropertyAsSynchronized(x => x.CanvasWidth).AddTo(Disposable);
            this.CanvasHeight = this.Model.ToReactivePropertyAsSynchronized(x => x.CanvasHeight).AddTo(Disposable);
            this.GuidelinePixel = this.Model.ToReactivePropertyAsSynchronized(x => x.GuidelinePixel).AddTo(Disposable);
            this.AddTypeTextBox = this.Model.ToReactivePropertyAsSynchronized(x => x.AddTypeTextBox).AddTo(Disposable);
            this.ViewTitle = this.Model.ToReactivePropertyAsSynchronized(x => x.ViewTitle).AddTo(Disposable);
            this.GuidelineMeasure = this.Model.ToReactivePropertyAsSynchronized(x => x.GuidelineMeasure).AddTo(Disposable);
            this.IsShowGuideline = this.Model.ToReactivePropertyAsSynchronized(x => x.IsShowGuideline).AddTo(Disposable);
            this.IsSnapGuideline = this.Model.ToReactivePropertyAsSynchronized(x => x.IsSnapGuideline).AddTo(Disposable);
            this.IsListBoxSelectionChangedProcessing = this.Model.ToReactivePropertyAsSynchronized(x => x.IsListBoxSelectionChangedProcessing).AddTo(Disposable);
            // Read-only mirror of the model's list, so the view sees the additions and removals
            // the model makes.
            this.InkCanvasControlList = this.Model.InkCanvasControlList.ToReadOnlyReactiveCollection().AddTo(Disposable);

            // Each command forwards to one private method; both Z-order commands share
            // BringToFrontInkCanvasChildren and differ only in the flag.
            this.ButtonOpen.Subscribe(_ => Open()).AddTo(Disposable);
            this.ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            this.ButtonGenerateReport.Subscribe(_ => GenerateReport()).AddTo(Disposable);
            this.ButtonShowLayoutSetting.Subscribe(_ => ShowLayoutSetting()).AddTo(Disposable);
            this.ButtonShowAddField.Subscribe(_ => ShowAddField()).AddTo(Disposable);
            this.ButtonAddTextBox.Subscribe(_ => AddTextBox()).AddTo(Disposable);
            this.ButtonAddImage.Subscribe(_ => AddImage()).AddTo(Disposable);
            this.ButtonChangeMeasure.Subscribe(_ => ChangeMeasure()).AddTo(Disposable);
            this.ButtonAdjustSize.Subscribe(_ => AdjustSize()).AddTo(Disposable);
            this.ButtonBringToFront.Subscribe(_ => BringToFrontInkCanvasChildren(true)).AddTo(Disposable);
            this.ButtonBringToBack.Subscribe(_ => BringToFrontInkCanvasChildren(false)).AddTo(Disposable);
            this.ButtonClose.Subscribe(_ => Close()).AddTo(Disposable);
            this.ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
            this.ButtonSaveAs.Subscribe(_ => SaveAs()).AddTo(Disposable);

            // ReactiveProperty pushes its current value to a new subscriber by default, so
            // ChangedShowGuideline also runs once here during construction.
            this.IsShowGuideline.Subscribe(_ => ChangedShowGuideline()).AddTo(Disposable);
        }

        private void Open()
        {
            // Lets the model deal with unsaved changes before loading replaces the current layout.
            this.Model.CheckSaveOnChanged();
            this.Model.Load();
        }

        private void Save()
        {
            this.Model.Save();
        }
        private void SaveAs()
        {
            this.Model.SaveAs();
        }

        /// <summary>
        /// Unlike Close, this does not dispose the subscriptions.
        /// </summary>
        public void Closing()
        {
            this.Model.Closing();
        }

        /// <summary>
        /// Disposes every subscription first, so no command or synchronized property reacts during
        /// shutdown. CloseAction is invoked without a null check, so it must be assigned before
        /// this runs.
        /// </summary>
        private void Close()
        {
            Disposable.Dispose();
            CloseAction();
        }

        private void Help()
        {
            this.Model.Help();
        }

        private void GenerateReport()
        {
            this.Model.GenerateReport();
        }

        private void ShowLayoutSetting()
        {
            this.Model.ShowLayoutSetting();
        }

        private void ShowAddField()
        {
            this.Model.ShowAddField();
        }

        private void AddTextBox()
        {
            this.Model.AddTextBox();
        }

        private void AddImage()
        {
            this.Model.AddImage();
        }

        /// <summary>
        /// Moves each selected element separately, so each one sees the others' updated indexes.
        /// Example: A and B both at 0 and C at 3 gives A 4, then B 5, so B ends highest. The
        /// control list is then rebuilt to reflect the new order.
        /// </summary>
        private void BringToFrontInkCanvasChildren(bool isFront)
        {
            foreach (var selectedItem in this.Model.InkCanvasMain.GetSelectedElements())
            {
                MainViewModel.BringToFrontOrBack(this.Model.InkCanvasMain, (FrameworkElement)selectedItem, isFront);
            }

            this.Model.SetInkCanvasControlList();
        }

        /// <summary>
        /// Places one element just above or below every other FrameworkElement child. MaxZ and MinZ
        /// start at 0, so the result is at least 1 for front and at most -1 for back. Example:
        /// siblings at 0, 2 and 5 give 6 or -1; siblings at -3 and 4 give 5 or -4.
        /// </summary>
        public static void BringToFrontOrBack(InkCanvas pParent, FrameworkElement pToMove, bool isFront)
        {
            try
            {
                int iZ = Panel.GetZIndex(pToMove);
                int MaxZ = 0;
                int MinZ = 0;
                int i;
                for (i = 0; i < pParent.Children.Count; i++)
                {
                    // Skips the moved element itself so its current index cannot raise the maximum
                    // or lower the minimum.
                    if ((pParent.Children[i] is FrameworkElement) && pParent.Children[i] != pToMove)
                    {
                        iZ = Panel.GetZIndex(pParent.Children[i] as FrameworkElement);
                        MaxZ = Math.Max(MaxZ, iZ);
                        MinZ = Math.Min(MinZ, iZ);
                    }
                }

                if (isFront)
                {
                    Panel.SetZIndex(pToMove, MaxZ + 1);
                }
                else
                {
                    Panel.SetZIndex(pToMove, MinZ - 1);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text instead of propagating into the
                // command subscription.
                MessageBox.Show(string.Format("エラーが発生しました。\r\n{0}", ex.ToString()));
            }
        }

        private void ChangedShowGuideline()
        {
            // Returns without touching the slider flag or the gridlines until the model holds a
            // slider, which also covers the call made while subscribing.
            if (this.Model.SliderGuidelineMain == null)
            {
                return;
            }

            this.IsEnabledSliderGuideline.Value = this.IsShowGuideline.Value;
            this.Model.SetGridlines();
        }

        public void ShowGridlines_OnChecked(object sender, RoutedEventArgs e)
        {
        }

        public void ShowGridlines_OnUnchecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Redraws only while gridlines are shown; a hidden grid is redrawn when IsShowGuideline
        /// turns on.
        /// </summary>
        public void SliderGuideline_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.IsShowGuideline.Value)
            {
                this.Model.SetGridlines();
            }
        }

        private void ChangeMeasure()
        {
            this.Model.ChangeMeasure();
        }

        /// <summary>
        /// Snaps the moving selection's top-left corner to the guideline step, keeping its width
        /// and height; does nothing while snapping is off.
        /// </summary>
        public void Inkcanvas_SelectionMoving(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            if (!this.Model.IsSnapGuideline)
            {
                return;
            }

            Rect newRect = e.NewRectangle;
            double guidelinePixel;
            // In mm mode the step is divided by the zoom level, so GuidelinePixel 5 at zoom 2
            // gives a step of 2.5; pixel mode uses the value as is.
            if (this.GuidelineMeasure.Value == GuidelineMeasureType.mm) // mmサイズの場合
            {
                double zoomlevel = this.ZoomLevel.Value;
                guidelinePixel = this.GuidelinePixel.Value / zoomlevel;
            }
            else
            {
                guidelinePixel = this.GuidelinePixel.Value;
            }

            double x = Utils.MultipleRound(newRect.X, guidelinePixel);
            double y = Utils.MultipleRound(newRect.Y, guidelinePixel);
            e.NewRectangle = new Rect(x, y, newRect.Width, newRect.Height);
        }

        /// <summary>
        /// Runs after moves and during and after resizes to bring FlexTextBox and FlexImage
        /// children back within the canvas bounds.
        /// </summary>
        private void ArrangeControlsXY()
        {
            // Forces a layout pass first so the arrange rectangles and ActualWidth/ActualHeight
            // read below reflect the latest edit.
            this.Model.InkCanvasMain.UpdateLayout();
            foreach (object child in this.Model.InkCanvasMain.Children)
            {
                // Exact type match: subclasses of FlexTextBox or FlexImage and all other children
                // are left untouched.
                if (child.GetType().Equals(typeof(FlexTextBox)))
                {
                    FlexTextBox textbox = (FlexTextBox)child;
                    Rect prevRect = GetPreviousArrangeRect(textbox);
                    // Only the start coordinate is clamped. With CanvasWidth 500, an X of -12
                    // becomes 0 and an X of 530 becomes 500, which leaves the element starting on
                    // the right border while its width still extends past it.
                    if (prevRect.X < 0)
                    {
                        InkCanvas.SetLeft(textbox, 0);
                    }
                    else if (prevRect.X > this.CanvasWidth.Value)
                    {
                        InkCanvas.SetLeft(textbox, this.CanvasWidth.Value);
                    }

                    if (prevRect.Y < 0)
                    {
                        InkCanvas.SetTop(textbox, 0);
                    }
                    else if (prevRect.Y > this.CanvasHeight.Value)
                    {
                        InkCanvas.SetTop(textbox, this.CanvasHeight.Value);
                    }
                }
                else if (child.GetType().Equals(typeof(FlexImage)))
                {
                    FlexImage img = (FlexImage)child;
                    // For these three PictureScale values, an explicit size larger than the
                    // rendered size is cut down to it; for example, Width 200 with ActualWidth 150
                    // becomes 150.
                    if (img.PictureScale == "クリップ" || img.PictureScale == "スケール" || img.PictureScale == "印刷しない")
                    {
                        // サイズが画像より大きい場合は一周り小さく修正
                        if (img.ActualWidth < img.Width)
                        {
                            img.Width = img.ActualWidth;
                        }
                        if (img.ActualHeight < img.Height)
                        {
                            img.Height = img.ActualHeight;
                        }
                    }

                    // Same edge clamping as for text boxes, read after any size reduction above.
                    Rect prevRect = GetPreviousArrangeRect(img);
                    if (prevRect.X < 0)
                    {
                        InkCanvas.SetLeft(img, 0);
                    }
                    else if (prevRect.X > this.CanvasWidth.Value)
                    {
                        InkCanvas.SetLeft(img, this.CanvasWidth.Value);
                    }

                    if (prevRect.Y < 0)
                    {
                        InkCanvas.SetTop(img, 0);
                    }
                    else if (prevRect.Y > this.CanvasHeight.Value)
                    {
                        InkCanvas.SetTop(img, this.CanvasHeight.Value);
                    }
                }
            }
        }

        // 試しに追加（リサイズでキャンバスサイズからはみ出ることがあるようなので
        public static Rect GetPreviousArrangeRect(UIElement element)
        {
            // Reads the element's last arrange rectangle by reflection on a non-public property
            // looked up by name. A null element yields Rect.Empty, and if the lookup finds no such
            // property, the GetValue call throws NullReferenceException.
            if (element == null)
                return Rect.Empty;
            else
                return (Rect)element.GetType()
                    .GetProperty("PreviousArrangeRect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(element, null);
        }

        /// <summary>
        /// Sets each selected FlexImage's explicit Width and Height to its current rendered size;
        /// other selected elements are ignored.
        /// </summary>
        private void AdjustSize()
        {
            foreach (var element in this.Model.InkCanvasMain.GetSelectedElements())
            {
                if (((FrameworkElement)element).GetType().Equals(typeof(FlexImage)))
                {
                    FlexImage img = (FlexImage)((FrameworkElement)element);
                    img.Width = img.ActualWidth;
                    img.Height = img.ActualHeight;
                }
            }
        }

        public void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag stays set after the first handled change, so selection changes raised
            // later, such as those caused by rebuilding the list, are ignored until the next
            // mouse-down.
            if (this.IsListBoxSelectionChangedProcessing.Value)
            {
                return;
            }
            this.IsListBoxSelectionChangedProcessing.Value = true;

            ListBox lbox = (ListBox)sender;
            // An empty selection returns with the flag still set.
            if (lbox.SelectedItem == null)
            {
                return;
            }

            List<UIElement> elements = new List<UIElement>();
            // Matches the list item to a canvas child by reference, then shows it in the property
            // grid and makes it the only canvas selection. It returns at the first match, and an
            // item no longer on the canvas changes nothing.
            foreach (var control in this.Model.InkCanvasMain.Children)
            {
                if (control == lbox.SelectedItem)
                {
                    elements.Add((UIElement)control);
                    this.Model.PropertygridMain.SelectedObject = (FrameworkElement)control;
                    this.Model.InkCanvasMain.Select(elements);
                    return;
                }
            }
        }

        /// <summary>
        /// A click on the list re-arms ListBox_SelectionChanged so the user's next pick is handled.
        /// </summary>
        public void ListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DisableIsListBoxSelectionChangedProcessing();
        }

        public void InkcanvasFlexReport_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DisableIsListBoxSelectionChangedProcessing();
        }
        private void DisableIsListBoxSelectionChangedProcessing()
        {
            this.IsListBoxSelectionChangedProcessing.Value = false;
        }

        public void Inkcanvas_SelectionChanged(object sender, EventArgs e)
        {
            // The grid is set to each selected element in turn, so with several selected it shows
            // the last one enumerated, and with none it stays null.
            var selectedElements = this.Model.InkCanvasMain.GetSelectedElements();
            // 選択したものをプロパティグリッドにセット
            this.Model.PropertygridMain.SelectedObject = null;
            foreach (UIElement element in selectedElements)
            {
                this.Model.PropertygridMain.SelectedObject = (FrameworkElement)element;
            }

            // Rebuilds the control list after every canvas selection change.
            this.Model.SetInkCanvasControlList();
        }

        /// <summary>
        /// Snaps only the edges being dragged, so the opposite edges stay anchored while the size
        /// grows or shrinks in steps; does nothing while snapping is off.
        /// </summary>
        public void Inkcanvas_SelectionResizing(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            if (!this.IsSnapGuideline.Value)
            {
                return;
            }

            double zoomLevel = this.ZoomLevel.Value;

            Rect oldRect = e.OldRectangle;   // リサイズ前のRect
            Rect newRect = e.NewRectangle;   // リサイズ後のRect
            double newBottom = newRect.Bottom;
            double guidelinePixel;
            if (this.GuidelineMeasure.Value == GuidelineMeasureType.mm) // mmサイズの場合
            {
                guidelinePixel = this.GuidelinePixel.Value / zoomLevel;
            }
            else
            {
                guidelinePixel = this.GuidelinePixel.Value;
            }

            // NewRectangleにはユーザが指定したRectが入ってくるので、
            // 基準補足する座標はリサイズする前から変わっていない座標で補足するか
            // それ以外の場合は、ユーザが指定した値を補足値の整数倍に置き換えて値を取得する
            double nBottom = oldRect.Bottom == newBottom ? newBottom : Utils.MultipleRound(newBottom, guidelinePixel);
            // Exact double equality decides which edges moved. Dragging the bottom-right handle
            // leaves Top and Left equal to their old values, so only Bottom and Right are snapped.
            double nTop = oldRect.Top == newRect.Top ? newRect.Top : Utils.MultipleRound(newRect.Top, guidelinePixel);
            double nLeft = oldRect.Left == newRect.Left ? newRect.Left : Utils.MultipleRound(newRect.Left, guidelinePixel);
            double nRight = oldRect.Right == newRect.Right ? newRect.Right : Utils.MultipleRound(newRect.Right, guidelinePixel);


            try
            {
                // Rect throws ArgumentException for a negative width or height, for example when
                // snapping pushes an edge past its opposite one. The user's rectangle is then kept
                // and ArrangeControlsXY is skipped.
                Rect rect = new Rect(nLeft, nTop, nRight - nLeft, nBottom - nTop);
                e.NewRectangle = rect;
            }
            catch (Exception)
            {
                MessageBox.Show("サイズ変更ができませんでした。\r\n幅と高さは正の値でない可能性があります。", "エラー", MessageBoxButton.OK);
                return;
            }

            // Clamping runs on every resize step, not only when the resize ends.
            ArrangeControlsXY();
        }

        /// <summary>
        /// Rebuilds the control list whenever the canvas loses focus.
        /// </summary>
        public void Inkcanvas_LostFocus(object sender, RoutedEventArgs e)
        {
            this.Model.SetInkCanvasControlList();
        }

        public void SliderZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.IsShowGuideline.Value)
            {
                this.Model.SetGridlines();
            }
        }

        /// <summary>
        /// After a drag ends, positions are clamped first. The property grid is then cleared and
        /// the same object is added back through SelectedObjects, so the grid is filled again from
        /// the moved element.
        /// </summary>
        public void Inkcanvas_SelectionMoved(object sender, EventArgs e)
        {
            this.ArrangeControlsXY();

            object currentSelectedObject = this.Model.PropertygridMain.SelectedObject;
            this.Model.PropertygridMain.SelectedObject = null;
            this.Model.PropertygridMain.SelectedObjects.Add(currentSelectedObject);
        }
        /// <summary>
        /// Same sequence as SelectionMoved, with the control list also rebuilt between clamping and
        /// the grid reset.
        /// </summary>
        public void Inkcanvas_SelectionResized(object sender, EventArgs e)
        {
            ArrangeControlsXY();
            this.Model.SetInkCanvasControlList();

            object currentSelectedObject = this.Model.PropertygridMain.SelectedObject;
            this.Model.PropertygridMain.SelectedObject = null;
            this.Model.PropertygridMain.SelectedObjects.Add(currentSelectedObject);            
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.disposables.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Holds every synchronized property and command subscription created in the constructor;
        /// disposed by Close.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        private CompositeDisposable disposables = new CompositeDisposable();
        /// <summary>
        /// CallerMemberName supplies the calling member's name when no argument is passed, and
        /// nothing is raised when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyname = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        /// <summary>
        /// Assigned from outside; Close invokes it after disposing the subscriptions.
        /// </summary>
        public System.Action CloseAction { get; set; }
    }
}
