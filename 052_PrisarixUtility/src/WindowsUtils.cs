/*
 * Window placement helpers for a WPF app that reads monitor geometry through Windows Forms Screen.
 * They cascade new windows, shrink them to fit a working area, and centre them on a screen.
 * SetWindowLocationAndSizeOnLoopCount keeps a static counter shared by every call, so each
 * window's offset depends on how many windows were placed before it. The class also finds an open
 * window by Tag, pumps pending dispatcher work, and checks whether a process is running by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Windows;

namespace Prisarix.Utility {
    public class WindowsUtils {
        /// <summary>
        /// ウインドウが現在いるスクリーンを取得
        /// </summary>
        public static Screen GetScreenOfWindow(Window window) {
            var helper = new WindowInteropHelper(window);
            return Screen.FromHandle(helper.Handle);
        }

        private static int loopCount = 1;
        public static int OffsetPixel { get; set; } = 10;
        /// <summary>
        /// A left or top given as NaN is replaced by a cascade position, and explicit values are
        /// kept. Either way the window is then shrunk to fit.
        /// </summary>
        public static void SetWindowLocationAndSizeOnLoopCount(Window w , System.Drawing.Rectangle workingArea , double left , double top) {
            if( w == null ) {
                return;
            }
            // OffsetPixel is overwritten on every call, so a value set from outside does not carry
            // into the next cascade.
            OffsetPixel = (workingArea.Width > 1800) ? 20 : 10;

            //ウインドウのLeftとTOPを指定
            w.Left = double.IsNaN(left) ? loopCount * OffsetPixel + workingArea.Left : left;
            w.Top = double.IsNaN(top) ? loopCount * OffsetPixel + workingArea.Top : top;

            // The counter runs from 1 to 10 and then wraps. With a 1920-wide area the offset is
            // 20, so the tenth window sits 200 pixels in and the eleventh goes back to 20.
            loopCount++;
            loopCount = ( loopCount == 11 ) ? 1 : loopCount;

            //ウインドウのサイズ自動調整
            SetWindowLocationAndSize(w , workingArea);
        }

        public static void SetWindowLocationAndSize(Window w , System.Drawing.Rectangle workingArea) {

            //ワーキングエリア内での現時点での位置
            var topPos = w.Top - workingArea.Top;
            var leftPos = w.Left - workingArea.Left;

            //高さ
            if( ( topPos + w.Height ) > workingArea.Height ) {
                w.SizeToContent = SizeToContent.Manual; //MinHeightプロパティを設定するために、とりあえずサイズ自動調整を解除
                // Clearing MinHeight lets the smaller height take effect instead of being clamped.
                w.MinHeight = 0;
                w.Height = workingArea.Height - topPos;
            }

            //横幅
            if( ( leftPos + w.Width ) > workingArea.Width ) {
                // Width is shrunk without touching SizeToContent or MinWidth. As in the height
                // branch, a NaN size fails the comparison and is left alone.
                w.Width = workingArea.Width - leftPos;
            }
        }

        public static void SetWindowCenterAndModifySize(Window w , Screen screen) {
            //モニタ解像度よりも大きい場合は調整
            w.Width = Math.Min(w.Width , screen.WorkingArea.Width);
            w.Height = Math.Min(w.Height , screen.WorkingArea.Height);
            // Centres using half the working-area size, offset by the screen's bounds origin. For
            // example, a 1920x1040 area, an 800x600 window and bounds at 0,0 give Left 560 and Top
            // 220. WorkingArea.Width / 2 is integer division.
            w.Left = ( screen.WorkingArea.Width / 2 ) - ( w.Width / 2.0 ) + screen.Bounds.X;
            w.Top = ( screen.WorkingArea.Height / 2 ) - ( w.Height / 2.0 ) + screen.Bounds.Y;
        }

        /// <summary>
        /// Tag が windowGuid と一致する、開いているウィンドウ（無い場合はnull）
        /// </summary>
        public static Window GetWindow(string windowGuid) {
            if( string.IsNullOrEmpty(windowGuid) || System.Windows.Application.Current == null ) {
                return null;
            }
            // Windows whose Tag is null are skipped by the ?. and never match. The first match in
            // Windows order wins.
            return System.Windows.Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Tag?.ToString() == windowGuid);
        }

        /// <summary>
        /// 待機中の描画などを、ディスパッチャーで処理させる
        /// </summary>
        public static void DoEvents() {
            var frame = new DispatcherFrame();
            // The Background-priority callback runs only after higher-priority work such as
            // rendering and input has drained, and it ends the nested frame. PushFrame therefore
            // returns once that pending work is done.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f => {
                ( (DispatcherFrame)f ).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// 実行ファイル名（例: xxx.exe）のプロセスが起動しているかどうか
        /// </summary>
        public static bool IsProcessActive(string exeName) {
            // GetProcessesByName takes a name without extension, so "xxx.exe" becomes "xxx", and
            // any directory part is dropped as well. The calling process counts if its name
            // matches.
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exeName)).Length > 0;
        }
    }
}
