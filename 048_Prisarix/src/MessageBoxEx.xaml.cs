/*
 * Provides a custom modal message box. Each MessageEx overload fills in defaults (no owner, empty
 * extra text, an OK button, the Asterisk icon), builds a MessageBoxEx, shows it with ShowDialog
 * and returns its Result once it closes. The constructor only stores the message, extra text,
 * button set, icon and owner. The Loaded handler writes both texts into rich text boxes, loads a
 * shell stock icon and builds the buttons in code. A button click turns the button's name into a
 * MessageBoxResult, stores it and closes the window, and the caller of ShowDialog then reads that
 * result.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;

namespace Prisarix
{
    /// <summary> 
    /// <para> 自前のメッセージボックスメソッドクラス</para>
    /// </summary>
    public static class MessageEx 
    {
        /// <summary> 
        /// ShowDialog呼び出し(メッセージ＋追加メッセージ)
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string messageAppend, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Asterisk, Window owner = null)
        {
            // ShowDialog blocks until the window closes. Result read afterwards holds the clicked
            // button, or None if the window was closed any other way.
            MessageBoxEx msg = new MessageBoxEx(message, messageAppend, button, image, owner);
            msg.ShowDialog();
            return msg.Result;
        }

        /// <summary> 
        /// ShowDialog呼び出し(メッセージのみ)
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Asterisk, Window owner = null)
        {
            MessageBoxEx msg = new MessageBoxEx(message, button, image, owner);
            msg.ShowDialog();
            return msg.Result;
        }

        /// <summary> 
        /// ShowDialog呼び出し(メッセージのみ)
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, Window owner = null)
        {
            // This path leaves MessageAppend null and Button at its default, OK. Loaded treats a
            // null extra text as empty.
            MessageBoxEx msg = new MessageBoxEx(message, owner);
            msg.ShowDialog();
            return msg.Result;
        }

        /// <summary> 
        /// ShowDialog呼び出し(メッセージ＋追加メッセージ)WindowStartupLocation指定あり
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string messageAppend, MessageBoxButton button, MessageBoxImage image, Window owner, WindowStartupLocation location)
        {
            // The startup location is set in the initializer, before ShowDialog, because WPF
            // applies it only when the window first opens.
            MessageBoxEx msg = new MessageBoxEx(message, messageAppend, button, image, owner) 
            {
                WindowStartupLocation = location
            };
            msg.ShowDialog();
            return msg.Result;
        }


        #region  Show 

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string messageAppend, MessageBoxButton button, MessageBoxImage icon)
        {
            // Every Show overload ends in the five-argument version. Omitted values become a null
            // owner, an empty extra text, OK and Asterisk.
            return Show(null, messageBoxText, messageAppend, button, icon);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string messageAppend, MessageBoxButton button)
        {
            return Show(null, messageBoxText, messageAppend, button, MessageBoxImage.Asterisk);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string messageAppend)
        {
            return Show(null, messageBoxText, messageAppend, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(null, messageBoxText, "", button, icon);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, MessageBoxImage icon)
        {
            return Show(null, messageBoxText, "", MessageBoxButton.OK, icon);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, MessageBoxButton button)
        {
            return Show(null, messageBoxText, "", button, MessageBoxImage.Asterisk);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(null, messageBoxText, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string messageAppend, MessageBoxButton button, MessageBoxImage icon)
        {
            // Here the extra text arrives as an empty string rather than null. Either way
            // HasAppend is false after loading.
            MessageBoxEx msgBox = new MessageBoxEx(messageBoxText, messageAppend, button, icon, owner);
            msgBox.ShowDialog();
            return msgBox.Result;
        }

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string messageAppend, MessageBoxButton button)
        {
            return Show(owner, messageBoxText, messageAppend, button, MessageBoxImage.Asterisk);
        }

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string messageAppend)
        {
            return Show(owner, messageBoxText, messageAppend, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(owner, messageBoxText, "", button, icon);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, MessageBoxImage icon)
        {
            return Show(owner, messageBoxText, "", MessageBoxButton.OK, icon);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText, MessageBoxButton button)
        {
            return Show(owner, messageBoxText, "", button, MessageBoxImage.Asterisk);
        }
        /// <summary> 
        /// メッセージをウィンドウを表示する。
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            return Show(owner, messageBoxText, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #endregion

    }

    /// <summary> 
    /// <para>自前の仕様のメッセージボックスクラス</para>
    /// </summary>
    public partial class MessageBoxEx : Window
    {
        #region プライベートデータ
        /// <summary> 
        /// メッセージ
        /// </summary>
        string FMessage = string.Empty;

        /// <summary> 
        /// 表示するボタン
        /// </summary>
        MessageBoxButton FButton;

        /// <summary> 
        /// 表示するアイコン
        /// </summary>
        MessageBoxImage FImage = MessageBoxImage.Asterisk;

        /// <summary> 
        /// MessageBoxの結果
        /// </summary>
        MessageBoxResult FResult;

        #endregion

        #region プロパティ

        /// <summary> 
        /// ハイパーリンク化したテキストボックス
        /// </summary>
        public RichTextBox TextBlock
        {
            // Exposes the named RichTextBox element that Window_Loaded fills with the main
            // message.
            get { return PART_TextBlock; }
        }
        /// <summary> 
        /// メッセージ（最上位）
        /// </summary>
        public string Message 
        {
            get { return FMessage; }
            set { FMessage = value; }
        }

        /// <summary> 
        /// 表示するMessageBoxにに表示するボタン
        /// </summary>
        public MessageBoxButton Button
        {
            get { return FButton; }
            set { FButton = value; }
        }

        /// <summary> 
        /// 表示するMessageBoxの表示アイコン
        /// </summary>
        public MessageBoxImage Image
        {
            get { return FImage; }
            set { FImage = value; }
        }

        /// <summary> 
        /// MessageBoxの結果
        /// </summary>
        public MessageBoxResult Result
        {
            // Stays None until a button is clicked, unless a caller sets it before showing. A
            // preset value also decides which button CreateButton focuses.
            get { return FResult; }
            set { FResult = value; }
        }

        /// <summary> 
        /// 追加メッセージ(Expanderで一時的隠す)
        /// </summary>
        public string MessageAppend { get; set; }

        /// <summary> 
        /// 追加メッセージの有無
        /// </summary>
        public bool HasAppend { get; set; }

        /// <summary>
        /// OKのキャプション
        /// </summary>
        public string OkCaption { get; set; } = "OK";

        /// <summary>
        /// はいのキャプション
        /// </summary>
        public string YesCaption { get; set; } = "はい";

        /// <summary>
        /// いいえのキャプション
        /// </summary>
        public string NoCaption { get; set; } = "いいえ";

        /// <summary>
        /// キャンセルのキャプション
        /// </summary>
        public string CancelCaption { get; set; } = "キャンセル";
        #endregion

        #region コンストラクタ
        /// <summary> 
        /// デフォルトコンストラクタ
        /// </summary>
        public MessageBoxEx()
        {
            // Leaves Message empty, Button at its default OK and Image at Asterisk from the field
            // initializers.
            InitializeComponent();
        }

        /// <summary> 
        /// ShowDialog呼び出し（メッセージ＋追加メッセージ）
        /// </summary>
        public MessageBoxEx(string message, string messageAppend, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Asterisk, Window owner = null)
        {
            // InitializeComponent runs first so the named elements exist. The rest only stores
            // values, because the controls are filled later in Window_Loaded.
            InitializeComponent();
            try
            {
                this.Message = message;
                this.MessageAppend = messageAppend;
                this.Button = button;
                this.Image = image;
                // 親ウィンドウがnullでなく、親ウィンドウが生成しているかどうかを念の為チェック
                if (owner != null && PresentationSource.FromVisual(owner) != null)
                {
                    // WPF throws when the Owner is a window that has never been shown. The owner
                    // is therefore taken only when it already has a presentation source.
                    this.Owner = owner;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed so construction still completes. Properties assigned
                // before the failure keep their new values, the rest keep their defaults, and the
                // dialog opens without an owner.
                return;
            }
        }

        /// <summary> 
        /// ShowDialog呼び出し（メッセージ表示のみ）
        /// </summary>
        public MessageBoxEx(string message, MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.Asterisk, Window owner = null)
        {
            InitializeComponent();
            try
            {
                this.Message = message;
                this.Button = button;
                this.Image = image;
                if (owner != null && PresentationSource.FromVisual(owner) != null)
                {
                    this.Owner = owner;
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary> 
        /// ShowDialog呼び出し（メッセージ表示のみ）
        /// </summary>
        public MessageBoxEx(string message, Window owner = null)
        {
            InitializeComponent();
            try
            {
                this.Message = message;
                if (owner != null && PresentationSource.FromVisual(owner) != null)
                {
                    this.Owner = owner;
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        #endregion

        #region ボタン作成・クリック処理

        /// <summary> 
        /// 指定された表示するボタンにて表示処理を行う。
        /// </summary>
        private void SetupButton()
        {
            // 定数：MessageBoxButton.OK ⇒ "OK"
            if (FButton == MessageBoxButton.OK)
            {
                // Each MessageBoxButton value maps to a fixed set of button names, which
                // button_Click later turns back into a result. Buttons are added in display order.
                CreateButton("btnOK", OkCaption);
            }
            // 定数：MessageBoxButton.OKCancel ⇒ ok,cancel
            else if (FButton == MessageBoxButton.OKCancel)
            {
                CreateButton("btnOK", OkCaption);
                CreateButton("btnCancel", CancelCaption);
            }
            // 定数：MessageBoxButton.YesNo ⇒ Yes,No
            else if (FButton == MessageBoxButton.YesNo)
            {
                CreateButton("btnYes", YesCaption);
                CreateButton("btnNo", NoCaption);
            }
            //  MessageBoxButton.YesNoCancel ⇒ Yes No Cancel
            else if (FButton == MessageBoxButton.YesNoCancel)
            {
                CreateButton("btnYes", YesCaption);
                CreateButton("btnNo", NoCaption);
                CreateButton("btnCancel", CancelCaption);
            }

            // ボタンの右隣の間隔を広げる
            Border brd = new Border() { Width = 10 };
            // A 10-unit spacer goes after the last button to widen the gap at the right edge of
            // the row.
            this.PART_StackPanel.Children.Add(brd);
            
        }
        /// <summary> 
        /// ダイアログボタン処理
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // Buttons are told apart only by the Name given in CreateButton, so these strings must
            // match those. For example, btnNo yields MessageBoxResult.No.
            if (button.Name == "btnOK")
            {
                FResult = MessageBoxResult.OK;
            }
            else if (button.Name == "btnCancel")
            {
                FResult = MessageBoxResult.Cancel;
            }
            else if (button.Name == "btnYes")
            {
                FResult = MessageBoxResult.Yes;
            }
            else if (button.Name == "btnNo")
            {
                FResult = MessageBoxResult.No;
            }
            // Closing ends ShowDialog in the caller, which then reads Result.
            this.Close();
        }

        /// <summary> 
        /// ボタン作成
        /// </summary>
        private void CreateButton(string name , string caption  )
        {
            // ボタン作成
            // Create the button programmatically
            Button btnAddButton = new Button();
            btnAddButton.Name = name;
            // These are local values, so they win over the same properties if the style assigned
            // below also sets them.
            btnAddButton.Padding = new Thickness(10, 20, 10, 20);
            btnAddButton.MinWidth = 80;
            btnAddButton.Height = 30;
            btnAddButton.Content = caption;
            btnAddButton.Margin = new Thickness(0, 30, 4, 0);
            // FindResource throws if this key is not in the application's resources, so that
            // resource must exist before any dialog loads.
            btnAddButton.Style = System.Windows.Application.Current.FindResource("FlatOutlinedButtonPadding") as System.Windows.Style;

            // Subscribe to the button's Click event
            btnAddButton.Click += new RoutedEventHandler(button_Click);

            //ボタンの追加
            PART_StackPanel.Children.Add(btnAddButton);

            // ダイアログが開かれた際の初期Focusを当てたい
            if (FResult == MessageBoxResult.None)
            {
                // With no preset result, YesNo focuses No, OKCancel and YesNoCancel focus Cancel,
                // and OK focuses its only button. For example, a YesNoCancel box starts with focus
                // on its third button.
                if (FButton == MessageBoxButton.YesNo)
                {
                    if (name == "btnNo")
                    {
                        Keyboard.Focus(btnAddButton);
                    }
                }
                else if ((FButton == MessageBoxButton.YesNoCancel) || (FButton == MessageBoxButton.OKCancel))
                {
                    if (name == "btnCancel")
                    {
                        Keyboard.Focus(btnAddButton);
                    }
                }
                else if (FButton == MessageBoxButton.OK)
                {
                    Keyboard.Focus(btnAddButton);
                }
            }
            // 初期フォーカスが指定されている場合は指定する。
            else if (FResult == MessageBoxResult.OK)
            {
                // A preset Result focuses the matching button. If that button is not among those
                // created, for example Yes on an OK box, no button is focused from here.
                if (name == "btnOK")
                {
                    Keyboard.Focus(btnAddButton);
                }
            }
            else if (FResult == MessageBoxResult.Cancel)
            {
                if (name == "btnCancel")
                {
                    Keyboard.Focus(btnAddButton);
                }
            }
            else if (FResult == MessageBoxResult.Yes)
            {
                if (name == "btnYes")
                {
                    Keyboard.Focus(btnAddButton);
                }
            }
            else if (FResult == MessageBoxResult.No)
            {
                if (name == "btnNo")
                {
                    Keyboard.Focus(btnAddButton);
                }
            }
        }
        #endregion

        #region イベント
        /// <summary> 
        /// 無事、読み込まれました。
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // Pointing DataContext at the window lets data bindings on it read the window's own
            // properties.
            this.DataContext = this;

            // HasAppend is computed here rather than in the constructors. Extra text assigned
            // after construction but before showing still counts.
            this.HasAppend = !string.IsNullOrEmpty(this.MessageAppend);

            // メッセージをTextBlockへ追加する
            FlowDocument doc = this.PART_TextBlock.Document;
            TextRange tr = new TextRange(doc.ContentStart, doc.ContentEnd);
            // Assigning Text to a range spanning the whole document replaces its content with the
            // message as plain text.
            tr.Text = FMessage;
            
            // 追加メッセージ
            FlowDocument doc2 = this.PART_TextBlock2.Document;
            TextRange tr2 = new TextRange(doc2.ContentStart, doc2.ContentEnd);
            // The null fallback covers the constructors that never set MessageAppend.
            tr2.Text = this.MessageAppend ?? string.Empty;


            // 自前メッセージボックスのアイコンの設定
            this.SetupButtonImage();
            // 自前メッセージボックスのボタンの設定
            this.SetupButton();
        }

        private void ExpandCopyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                // Copies the message, followed by a CRLF and the extra text only when extra text
                // exists. For example, message A with extra text B becomes A, CRLF, B, while an
                // empty extra text copies just A.
                System.Windows.Clipboard.SetText(this.Message + ((string.IsNullOrEmpty(this.MessageAppend)) ? "" : ("\r\n" + this.MessageAppend)));
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // The base handler runs first. DragMove then lets a left press that reaches the window
            // move it, so the borderless-style box can be dragged from its body.
            this.DragMove();
        }
        #endregion

        #region ボタンのイメージ作成

        /// <summary>
        /// Frees the icon handle that SHGetStockIconInfo hands back once its image has been copied.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern Boolean DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Fills a StockIconInfo for the requested shell icon. With the Handle flag it also returns
        /// an icon handle, which the caller must release.
        /// </summary>
        [DllImport("Shell32.dll")]
        static extern IntPtr SHGetStockIconInfo(StockIconId siid, StockIconFlags uFlags, ref StockIconInfo psii);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct StockIconInfo
        {
            /// <summary>
            /// Must hold the struct's marshalled size before the call, which GetStockIconById sets.
            /// </summary>
            public UInt32 cbSize;
            public IntPtr hIcon;
            public Int32 iSysImageIndex;
            public Int32 iIcon;
            /// <summary>
            /// The path is marshalled as an inline array of 260 UTF-16 characters, matching
            /// CharSet.Unicode, not as a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPath;
        }
        private enum StockIconId : int
        {
            SIID_HELP = 23,     //Question Mark Icon
            SIID_WARNING = 78,     //Warning Sign Icon
            SIID_INFO = 79,     //Information Icon =Asterisk
            SIID_ERROR = 80      //Error Icon

        }
        [Flags]
        private enum StockIconFlags : int
        {
            /// <summary>
            /// Large is zero, so combining it adds no bits and leaves the default large size.
            /// </summary>
            Large = 0x00000000,
            Small = 0x00000001,
            ShellSize = 0x00000004,
            Handle = 0x00000100,
            SystemIndex = 0x00004000,
            LinkOverlay = 0x00008000,
            Selected = 0x00010000,
        }
        /// <summary>
        /// MessageBoxウィンドルに表示する指定したアイコンに画像を登録する
        /// </summary>
        private void SetupButtonImage()
        {
            //アイコン作成
            StockIconId iconid = StockIconId.SIID_INFO;

            switch (FImage)
            {
                // MessageBoxImage.Error and Stop share Hand's value, and Warning shares
                // Exclamation's, so they fall into these cases too. Asterisk, Information, None
                // and any other value keep the information icon.
                case MessageBoxImage.Hand: iconid = StockIconId.SIID_ERROR; break;
                case MessageBoxImage.Question: iconid = StockIconId.SIID_HELP; break;
                case MessageBoxImage.Exclamation: iconid = StockIconId.SIID_WARNING; break;
            }
            // Source becomes null when no icon handle came back, leaving the image empty.
            this.PART_Image.Source = GetStockIconById(iconid, StockIconFlags.Large);
        }

        /// <summary>
        /// Imageに設定するアイコン処理
        /// </summary>
        private BitmapSource GetStockIconById(StockIconId id, StockIconFlags flag)
        {    
            BitmapSource image = null;

            // Handle is always added so that hIcon gets filled. The flag passed in only adds size
            // or style bits.
            var flags = StockIconFlags.Handle | flag;

            StockIconInfo info = new StockIconInfo();
            // The shell call checks this size field, so it is set to the marshalled size of the
            // struct before the call.
            info.cbSize = (UInt32)Marshal.SizeOf(typeof(StockIconInfo));
            SHGetStockIconInfo(id, flags, ref info);

            if (info.hIcon != IntPtr.Zero)
            {
                // The icon is copied into a managed BitmapSource, after which the native handle is
                // destroyed so it is not kept open. If no handle came back, the method returns
                // null.
                image = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, null);
                DestroyIcon(info.hIcon);
            }
            return image;
        }
        #endregion

    }
}
