/*
 * Runs a WPF InkCanvas report layout editor. It keeps the page size, zoom and guideline settings
 * as change-notifying properties, and draws a guideline grid bitmap into a separate Canvas. It
 * snaps moved or resized selections to that grid and keeps the text and image controls in a
 * front-to-back list that stays in step with the property grid selection. The host must assign
 * InkCanvasMain, PropertygridMain, SliderGuidelineMain and CanvasGuidline before it calls Show or
 * wires the event handlers, because the constructor only sets defaults. Show builds a default
 * report layout when the current report's detail section is hidden, and Dispose releases the
 * controls and grid attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Prisarix.Core;
using Prisarix.InterfaceLibrary;
using DryIoc;
using Prisarix.Core.Service;
using C1.WPF.PropertyGrid;
using C1.Report;
using Font = System.Windows.Media.FontFamily;
using DocFont = System.Drawing.FontFamily;


namespace VeltaZa
{
    public class InkCanvasService : NotifyBase, IDisposable
    {
        /// <summary>
        /// Pen colours for the guideline grid: the darker one draws every fifth line and the
        /// lighter one draws the lines between them.
        /// </summary>
        private static readonly Color GraphColor = Color.FromArgb(255, 128, 128, 128);
        private static readonly Color GraphSecondColor = Color.FromArgb(255, 222, 222, 222);

        /// <summary>
        /// Pairs a canvas control with the z index it had when the control list was rebuilt, used
        /// only for sorting that list.
        /// </summary>
        public class ControlListItem
        {
            public int ZIndex { get; set; }
            public object Obj { get; set; }
        }

        #region Properties

        public InkCanvas InkCanvasMain { get; set; }

        public C1PropertyGrid PropertygridMain { get; set; }

        /// <summary>
        /// Rebuilt by SetInkCanvasControlList with the frontmost control first; the items are the
        /// canvas controls themselves, which ListBox_SelectionChanged matches by reference.
        /// </summary>
        public ObservableCollection<object> InkCanvasControlList { get; set; } = new();

        /// <summary>
        /// キャンバス幅
        /// </summary>
        private double _canvasWidth = 500;
        /// <summary>
        /// Page width in pixels, set from the report layout in SetLayoutOnCurrentReport;
        /// ArrangeControlsXY uses it as the right limit for a control's left edge and SetGridlines
        /// scales it by zoom for the grid bitmap.
        /// </summary>
        public double CanvasWidth
        {
            get => _canvasWidth;
            set => SetField(ref _canvasWidth, value);
        }

        /// <summary>
        /// キャンバス高さ
        /// </summary>
        private double _canvasHeight = 1000;
        public double CanvasHeight
        {
            get { return _canvasHeight; }
            set { SetField(ref _canvasHeight, value); }
        }


        /// <summary>
        /// スライダー
        /// </summary>
        public Slider SliderZoomMain { get; set; }

        /// <summary>
        /// ズームレベル
        /// </summary>
        private double _zoomLevel = 1;
        /// <summary>
        /// Multiplies the grid spacing and the grid bitmap size in SetGridlines; in mm mode the
        /// snap handlers divide the snap step by it again.
        /// </summary>
        public double ZoomLevel
        {
            get { return _zoomLevel; }
            set { SetField(ref _zoomLevel, value); }
        }

        /// <summary>
        /// ガイドラインキャンバス
        /// </summary>
        public Canvas CanvasGuidline { get; set; }
        public Slider SliderGuidelineMain { get; set; }


        /// <summary>
        /// ガイドライン目盛り
        /// </summary>
        private bool _isEnabledSliderGuideline = true;
        /// <summary>
        /// Follows IsShowGuideline whenever ChangedShowGuideline runs.
        /// </summary>
        public bool IsEnabledSliderGuideline
        {
            get { return _isEnabledSliderGuideline; }
            set { SetField(ref _isEnabledSliderGuideline, value); }
        }

        /// <summary>
        /// ガイドライン間隔
        /// </summary>
        private double _guidelineInterval = 1;
        /// <summary>
        /// Guideline spacing in the current unit (pixels or mm); SubChangeMeasure resets it to 5 on
        /// every unit switch.
        /// </summary>
        public double GuidelineInterval
        {
            get { return _guidelineInterval; }
            set { SetField(ref _guidelineInterval, value); }
        }

        private double _guidelinePixel = 5;
        /// <summary>
        /// Snap step recomputed by SetGridlines: in pixel mode the interval truncated to an int, in
        /// mm mode the horizontal pixel length of interval times zoom millimetres.
        /// </summary>
        public double GuidelinePixel
        {
            get { return _guidelinePixel; }
            set { SetField(ref _guidelinePixel, value); }
        }

        private bool _isShowGuideline;

        /// <summary>
        /// ガイドラインを表示するか
        /// </summary>
        public bool IsShowGuideline
        {
            get { return _isShowGuideline; }
            set
            {
                SetField(ref _isShowGuideline, value);
            }
        }

        private bool _isSnapGuideline;

        public bool IsSnapGuideline
        {
            get { return _isSnapGuideline; }
            set
            {
                SetField(ref _isSnapGuideline, value);
            }
        }

        private GuidelineMeasureTypes _guidelineMeasure = GuidelineMeasureTypes.Pixel;

        /// <summary>
        /// ガイドラインの単位
        /// </summary>
        public GuidelineMeasureTypes GuidelineMeasure
        {
            get { return _guidelineMeasure; }
            set
            {
                SetField(ref _guidelineMeasure, value);
            }
        }

        /// <summary>
        /// ダイアログサービス
        /// </summary>
        public IDialogService DialogService { get; }

        /// <summary>
        /// Maps an alignment key to its Japanese display label; only the labels reach the combo box
        /// editor, so controls store the label, as AddTextBoxWithText does with the General label.
        /// </summary>
        public Dictionary<string, string> AlignItems { get; set; } = new();

        public Dictionary<string, string> PictureScaleItems { get; set; } = new();

        public MainManager Model { get; set; }
        #endregion

        /// <summary>
        /// Built once from the grid colours and shared by every DrawGraph call.
        /// </summary>
        private readonly SolidColorBrush _color1 = new(GraphColor);
        private readonly SolidColorBrush _color2 = new(GraphSecondColor);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InkCanvasService(MainManager model)
        {
            // Resolves its own dialog service from the container and gives it the same WindowGuid
            // as the model's dialog service; Initialize then touches only properties, not UI
            // controls.
            Model = model;
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = model.DialogService.WindowGuid;
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            //キャンバスの設定
            IsShowGuideline = true;
            // Set through the property setters, so bound views receive change notifications for
            // these defaults.
            IsSnapGuideline = false;
            ZoomLevel = 1;

            GuidelineMeasure = GuidelineMeasureTypes.Pixel;
        }

        /// <summary>
        /// プロパティグリッドの設定
        /// </summary>
        public void AddPropertyAttribute()
        {
            // Collects the installed font family names through System.Drawing and wraps each one
            // as a WPF FontFamily for the font editor; PropertygridMain must already be assigned.
            var fontList = new List<FontFamily>();
            foreach (var ff in DocFont.Families)
            {
                fontList.Add(new FontFamily(ff.Name));
            }

            var attri1 = new PropertyAttribute
            {
                MemberName = "FontFamily",
                DisplayName = "フォント",
                Category = "テキスト",
                Editor = new FontEditor(fontList)
            };
            PropertygridMain.PropertyAttributes.Add(attri1);

            // Must run before AlignItems is read below, because the dictionary is empty until
            // LoadPropertyValues fills it, and the combo box would then get no entries.
            LoadPropertyValues();

            // The labels keep the dictionary's insertion order, so the combo box lists them from
            // デフォルト to 右下.
            var align = new List<string>();
            foreach (var item in AlignItems)
            {
                align.Add(item.Value);
            }
            var attri2 = new PropertyAttribute
            {
                MemberName = "Align",
                DisplayName = "整列",
                Category = "レイアウト",
                Editor = new CustomComboBoxEditor(align)
            };
            PropertygridMain.PropertyAttributes.Add(attri2);
        }

        /// <summary>
        /// 画像コンボボックスの値設定
        /// </summary>
        public void LoadPropertyValues()
        {
            // Each call replaces both dictionaries with new instances instead of adding to the old
            // ones, so calling it again leaves no duplicate keys.
            AlignItems = new()
            {
                {"General","デフォルト" },
                {"LeftTop","左上" },
                {"CenterTop","上中央" },
                {"RightTop","右上" },
                {"LeftMiddle","左中央" },
                {"CenterMiddle","中央" },
                {"RightMiddle","右中央" },
                {"LeftBottom","左下" },
                {"CenterBottom","下中央" },
                {"RightBottom","右下" }
            };

            PictureScaleItems = new()
            {
                { "Clip","クリップ" },
                { "Stretch","ストレッチ" },
                { "Scale","スケール" },
                { "Tile","タイル" },
                { "Hide","印刷しない" }
            };
        }

        /// <summary>
        /// 幅自動調整
        /// </summary>
        public void AdjustSize()
        {
            {
                try
                {
                    // Only controls whose runtime type is exactly FlexImage are handled. Their
                    // current rendered size becomes their explicit Width and Height, and any
                    // failure is shown with the full exception text.
                    foreach (FrameworkElement item in InkCanvasMain.GetSelectedElements())
                    {
                        if (item.GetType().Equals(typeof(FlexImage)))
                        {
                            var flexImg = (FlexImage)item;
                            flexImg.Width = flexImg.ActualWidth;
                            flexImg.Height = flexImg.ActualHeight;
                        }
                    }
                }
                catch (Exception e)
                {
                    DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
                }
            }
        }
        /// <summary>
        /// レポート生成
        /// </summary>
        private void GenerateReport()
        {
            Model.GenerateReport();
        }

        /// <summary>
        /// 背面に移動
        /// </summary>
        /// <param name="isFront"></param>
        public void BringToFrontInkCanvasChildren(bool isFront)
        {
            try
            {
                // Selected elements are moved one after another. Each later element counts the
                // ones already moved, so a group stacks in selection order: with the other
                // children at 0 to 2, selected A and B become 3 and 4 when brought forward.
                foreach (FrameworkElement item in InkCanvasMain.GetSelectedElements())
                {
                    BringToFrontOrBack(InkCanvasMain, item, isFront);


                }
                SetInkCanvasControlList();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// The maximum and minimum start at 0, so the result is always at least 1 going forward and
        /// at most -1 going back. With siblings at 2 to 5, sending back gives -1. The moved element
        /// is left out of the scan, so bringing the frontmost element forward again keeps its
        /// index.
        /// </summary>
        public static void BringToFrontOrBack(InkCanvas pParent, FrameworkElement pToMove, bool isFront)
        {
            int zIndex = 0;
            int maxZindex = 0;
            int minZindex = 0;
            for (int i = 0; i < pParent.Children.Count; i++)
                if (pParent.Children[i] is FrameworkElement && pParent.Children[i] != pToMove)
                {
                    zIndex = Panel.GetZIndex((pParent.Children[i] as FrameworkElement) as UIElement);
                    maxZindex = Math.Max(maxZindex, zIndex);
                    minZindex = Math.Min(minZindex, zIndex);
                }

            if (isFront)
                Panel.SetZIndex(pToMove, maxZindex + 1);
            else
                Panel.SetZIndex(pToMove, minZindex - 1);
        }

        /// <summary>
        /// 　ガイドラインを表示するかチェックボックスのイベントハンドラ
        /// </summary>
        public void ChangedShowGuideline()
        {
            // Returns quietly while the slider is not yet assigned. Otherwise it enables the
            // slider to match the checkbox and redraws, which also switches the canvas background.
            try
            {
                if (SliderGuidelineMain == null)
                {
                    return;
                }

                IsEnabledSliderGuideline = IsShowGuideline;
                SetGridlines();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// シークレットバーの値変更イベント
        /// </summary>
        public void SliderGuideline_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While guidelines are hidden the grid is not redrawn here; ChangedShowGuideline
            // redraws it when they are shown again.
            if (IsShowGuideline)
            {
                SetGridlines();
            }
        }

        /// <summary>
        /// 　ガイドライン単位コンボボックスの選択変更イベントハンドラ
        /// </summary>
        public void ChangeMeasure()
        {
            // Switches the unit to the other one through SubChangeMeasure, and shows any exception
            // in an error dialog.
            try
            {
                SubChangeMeasure();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Only the selection's left and top go through Utils.MultipleRound with the step; the
        /// width and height stay unchanged.
        /// </summary>
        public void Inkcanvas_SelectionMoving(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            if (!IsSnapGuideline)
            {
                return;
            }

            var newRect = e.NewRectangle;

            // In mm mode GuidelinePixel already includes the zoom, so it is divided by the zoom
            // here. In pixel mode it is the unzoomed interval, used as is.
            double guidelinePixel;
            if (GuidelineMeasure == GuidelineMeasureTypes.mm)
            {
                var zoom = ZoomLevel;
                guidelinePixel = GuidelinePixel / zoom;
            }
            else
            {
                guidelinePixel = GuidelinePixel;
            }

            var newLeft = Utils.MultipleRound(newRect.X, guidelinePixel);
            var newTop = Utils.MultipleRound(newRect.Y, guidelinePixel);

            e.NewRectangle = new Rect(newLeft, newTop, newRect.Width, newRect.Height);
        }

        /// <summary>
        /// UpdateLayout runs first so that the arrange rectangles and actual sizes read below
        /// reflect the latest move or resize.
        /// </summary>
        private void ArrangeControlsXY()
        {
            InkCanvasMain.UpdateLayout();
            foreach (var item in InkCanvasMain.Children)
            {
                // Only the origin is limited. A left edge below 0 becomes 0, and one beyond
                // CanvasWidth becomes CanvasWidth, so a control can still reach past the right
                // edge.
                if (item.GetType().Equals(typeof(FlexTextBox)))
                {
                    var flexTextBox = (FlexTextBox)item;
                    var rect = GetPreviousArrangeRect(flexTextBox);
                    if (rect.X < 0)
                    {
                        InkCanvas.SetLeft(flexTextBox, 0);
                    }
                    else if (rect.X > CanvasWidth)
                    {
                        InkCanvas.SetLeft(flexTextBox, CanvasWidth);
                    }
                    if (rect.Y < 0)
                    {
                        InkCanvas.SetTop(flexTextBox, 0);
                    }
                    else if (rect.Y > CanvasHeight)
                    {
                        InkCanvas.SetTop(flexTextBox, CanvasHeight);
                    }
                }
                else if (item.GetType().Equals(typeof(FlexImage)))
                {
                    var flexImg = (FlexImage)item;

                    // For the Clip, Scale and Hide modes, an explicit size larger than the
                    // rendered size is reduced to the rendered size; Stretch and Tile images keep
                    // their size.
                    if (flexImg.PictureScale == PictureScaleEnum.Clip ||
                        flexImg.PictureScale == PictureScaleEnum.Scale ||
                        flexImg.PictureScale == PictureScaleEnum.Hide)
                    {
                        if (flexImg.ActualWidth < flexImg.Width)
                        {
                            flexImg.Width = flexImg.ActualWidth;
                        }
                        if (flexImg.ActualHeight < flexImg.Height)
                        {
                            flexImg.Height = flexImg.ActualHeight;
                        }
                    }

                    var rect = InkCanvasService.GetPreviousArrangeRect(flexImg);
                    if (rect.X < 0)
                    {
                        InkCanvas.SetLeft(flexImg, 0);
                    }
                    else if (rect.X > CanvasWidth)
                    {
                        InkCanvas.SetLeft(flexImg, CanvasWidth);
                    }
                    if (rect.Y < 0)
                    {
                        InkCanvas.SetTop(flexImg, 0);
                    }
                    else if (rect.Y > CanvasHeight)
                    {
                        InkCanvas.SetTop(flexImg, CanvasHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Reads UIElement's non-public PreviousArrangeRect through reflection to get the slot the
        /// element was last arranged into; a null element gives Rect.Empty.
        /// </summary>
        public static Rect GetPreviousArrangeRect(UIElement element)
        {
            return element != null
                ? (Rect)element.GetType().GetProperty("PreviousArrangeRect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(element, null)
                : Rect.Empty;
        }

        //日本語入力遅延発生によってListBoxの選択状態がおかしくなる場合があるのでflag追加
        private bool isListBoxSelectionChangedProcessing = false;

        /// <summary>
        /// リストボックスのオブジェクト
        /// </summary>
        public void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Once a selection change is handled, the flag stays set and later changes are ignored
            // until a preview mouse down on the list box or canvas, or one of the add methods,
            // clears it. The flag also stays set when nothing is selected.
            if (isListBoxSelectionChangedProcessing)
            {
                return;
            }
            isListBoxSelectionChangedProcessing = true;

            var listBox = (ListBox)sender;
            if (listBox.SelectedItem == null)
            {
                return;
            }
            var selectedItems = new List<UIElement>();
            // The list box items are the canvas children, so the selected item is found by
            // reference and shown both in the property grid and as the canvas selection.
            foreach (var element in InkCanvasMain.Children)
            {
                if (element == listBox.SelectedItem)
                {
                    selectedItems.Add((UIElement)element);
                    PropertygridMain.SelectedObject = (FrameworkElement)element;

                    InkCanvasMain.Select(selectedItems);
                    return;
                }
            }
        }

        public void ListBox_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clears the flag so that the selection change that follows this click is handled.
            DisableIsListBoxSelectionChangedProcessing();
        }

        public void InkcanvasFlexReport_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DisableIsListBoxSelectionChangedProcessing();
        }

        private void DisableIsListBoxSelectionChangedProcessing()
        {
            isListBoxSelectionChangedProcessing = false;
        }

        /// <summary>
        /// When several elements are selected, the property grid ends up showing the last one, and
        /// with none selected it is left at null; the control list is rebuilt afterwards.
        /// </summary>
        public void Inkcanvas_SelectionChanged(object sender, EventArgs e)
        {
            var selectedItems = InkCanvasMain.GetSelectedElements();

            PropertygridMain.SelectedObject = null;
            foreach (var element in selectedItems)
            {
                PropertygridMain.SelectedObject = (FrameworkElement)element;
            }
            SetInkCanvasControlList();
        }

        /// <summary>
        /// スナップ機能
        /// </summary>
        public void Inkcanvas_SelectionResizing(object sender, InkCanvasSelectionEditingEventArgs e)
        {
            // Only edges that moved go through Utils.MultipleRound, so dragging one handle never
            // shifts the opposite edge; with a step of 5, dragging the right edge leaves the old
            // left edge exactly where it was.
            if (!IsSnapGuideline)
            {
                return;
            }

            var zoom = ZoomLevel;
            var oldRect = e.OldRectangle;
            var newRect = e.NewRectangle;
            var bottom = newRect.Bottom;
            double guidelinePixel;
            if (GuidelineMeasure == GuidelineMeasureTypes.mm)
            {
                guidelinePixel = GuidelinePixel / zoom;
            }
            else
            {
                guidelinePixel = GuidelinePixel;
            }

            var newBottom = oldRect.Bottom == bottom ? bottom : Utils.MultipleRound(bottom, guidelinePixel);
            var newTop = oldRect.Top == newRect.Top ? newRect.Top : Utils.MultipleRound(newRect.Top, guidelinePixel);
            var newLeft = oldRect.Left == newRect.Left ? newRect.Left : Utils.MultipleRound(newRect.Left, guidelinePixel);
            var newRight = oldRect.Right == newRect.Right ? newRect.Right : Utils.MultipleRound(newRect.Right, guidelinePixel);
            // Rounding can make the opposite edges cross, and Rect then throws for a negative
            // width or height. The handler shows the message and returns before ArrangeControlsXY,
            // leaving the unsnapped rectangle in place.
            try
            {
                var resizeRect = new Rect(newLeft, newTop, newRight - newLeft, newBottom - newTop);
                e.NewRectangle = resizeRect;
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("サイズ変更ができませんでした。\r\n幅と高さは正の値でない可能性があります。", ex.Message);
                return;
            }

            ArrangeControlsXY();
        }

        /// <summary>
        /// Rebuilt here so the list labels pick up text edited in a text box.
        /// </summary>
        public void Inkcanvas_LostFocus(object sender, RoutedEventArgs e)
        {
            SetInkCanvasControlList();
        }

        /// <summary>
        /// スライダーの値変更イベント
        /// </summary>
        public void SliderZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Zoom changes redraw the grid only while it is shown.
            if (IsShowGuideline)
            {
                SetGridlines();
            }
        }

        public void Inkcanvas_SelectionMoved(object sender, EventArgs e)
        {
            // Keeps moved controls within the page before the property grid is refreshed.
            ArrangeControlsXY();

            // Clears the grid's selection and adds the same object back to SelectedObjects, so the
            // grid is handed the moved object again.
            var selectedItem = PropertygridMain.SelectedObject;
            PropertygridMain.SelectedObject = null;
            PropertygridMain.SelectedObjects.Add(selectedItem);
        }

        public void Inkcanvas_SelectionResized(object sender, EventArgs e)
        {
            // Unlike a move, a resize also rebuilds the list, because the list labels include each
            // control's size.
            ArrangeControlsXY();
            SetInkCanvasControlList();

            var selectedItem = PropertygridMain.SelectedObject;
            PropertygridMain.SelectedObject = null;
            PropertygridMain.SelectedObjects.Add(selectedItem);
        }

        private void Copy_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shared by the Copy, Cut and Paste bindings that Show registers, and always reports the
        /// command as executable.
        /// </summary>
        private void Copy_Enabled(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Because Initialize leaves the unit at Pixel, this call switches it to mm and resets the
        /// slider. Each call to Show adds three more command bindings to the canvas.
        /// </summary>
        public void Show()
        {
            ChangeMeasure();

            InkCanvasMain.CommandBindings.Add(new System.Windows.Input.CommandBinding(
              System.Windows.Input.ApplicationCommands.Copy, Copy_Executed, Copy_Enabled));
            InkCanvasMain.CommandBindings.Add(new System.Windows.Input.CommandBinding(
              System.Windows.Input.ApplicationCommands.Cut, Copy_Executed, Copy_Enabled));
            InkCanvasMain.CommandBindings.Add(new System.Windows.Input.CommandBinding(
              System.Windows.Input.ApplicationCommands.Paste, Copy_Executed, Copy_Enabled));

            if (!Model.ReportCurrent.Sections.Detail.Visible) // a new report holds its sections hidden until a layout is set
            {
                // The canvas is emptied before the report is replaced, so no controls from an
                // earlier layout remain on the new default page.
                InkCanvasMain.Children.Clear();
                SetDefaultLayoutSetting();
                SetInkCanvasControlList();
                SetLayoutOnCurrentReport();
            }
        }

        /// <summary>
        /// Each text box and image gets a Tag label with its size in the current unit. For a text
        /// box the label also has its text, with CRLF line breaks turned into spaces.
        /// </summary>
        public void SetInkCanvasControlList()
        {
            var list = new List<ControlListItem>();
            InkCanvasControlList.Clear();
            if (InkCanvasMain.Children == null)
            {
                return;
            }
            foreach (var element in InkCanvasMain.Children)
            {
                if (element.GetType().Equals(typeof(FlexTextBox)))
                {
                    var flexTextBox = (FlexTextBox)element;
                    flexTextBox.Tag = "テキスト(" + GetWitdhHeightString(flexTextBox.Width, flexTextBox.Height) + " / " + flexTextBox.Text.Replace("\r\n", " ") + ")";
                    list.Add(new ControlListItem { ZIndex = Panel.GetZIndex(flexTextBox), Obj = flexTextBox });
                }
                else if (element.GetType().Equals(typeof(FlexImage)))
                {
                    var flexImg = (FlexImage)element;
                    flexImg.Tag = "画像（" + GetWitdhHeightString(flexImg.Width, flexImg.Height) + "）";
                    list.Add(new ControlListItem { ZIndex = Panel.GetZIndex(flexImg), Obj = flexImg });
                }
            }

            // Frontmost first; OrderByDescending is stable, so controls with equal z index keep
            // their order among the canvas children.
            foreach (var item in list.OrderByDescending(x => x.ZIndex).ToList())
            {
                InkCanvasControlList.Add(item.Obj);
            }
        }

        /// <summary>
        /// A value whose default string has a '.' is reformatted with "#.00": 12.345 becomes
        /// "12.35" and 0.5 becomes ".50", while a whole number such as 100 stays "100".
        /// </summary>
        private string GetWitdhHeightString(double w, double h)
        {
            string widthString;
            string heightString;
            if (GuidelineMeasure == GuidelineMeasureTypes.mm)
            {
                var tempWidth = TwipsUtils.PixelTomm(w, MeasureDirection.Horizontal).ToString();
                if (tempWidth.Contains('.'))
                {
                    tempWidth = TwipsUtils.PixelTomm(w, MeasureDirection.Horizontal).ToString("#.00");
                }
                var tempHeight = TwipsUtils.PixelTomm(h, MeasureDirection.Vertical).ToString();
                if (tempHeight.Contains('.'))
                {
                    tempHeight = TwipsUtils.PixelTomm(h, MeasureDirection.Vertical).ToString("#.00");
                }
                widthString = "幅:" + tempWidth + "mm";
                heightString = " 高さ:" + tempHeight + "mm";
            }
            else
            {
                var tempWidth = w.ToString();
                if (tempWidth.Contains('.'))
                {
                    tempWidth = w.ToString("#.00");
                }
                var tempHeight = h.ToString();
                if (tempHeight.Contains('.'))
                {
                    tempHeight = h.ToString("#.00");
                }
                widthString = "幅:" + tempWidth + "pixel";
                heightString = " 高さ:" + tempHeight + "pixel";
            }
            return widthString + heightString;
        }

        /// <summary>
        /// レイアウト設定
        /// </summary>
        public void SubShowLayoutSetting()
        {
            if (!Model.ReportCurrent.Sections.Detail.Visible) // a new report holds its sections hidden until a layout is set
            {
                // Applying the default layout first replaces ReportCurrent, so the layout window
                // below edits the new report rather than the old one.
                SetDefaultLayoutSetting();
            }
            var vm = new LayoutSettingViewModel(new LayoutSettingManager(Model.ReportCurrent, Model));
            var view = new LayoutSettingView(vm);
            view.Show();
        }

        /// <summary>
        /// デフォルトのレポート設定
        /// </summary>
        private void SetDefaultLayoutSetting()
        {
            // Layout values are in twips (1440 per inch, about 56.69 per mm): the width is 180 mm,
            // which with the two 15 mm side margins fills A4's 210 mm, the top and bottom margins
            // are 25 mm, and the detail height is 246 mm.
            Model.ReportCurrent = new FlexReport();
            Model.ReportCurrent.Layout.Width = 10204.72440948;
            Model.ReportCurrent.Layout.ColumnLayout = C1.Report.ColumnLayoutEnum.Down;
            Model.ReportCurrent.Layout.Columns = 1;
            Model.ReportCurrent.Layout.PaperSize = C1.Document.C1PaperSize.A4;
            Model.ReportCurrent.Layout.MarginLeft = 850.39370079;
            Model.ReportCurrent.Layout.MarginRight = 850.39370079;
            Model.ReportCurrent.Layout.MarginTop = 1417.32283465;
            Model.ReportCurrent.Layout.MarginBottom = 1417.32283465;
            Model.ReportCurrent.Layout.Orientation = C1.Report.OrientationEnum.Auto;

            Section section = Model.ReportCurrent.Sections.Detail;
            // Making the detail section visible is what Show and SubShowLayoutSetting test, so the
            // default layout is applied only once per report.
            section.Visible = true;
            section.SubSections[0].AutoHeight = C1.Report.AutoSizeBehavior.None;
            section.SubSections[0].Height = 13946.456692956;
        }

        /// <summary>
        /// 　差し込みフィールド追加
        /// </summary>
        public void SubShowAddField()
        {
            // Opens the add-field window without blocking, with a manager built on the same model.
            AddFieldViewModel vm = new(new AddFieldManager(Model));
            AddFieldView view = new(vm);
            view.Show();
        }

        /// <summary>
        /// ガイドライン単位変更
        /// </summary>
        public void SubChangeMeasure()
        {
            // Each call switches to the other unit, so calling it twice restores the first unit.
            // Both branches reset the interval to 5; mm allows 1 to 100 with no ticks, and pixels
            // allow 5 to 100 with ticks every 5.
            if (GuidelineMeasure != GuidelineMeasureTypes.mm)
            {
                //何故か0.1単位のスライダーが一桁までしか変更できなかったので、if文を
                //２パターン書きなおしました。

                //mm
                GuidelineMeasure = GuidelineMeasureTypes.mm;
                GuidelineInterval = 5;
                SliderGuidelineMain.LargeChange = 5;
                SliderGuidelineMain.Maximum = 100;
                SliderGuidelineMain.Minimum = 1;
                SliderGuidelineMain.TickPlacement = System.Windows.Controls.Primitives.TickPlacement.None;
                SliderGuidelineMain.TickFrequency = 1; // 1ごとに大きな目盛り
            }
            else
            {
                //ピクセル
                GuidelineMeasure = GuidelineMeasureTypes.Pixel;
                GuidelineInterval = 5;
                SliderGuidelineMain.LargeChange = 5;
                SliderGuidelineMain.Maximum = 100;
                SliderGuidelineMain.Minimum = 5;
                SliderGuidelineMain.TickPlacement = System.Windows.Controls.Primitives.TickPlacement.BottomRight;
                SliderGuidelineMain.TickFrequency = 5; // 5ごとに大きな目盛り
            }
            // Redraws whether or not guidelines are shown.
            SetGridlines();
        }

        private void SetGridlines()
        {
            // In pixel mode, interval 5 at zoom 1.5 gives lines every 7.5 pixels on a bitmap of
            // (int)(500 × 1.5) = 750 by 1500. The snap step stays 5 because it is taken from the
            // unzoomed interval.
            var zoomLevel = ZoomLevel;
            var interval = GuidelineInterval;
            var intervalY = interval * zoomLevel;
            var intervalX = interval * zoomLevel;

            var lineWidth = (int)(CanvasWidth * zoomLevel);
            var lineHeight = (int)(CanvasHeight * zoomLevel);
            GuidelinePixel = (int)interval;

            // In mm mode, interval times zoom is treated as millimetres and converted per
            // direction, and the horizontal result becomes the snap step.
            if (GuidelineMeasure == GuidelineMeasureTypes.mm)
            {
                //mm
                var mm = interval * zoomLevel;
                intervalX = TwipsUtils.mmToPixel(mm, MeasureDirection.Horizontal);
                intervalY = TwipsUtils.mmToPixel(mm, MeasureDirection.Vertical);

                GuidelinePixel = TwipsUtils.mmToPixel(mm, MeasureDirection.Horizontal);
            }

            DrawGraph(intervalY, intervalX, CanvasGuidline, lineWidth, lineHeight);

            // The canvas is transparent while guidelines are shown and solid white while they are
            // hidden.
            if (IsShowGuideline)
            {
                InkCanvasMain.Background = Brushes.Transparent;
            }
            else
            {
                InkCanvasMain.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// グラフの描画
        /// </summary>
        private void DrawGraph(double yoffSet, double xoffSet, Canvas mainCanvas, int width, int height)
        {
            // A zero or negative size returns before RemoveGraph, so the previous grid image
            // stays.
            if (width <= 0 || height <= 0)
            {
                return;
            }

            RemoveGraph(mainCanvas);

            // The Tag is the marker RemoveGraph looks for, and the -100 z index keeps it behind
            // the other children of the guideline canvas.
            var lineImg = new System.Windows.Controls.Image { Tag = "Guidline" };
            lineImg.SetValue(Panel.ZIndexProperty, -100);
            var dv = new DrawingVisual();
            var dc = dv.RenderOpen();

            var rect = new Rect(new Point(0, 0), new Size(width, height));
            dc.DrawRectangle(Brushes.White, null, rect);

            var pen1 = new Pen(_color1, 0.5);
            var pen2 = new Pen(_color2, 1);
            pen1.Freeze();
            pen2.Freeze();

            var y = yoffSet;
            var x = xoffSet;

            int i;
            int hCount = height;
            int wCount = width;
            var count = 0;
            const int repeatCount = 5;

            var p1 = new Point(0, 0.5);
            var p2 = new Point(width, 0.5);

            // The loop runs height + 1 times whatever the spacing, so lines beyond the bitmap are
            // drawn but cut off: with height 1000 and spacing 5, only the first 201 horizontal
            // lines fall inside.
            for (i = 0; i <= hCount; i++)
            {
                dc.DrawLine(count % repeatCount == 0 ? pen1 : pen2, p1, p2);
                p1.Offset(0, y);
                p2.Offset(0, y);
                count++;
            }
            count = 0;

            p1 = new Point(0.5, 0);
            p2 = new Point(0.5, height);

            for (i = 0; i <= wCount; i++)
            {
                dc.DrawLine(count % repeatCount == 0 ? pen1 : pen2, p1, p2);
                p1.Offset(x, 0);
                p2.Offset(x, 0);
                count++;
            }
            dc.Close();

            // Renders at 96 dpi into a bitmap exactly width by height pixels, and freezes it
            // before it becomes the image source.
            var bmp = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(dv);
            bmp.Freeze();
            lineImg.Source = bmp;

            mainCanvas.Children.Add(lineImg);
        }

        private void RemoveGraph(Canvas mainCanvas)
        {
            if (mainCanvas == null)
            {
                return;
            }
            // Only the first tagged image is removed. The immediate return also ends the foreach,
            // which would fail if it went on after the collection changed.
            foreach (var child in mainCanvas.Children)
            {
                if (child is System.Windows.Controls.Image image)
                {
                    if (image.Tag != null && image.Tag.ToString() == "Guidline")
                    {
                        mainCanvas.Children.Remove(image);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// キャンバスに文字列を追加
        /// </summary>
        public void AddTextBox()
        {
            // Like every add method, this clears the list-box flag so the next list selection is
            // handled.
            isListBoxSelectionChangedProcessing = false;
            string text = "新規テキストボックス";
            AddTextBoxWithText(text);
        }

        public void AddTextBoxWithText(string text)
        {
            // The new box is 50 × 20 mm, and its Align value is the General label from AlignItems.
            isListBoxSelectionChangedProcessing = false;
            //テキストボックスの設定
            var item = new FlexTextBox
            {
                FontSize = 16,
                Width = TwipsUtils.mmToPixel(50, MeasureDirection.Horizontal),
                Height = TwipsUtils.mmToPixel(20, MeasureDirection.Vertical),
                BorderBrush = new SolidColorBrush(Colors.LightGray),
                BorderThickness = new Thickness(1),
                Foreground = new SolidColorBrush(Colors.Black),
                AcceptsReturn = true,
                WordWrap = true,
                LineSpacing = 100,
                TextWrapping = TextWrapping.WrapWithOverflow,
                Align = "デフォルト"
            };
            item.SelectAll();
            item.FontFamily = new FontFamily("游ゴシック");

            item.Text = text;
            InkCanvasMain.Children.Add(item);
            InkCanvas.SetTop(item, 5);
            InkCanvas.SetLeft(item, 5);
            // Focuses the new box and switches the IME on, then makes the box the canvas
            // selection.
            System.Windows.Input.FocusManager.SetFocusedElement(System.Windows.Input.FocusManager.GetFocusScope(item), item);
            System.Windows.Input.InputMethod.Current.ImeState = System.Windows.Input.InputMethodState.On;
            SelectUIElement(item);
        }

        public void AddImageWithImageData(AddFieldItem item)
        {
            isListBoxSelectionChangedProcessing = false;
            // An ImageSource that is not a BitmapImage becomes null here, and AddImage then
            // returns without adding anything.
            var source = item.ImageSource as BitmapImage;
            var width = TwipsUtils.mmToPixel(item.ImageWidth, MeasureDirection.Horizontal);
            var height = TwipsUtils.mmToPixel(item.ImageHeight, MeasureDirection.Vertical);
            AddImage(source, true, width, height);
        }

        public void AddImageFromFileDialog()
        {
            isListBoxSelectionChangedProcessing = false;
            // Returns when the dialog is cancelled. Exceptions from reading, decoding or encoding
            // are not caught in this method.
            Microsoft.Win32.OpenFileDialog ofdl = new()
            {
                Filter = "すべての画像 (*.bmp;*.png;*.jpg;*.jpeg;*.gif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif|" +
                "ビットマップ画像 (*.bmp)|*.bmp|PNG画像 (*.png)|*.png|" +
                "JPEG画像 (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIF画像 (*.gif)|*.gif"
            };
            if (ofdl.ShowDialog() != true)
            {
                return;
            }

            string path = ofdl.FileName;
            // The uppercase extension without its dot chooses the encoder, so the picture is
            // re-encoded in the format its file name states; an extension Encode does not know
            // makes this method throw.
            string ext = System.IO.Path.GetExtension(path).TrimStart('.').ToUpperInvariant();

            // 1) ファイルを byte[] として読み込む
            var fileBytes = System.IO.File.ReadAllBytes(path);

            // 2) BitmapSource にデコード

            var bitmapSource = LoadImage(fileBytes) ?? throw new InvalidOperationException("画像の読み込みに失敗しました。BitmapSource が null です。");

            // 3) 指定フォーマットにエンコードした byte[] を取得
            byte[] encoded = Encode(bitmapSource, ext)
                            ?? throw new InvalidOperationException("画像の変換に失敗しました。");

            // 4) エンコードされたデータを MemoryStream ⇒ BitmapImage にしてコントロールに反映
            var bitmap = new BitmapImage();
            // The BitmapImage is built from the re-encoded bytes, not from the file itself.
            bitmap.BeginInit();
            bitmap.StreamSource = new System.IO.MemoryStream(encoded);
            bitmap.EndInit();

            AddImage(bitmap, false, 0, 0);
        }

        private void AddImage(BitmapImage bitmapImage, bool isSizeFixed, double width, double height)
        {
            if (bitmapImage == null)
            {
                return;
            }

            var img = new FlexImage
            {
                Source = bitmapImage,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            InkCanvasMain.Children.Add(img);

            // Without a fixed size, only the width is limited to the canvas width, and the height
            // stays the pixel height. A 1000 × 500 image on a 680-wide canvas becomes 680 × 500.
            // While the canvas width is NaN, the comparison is false and the full pixel width is
            // used.
            if (isSizeFixed == false)
            {
                //縦、横のサイズ
                if (InkCanvasMain.Width < bitmapImage.PixelWidth)
                {
                    img.Width = InkCanvasMain.Width;
                }
                else
                {
                    img.Width = bitmapImage.PixelWidth;
                }
                img.Height = bitmapImage.PixelHeight;
            }
            else
            {
                img.Width = width;
                img.Height = height;
            }

            // Every added image starts in Scale mode at 5,5 and becomes the canvas selection.
            img.PictureScale = PictureScaleEnum.Scale;
            InkCanvas.SetTop(img, 5);
            InkCanvas.SetLeft(img, 5);
            SelectUIElement(img);
        }


        /// <summary>
        /// Returns null for any format outside PNG, GIF, BMP, JPG and JPEG; a supported format
        /// gives a single-frame file in memory.
        /// </summary>
        private byte[] Encode(BitmapSource bitmapImage, string format)
        {
            byte[] bytes = null;

            BitmapEncoder encoder = null;
            switch (format.ToUpperInvariant())
            {
                case "PNG":
                    encoder = new PngBitmapEncoder();
                    break;
                case "GIF":
                    encoder = new GifBitmapEncoder();
                    break;
                case "BMP":
                    encoder = new BmpBitmapEncoder();
                    break;
                case "JPG":
                case "JPEG":
                    encoder = new JpegBitmapEncoder();
                    break;
                default:
                    // 対応していない拡張子は null のまま
                    break;
            }

            if (encoder != null)
            {
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                using var ms = new System.IO.MemoryStream();
                encoder.Save(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                bytes = ms.ToArray();
            }

            return bytes;
        }

        private BitmapSource LoadImage(byte[] imageData)
        {
            using System.IO.MemoryStream ms = new System.IO.MemoryStream(imageData);
            // OnLoad decodes everything while the stream is open, so the frame is still usable
            // after the using disposes the stream; a multi-frame file yields only its first frame.
            var decoder = BitmapDecoder.Create(
                ms,
                BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.OnLoad
            );
            return decoder.Frames[0];
        }


        /// <summary>
        /// UIElementを選択状態にします。
        /// </summary>
        /// <param name="obj">UIElementオブジェクト</param>
        private void SelectUIElement(UIElement obj)
        {
            // Selects nothing unless obj is a child of InkCanvasMain.
            var selectedItems = new List<UIElement>();
            foreach (var element in InkCanvasMain.Children)
            {
                if (element == obj)
                {
                    selectedItems.Add((UIElement)element);
                    InkCanvasMain.Select(selectedItems);
                    return;
                }
            }
        }

        /// <summary>
        /// Converts the report width and the first subsection height from twips to pixels. It
        /// writes each result both to the canvas and to the matching property, then redraws the
        /// grid at the new size.
        /// </summary>
        public void SetLayoutOnCurrentReport()
        {
            //キャンバス幅設定
            var width = TwipsUtils.ConvertTwipsToPixels(Model.ReportCurrent.Layout.Width, MeasureDirection.Horizontal);
            InkCanvasMain.Width = width;
            CanvasWidth = width;

            //キャンバス高さ設定
            var height = TwipsUtils.ConvertTwipsToPixels(Model.ReportCurrent.Sections[0].SubSections[0].Height, MeasureDirection.Vertical);
            CanvasHeight = height;
            InkCanvasMain.Height = height;

            SetGridlines();
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The guard makes repeated Dispose calls do nothing. Exceptions from disposing listed
        /// controls are swallowed so the rest of the cleanup still runs. InkCanvasMain and
        /// PropertygridMain must be assigned when it runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    for (var i = 0; i < InkCanvasControlList.Count; i++)
                    {
                        if (InkCanvasControlList[i] is IDisposable disposableObject)
                        {
                            try
                            { disposableObject.Dispose(); }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    InkCanvasControlList.Clear();

                    // Image sources are cleared before the children are removed.
                    foreach (var child in InkCanvasMain.Children)
                    {
                        if (child.GetType().Equals(typeof(FlexImage)))
                        {
                            ((FlexImage)child).Source = null;
                        }
                    }
                    InkCanvasMain.Children.Clear();

                    PropertygridMain.PropertyAttributes.Clear();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the cleanup and tells the garbage collector not to run a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

}
