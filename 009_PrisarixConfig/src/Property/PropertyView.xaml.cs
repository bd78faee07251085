/*
 * Code-behind for a property editor window that links itself to a view model by filling in the
 * view model's callback delegates (reload, topmost, focus clearing and binding refresh) and the
 * model's close callback, then clears them all in Dispose. The window starts collapsed and becomes
 * visible only after Loaded has centred it on its screen. A close request hides the window unless
 * CloseWindow has set the close flag first. A real close raises Closed, which disposes the window
 * and its view model. Each property toggle button asks for confirmation when the matching property
 * already exists on the current term's UIEx, then passes a string key to the view model to create
 * or remove it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Prisarix.Config.Utils;
using Prisarix.Utilities;
using C1.WPF.PropertyGrid;

using Prisarix.Utility;

namespace Prisarix.Config.Property
{
    /// <summary>
    /// PropertyView.xaml の相互作用ロジック
    /// </summary>
    public partial class PropertyView : Window, IDisposable
    {
        /// <summary>
        /// The view model used by every handler and released in Dispose(bool). It stays the
        /// constructor's instance even after ReloadDataContext swaps the DataContext.
        /// </summary>
        private readonly PropertyViewModel vm;
        /// <summary>
        /// Gate read by Window_Closing. Only CloseWindow sets it to true, so any other close
        /// request just hides the window and leaves it ready to be shown again.
        /// </summary>
        private bool isClose = false;

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="viewModel">プロパティウインドウのVM</param>
        public PropertyView(PropertyViewModel viewModel)
        {
            // Must run before the named elements, such as UserControlDockGroup, are used below,
            // because they are created from the XAML here.
            InitializeComponent();

            // The ??= assignments below install a callback only when the view model has none, so
            // an existing delegate is kept. Dispose(bool) sets them back to null so that a later
            // window can install its own.
            this.vm = viewModel;

            // windowを特定するためのタグ
            this.Tag = this.vm.Model.DialogService.WindowGuid;
            // データコンテキストを設定
            this.DataContext = this.vm;

            // 再設定処理の実装
            this.vm.ReloadAction ??= () =>
            {
                this.Reload();
            };
            // TopMost処理の実装
            this.vm.SetPropertyWindowTopAction ??= () =>
            {
                this.SetPropertyWindowTop();
            };
            // フォーカスをウインドウから外す
            this.vm.ClearFocusAction ??= () =>
            {
                this.ClearFocus();
            };
            // modelでbindingさせているものを更新する
            this.vm.UpdateBindingAction ??= () =>
            {
                this.UpdateBinding();
            };

            // 初期化
            this.vm.Model.CloseViewAction = null;
            // CloseViewAction is nulled just before this line, so this ??= always installs this
            // window's Close, unlike the view-model callbacks above. The call still goes through
            // Window_Closing, so while isClose is false it only hides the window.
            this.vm.Model.CloseViewAction ??= this.Close;

            // ウインドウを一瞬表示させない
            this.Visibility = Visibility.Collapsed;

            // 最初はコントロール
            this.UserControlDockGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ウインドウのセンタリング処理
            var screen = WindowsUtils.GetScreenOfWindow(this);
            // Centring and size adjustment happen while the window is still collapsed from the
            // constructor, so it never appears at its default position before moving.
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            // ウインドウを表示
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///  VMインスタンスをDispose、アプリケーションDataContextにnull
        /// </summary>
        public void DisposeVM_DataContextnull()
        {
            // Unlike Dispose(bool), this leaves the view-model callbacks and the model's
            // CloseViewAction in place and does not set disposedValue.
            this.vm.Dispose();
            this.DataContext = null;
        }

        /// <summary>
        /// DataContextを変更
        /// </summary>
        /// <param name="viewModel">再設定するVM</param>
        public void ReloadDataContext(PropertyViewModel viewModel)
        {
            // Only the DataContext changes. Bindings then use the new view model, while the button
            // handlers, the callbacks and Dispose keep working with the vm field set in the
            // constructor.
            this.DataContext = viewModel;
        }

        /// <summary>
        /// 再度イベント処理を実行
        /// </summary>
        private void Reload()
        {
            // プロパティボタンの有効無効処理
            this.PropertiesEnable_DELETE();
        }

        /// <summary>
        /// TopMost設定時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void IsTopMost_Checked(object sender, RoutedEventArgs e)
        {
            // SetPropertyWindowTop reads the checkbox itself, so the result follows whatever state
            // the box is in when this runs.
            this.SetPropertyWindowTop();
        }

        /// <summary>
        /// Sets Topmost and then clears it if IsTopMost is unchecked, so the window's Topmost
        /// always ends up equal to the box: checked gives true, unchecked gives false. IsChecked
        /// must not be null here, or .Value throws.
        /// </summary>
        private void SetPropertyWindowTop()
        {
            this.Topmost = true;
            if (this.IsTopMost.IsChecked!.Value == false)
            {
                this.Topmost = false;
            }
        }

        /// <summary>
        /// ウインドウからフォーカスを外す
        /// </summary>
        private void ClearFocus()
        {
            // Moving focus to the first element in the window and then clearing keyboard focus
            // makes whatever editor held focus lose it.
            this.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
            System.Windows.Input.Keyboard.ClearFocus();
        }

        /// <summary>
        /// 依存関係プロパティを更新
        /// </summary>
        private void UpdateBinding()
        {
            // UpdateTarget reads the current source value into the grid's SelectedObject, so the
            // grid shows the model's object even if no change notification was raised. The !
            // assumes a binding exists on that property, and without one this line throws.
            this.propertyGridTextBlock.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty)!.UpdateTarget();
        }

        /// <summary>
        /// ToggleButton Checked
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        #region プロパティボタン

        /// <summary>
        /// コントロールのプロパティボタン
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ToggleButtonControlProperty_Click(object sender, RoutedEventArgs e)
        {
            // By the time Click runs, the ToggleButton has already flipped its IsChecked. With no
            // current term, nothing else happens and the flipped state is left as it is.
            if (this.vm.Model.TermMain.CurrentDisplayTerm == null)
            {
                return;
            }

            // Because of the short-circuit &&, the dialog appears only when UIEx is not null. A
            // null UIEx goes straight to the toggle without asking.
            bool isCancel = false;

            // 初めてトグルしたときは、UIExの中が空なので確認ダイアログを表示しない
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("全てのプロパティが削除されます。削除しますか？", "すべて削除する", "キャンセル", this)
                                                                       != MessageBoxResult.OK)
            {
                // On cancel, this handler forces the button back to checked without condition,
                // whereas the other handlers derive the state from whether their property exists.
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (!isCancel)
            {
                // 状態を切り替えて戻す
                this.vm.ToggleCreateRemoveProperty("Control");

                // プロパティボタンの有効無効処理
                this.PropertiesEnable_DELETE();
            }
            else
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = true;
            }
        }

        /// <summary>
        /// プロパティボタン有効/無効処理
        /// </summary>
        private void PropertiesEnable_DELETE() { }

        /// <summary>
        /// PreviewMouseDown tunnels, so ChangeBrushEditor sees the press before the grid's own
        /// handling of it.
        /// </summary>
        private void C1PropertyGrid_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // プロパティの選択が文字列だった場合、文字列用のカラーエディタを表示する
            PropertyGridUtils.ChangeBrushEditor(e);
        }

        /// <summary>
        /// Unlike the Control handler, this and the following handlers read CurrentDisplayTerm
        /// without a null check. A null UIEx undoes the click by unchecking the button, and the
        /// view model is not called.
        /// </summary>
        private void ToggleButtonTextBlockProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            // The dialog is shown only when TextBlockProperty already exists, meaning the click is
            // a removal. A click that would create the property goes through without asking.
            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("ラベルのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty != null;
                // Example: the property exists, so the button was checked and the click unchecked
                // it. The user cancels, the property is still there, so IsChecked becomes true
                // again and the button matches the model.
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("TextBlock");
        }

        /// <summary>
        /// Same confirm-then-toggle flow as the TextBlock handler, keyed on TextBoxProperty and
        /// sending "TextBox".
        /// </summary>
        private void ToggleButtonTextBoxProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.TextBoxProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("テキストボックスのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.TextBoxProperty != null;
                // Returning here skips the toggle, so a cancelled removal leaves the model
                // untouched.
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("TextBox");
        }

        /// <summary>
        /// Same flow for CheckBoxProperty with the key "CheckBox".
        /// </summary>
        private void ToggleButtonCheckBoxProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.CheckBoxProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("チェックボックスのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.CheckBoxProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("CheckBox");
        }

        /// <summary>
        /// Same flow for DatePickerProperty. The key passed on is "Date", not the property's name.
        /// </summary>
        private void ToggleButtonDatePickerProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.DatePickerProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("日付のプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.DatePickerProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("Date");
        }

        /// <summary>
        /// Same flow for ComboBoxProperty with the key "ComboBox".
        /// </summary>
        private void ToggleButtonComboBoxProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.ComboBoxProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("分類のプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.ComboBoxProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("ComboBox");
        }

        private void ToggleButtonButtonProperty_Click(object sender, RoutedEventArgs e)
        {
            // The term is read once and reused. If CurrentDisplayTerm is null, the UIEx access on
            // the next line throws.
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            // The dialog appears only for an existing ButtonProperty. Cancelling sets the button
            // from the same check.
            if (term.UIEx.ButtonProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("ボタンのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.ButtonProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("Button");
        }

        /// <summary>
        /// Same flow for BorderProperty with the key "Border".
        /// </summary>
        private void ToggleButtonBorderProperty_Click(object sender, RoutedEventArgs e)
        {
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (term.UIEx.BorderProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("ボーダーのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.BorderProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("Border");
        }

        private void ToggleButtonBorderPropertyOfTitle_Click(object sender, RoutedEventArgs e)
        {
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            // The ?. treats a missing BorderWithTitleProperty the same as a missing title border,
            // so no dialog appears and the click goes on to the toggle.
            if (term.UIEx.BorderWithTitleProperty?.BorderPropertyOfTitle != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("タイトル付ボーダーのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.BorderWithTitleProperty?.BorderPropertyOfTitle != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("BorderPropertyOfTitle");

            // After a title-border part is toggled, the common border tab is selected. Only the
            // three BorderWithTitle handlers do this.
            this.BoderCommonTabItem.IsSelected = true;
        }

        /// <summary>
        /// Same flow as TextBlock for ListTextBlockProperty with the key "ListTextBlock".
        /// </summary>
        private void ToggleButtonListTextBlockProperty_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.ListTextBlockProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("リスト上のテキストブロックのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = this.vm.Model.TermMain.CurrentDisplayTerm.UIEx.ListTextBlockProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("ListTextBlock");
        }

        /// <summary>
        /// The title text lives inside BorderWithTitleProperty, so both checks go through the ?.
        /// and treat a missing container as absent.
        /// </summary>
        private void ToggleButtonTextPropertyOfTitle_Click(object sender, RoutedEventArgs e)
        {
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (term.UIEx.BorderWithTitleProperty?.TextPropertyOfTitle != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("ボーダーのタイトルのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.BorderWithTitleProperty?.TextPropertyOfTitle != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("TextPropertyOfTitle");

            // Selects the common border tab after the title text is toggled, as the other
            // BorderWithTitle handlers do.
            this.BoderCommonTabItem.IsSelected = true;
        }

        /// <summary>
        /// Same flow for the content border inside BorderWithTitleProperty, with the key
        /// "BorderPropertyOfContent".
        /// </summary>
        private void ToggleButtonBorderPropertyOfContent_Click(object sender, RoutedEventArgs e)
        {
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (term.UIEx.BorderWithTitleProperty?.BorderPropertyOfContent != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("ボーダーのコンテントのプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.BorderWithTitleProperty?.BorderPropertyOfContent != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("BorderPropertyOfContent");

            // Selects the common border tab after the content border is toggled.
            this.BoderCommonTabItem.IsSelected = true;
        }

        /// <summary>
        /// Same flow for TimeEditorProperty. The key passed on is "Time".
        /// </summary>
        private void ToggleButtonTimeEditorProperty_Click(object sender, RoutedEventArgs e)
        {
            var term = this.vm.Model.TermMain.CurrentDisplayTerm;
            if (term.UIEx == null)
            {
                ((ToggleButton)sender).IsChecked = false;
                return;
            }

            bool isCancel = false;
            if (term.UIEx.TimeEditorProperty != null && MessageEx.ShowQuestionOKCancelCustomCaptionDialog("時間のプロパティを削除しますか？", "削除する", "キャンセル", this) != MessageBoxResult.OK)
            {
                isCancel = true;
            }

            // 条件  確認ダイアログでキャンセルにした時  or  ToggleButtonがUnCheckの時
            if (isCancel)
            {
                // ダイアログでユーザーがキャンセルした時はToggleButtonを元に戻す
                ((ToggleButton)sender).IsChecked = term.UIEx.TimeEditorProperty != null;
                return;
            }

            // 状態を切り替えて戻す
            this.vm.ToggleCreateRemoveProperty("Time");
        }

        #endregion

        /// <summary>
        /// 保存ボタンのクリック
        /// </summary>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from PreSave is shown in an error dialog owned by this window with
                // its message. The window stays open and the exception goes no further.
                this.vm.Model.TermMain.PreSave();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message, this);
            }
        }

        /// <summary>
        /// X[WindowClosedイベント]
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Closed is raised only when Closing was not cancelled, which here means after
                // CloseWindow. Errors from disposing are reported in a dialog instead of
                // propagating.
                this.Dispose();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
            }
        }

        /// <summary>
        /// 閉じるボタンのイベント
        /// ウインドウを閉じようとしたらIsClose=falseなら、Close()しない
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.isClose)
            {
                // Cancelling and hiding keeps the window and its view model alive, so the same
                // instance can be shown again without being rebuilt.
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// 自身でウインドウを強制的に閉じる
        /// </summary>
        public void CloseWindow()
        {
            // The flag has to be set before Close, because Window_Closing reads it during the
            // Close call to decide whether to let the close through.
            this.isClose = true;
            this.Close();
        }

        #region IDisposable Support

        /// <summary>
        /// Makes the cleanup in Dispose(bool) run at most once, however many times Dispose is
        /// called.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // The callbacks are nulled before the view model is disposed, so the view model
                // keeps no delegate into this window and a new window's ??= assignments will
                // install fresh ones.
                if (disposing)
                {
                    // マネージドリソースの処理
                    // イベント購読解除
                    this.vm.ReloadAction = null;
                    this.vm.SetPropertyWindowTopAction = null;
                    this.vm.ClearFocusAction = null;
                    this.vm.UpdateBindingAction = null;
                    this.vm.Model.CloseViewAction = null;

                    this.vm.Dispose();

                    // ウインドウのDataContextを空に
                    this.DataContext = null;
                }

                // Set even when disposing is false. In that case no cleanup is done.
                this.disposedValue = true;
            }
        }


        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            this.Dispose(true);

            // Tells the garbage collector not to run a finalizer for this object, since the
            // cleanup has already happened.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
