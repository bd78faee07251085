/*
 * Builds a draggable WPF message window whose content is filled in on Loaded from its properties.
 * The constructors only store values and choose the owner. Window_Loaded writes the texts, hides
 * the detail and help parts when they are empty, sets the system icon and creates the buttons for
 * the chosen MessageBoxButton. Each button stores its MessageBoxResult in Result and closes the
 * window, so a caller reads Result after ShowDialog returns.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Prisarix.Core.Utils;

namespace Prisarix.Utilities
{
    /// <summary>
    /// <para>自前の仕様のメッセージボックスクラス</para>
    /// Shows the message, the appended message in a collapsed "詳細" section, a help link when
    /// help is given, and the buttons of MessageBoxButton with their captions. Result stays
    /// None until a button closes the box.
    /// </summary>
    public partial class MessageBoxEx : Window
    {
        #region プロパティ

        public string Message { get; set; } = string.Empty;

        public string MessageAppend { get; set; } = string.Empty;

        /// <summary>
        /// ヘルプのURL
        /// </summary>
        public string Help { get; set; } = string.Empty;

        public MessageBoxButton Button { get; set; } = MessageBoxButton.OK;

        public MessageBoxImage Image { get; set; } = MessageBoxImage.Asterisk;

        /// <summary>
        /// メッセージの色（nullは既定の色）
        /// </summary>
        public Brush? Color { get; set; }

        public MessageBoxResult Result { get; set; } = MessageBoxResult.None;

        public string OKCaption { get; set; } = "OK";

        public string YesCaption { get; set; } = "はい";

        public string NoCaption { get; set; } = "いいえ";

        public string CancelCaption { get; set; } = "キャンセル";

        #endregion

        #region コンストラクタ

        public MessageBoxEx()
            : this(string.Empty, string.Empty, string.Empty, MessageBoxButton.OK, MessageBoxImage.None, null, null)
        {
        }

        public MessageBoxEx(string message, string appendedMessage, string help, MessageBoxButton button, MessageBoxImage image, Window? owner)
            : this(message, appendedMessage, help, button, image, null, owner)
        {
        }

        public MessageBoxEx(string message, string appendedMessage, string help, MessageBoxButton button, MessageBoxImage image, Brush? color, Window? owner)
        {
            InitializeComponent();

            // Null arguments become empty strings, so the IsNullOrEmpty checks and the copy menu
            // never see null.
            Message = message ?? string.Empty;
            MessageAppend = appendedMessage ?? string.Empty;
            Help = help ?? string.Empty;
            Button = button;
            Image = image;
            Color = color;

            // 親ウィンドウが表示されている場合だけ、親にする
            if (owner != null && PresentationSource.FromVisual(owner) != null)
            {
                Owner = owner;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }

        #endregion

        #region イベント

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Read here, so values set after the constructor (initializers, SetValue) apply.
            new TextRange(PART_TextBlock.Document.ContentStart, PART_TextBlock.Document.ContentEnd).Text = Message;
            if (Color != null)
            {
                PART_TextBlock.Foreground = Color;
            }

            new TextRange(PART_TextBlock2.Document.ContentStart, PART_TextBlock2.Document.ContentEnd).Text = MessageAppend;
            // The expander is collapsed when there is no appended text, so an empty detail section
            // never appears.
            PART_Expander.Visibility = string.IsNullOrEmpty(MessageAppend) ? Visibility.Collapsed : Visibility.Visible;

            PART_Help.Visibility = string.IsNullOrEmpty(Help) ? Visibility.Collapsed : Visibility.Visible;

            SetupButtonImage();
            SetupButton();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // Help goes to CoreUtil.OpenBrowser as given; the link can only be clicked when Help
            // is non-empty.
            CoreUtil.OpenBrowser(Help);
        }

        private void ExpandCopyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Puts the message on the clipboard, followed by the appended text on a new CRLF line
            // when there is one.
            Clipboard.SetText(Message + (string.IsNullOrEmpty(MessageAppend) ? "" : "\r\n" + MessageAppend));
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // 枠が無いので、どこでもドラッグで移動できるようにする
            DragMove();
        }

        #endregion

        #region ボタン

        private void SetupButton()
        {
            // Buttons are added to the panel in call order, so OK or Yes always comes first.
            switch (Button)
            {
                case MessageBoxButton.OK:
                    CreateButton(MessageBoxResult.OK, OKCaption, true);
                    break;
                case MessageBoxButton.OKCancel:
                    CreateButton(MessageBoxResult.OK, OKCaption, false);
                    CreateButton(MessageBoxResult.Cancel, CancelCaption, true);
                    break;
                case MessageBoxButton.YesNo:
                    CreateButton(MessageBoxResult.Yes, YesCaption, false);
                    CreateButton(MessageBoxResult.No, NoCaption, true);
                    break;
                case MessageBoxButton.YesNoCancel:
                    CreateButton(MessageBoxResult.Yes, YesCaption, false);
                    CreateButton(MessageBoxResult.No, NoCaption, false);
                    CreateButton(MessageBoxResult.Cancel, CancelCaption, true);
                    break;
            }
        }

        /// <summary>
        /// The focused button is the safe choice (OK alone, otherwise No or Cancel), so an
        /// accidental Enter does not confirm.
        /// </summary>
        private void CreateButton(MessageBoxResult result, string caption, bool isFocused)
        {
            var button = new Button
            {
                Content = caption,
                MinWidth = 80,
                Height = 30,
                Padding = new Thickness(10, 0, 10, 0),
                Margin = new Thickness(0, 30, 4, 0),
                Style = TryFindResource("FlatOutlinedButtonPadding") as Style,
            };
            // Result is set before Close, so it is already in place when ShowDialog returns;
            // closing the window any other way leaves it None.
            button.Click += (s, e) =>
            {
                Result = result;
                Close();
            };
            PART_StackPanel.Children.Add(button);

            if (isFocused)
            {
                Keyboard.Focus(button);
            }
        }

        #endregion

        #region アイコン

        /// <summary>
        /// Frees the icon handle that SHGetStockIconInfo returns when asked with SHGSI_ICON; the
        /// caller owns that handle.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("Shell32.dll")]
        private static extern int SHGetStockIconInfo(int siid, uint uFlags, ref StockIconInfo psii);

        /// <summary>
        /// Follows the layout of the Win32 SHSTOCKICONINFO structure; szPath is a fixed buffer of
        /// 260 UTF-16 characters. cbSize must hold the struct size before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct StockIconInfo
        {
            public uint cbSize;
            public IntPtr hIcon;
            public int iSysImageIndex;
            public int iIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPath;
        }

        /// <summary>
        /// SHSTOCKICONID values passed to SHGetStockIconInfo; SHGSI_ICON asks the call to fill
        /// hIcon.
        /// </summary>
        private const int SIID_HELP = 23;
        private const int SIID_WARNING = 78;
        private const int SIID_INFO = 79;
        private const int SIID_ERROR = 80;
        private const uint SHGSI_ICON = 0x100;

        /// <summary>
        /// Error (= Hand, Stop), Question and Warning (= Exclamation) have their own icons; the
        /// others show the information icon. No icon is shown when the system gives none.
        /// </summary>
        private void SetupButtonImage()
        {
            // Hand, Stop and Error share one enum value, as do Exclamation and Warning, so each
            // arm covers every name. None, Asterisk and Information fall to SIID_INFO, so even
            // None shows an icon.
            var id = Image switch
            {
                MessageBoxImage.Hand => SIID_ERROR,
                MessageBoxImage.Question => SIID_HELP,
                MessageBoxImage.Exclamation => SIID_WARNING,
                _ => SIID_INFO,
            };

            var info = new StockIconInfo { cbSize = (uint)Marshal.SizeOf(typeof(StockIconInfo)) };
            // The returned HRESULT is ignored. A failure shows up as hIcon still being
            // IntPtr.Zero, its initial value.
            SHGetStockIconInfo(id, SHGSI_ICON, ref info);
            if (info.hIcon != IntPtr.Zero)
            {
                // Int32Rect.Empty takes the whole icon, and DestroyIcon runs only after the
                // BitmapSource has been built from the handle.
                PART_Image.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                DestroyIcon(info.hIcon);
            }
        }

        #endregion
    }
}
