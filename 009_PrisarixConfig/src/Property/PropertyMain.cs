/*
 * PropertyMain links a DisplayTermMain to a property window and edits the styling objects of the
 * term that is currently selected. The constructor gets a dialog service from the container. It
 * then installs forwarding delegates on TermMain, and each one invokes one of this object's public
 * Action properties, which the window side assigns. ToggleCreateRemoveProperty maps a string key
 * to a toggle method. Each toggle either creates a default-styled property object under
 * TermMain.CurrentDisplayTerm.UIEx, creating UIEx first when needed, or sets that object back to
 * null if it already exists. TryScript compiles a user script and reports the outcome in a dialog,
 * and Dispose clears the assigned actions.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using System;
using System.Reactive.Linq;
using Prisarix.Config.DisplayTermConfig;
using System.Windows;

namespace Prisarix.Config.Property
{
    /// <summary>
    /// DisplayTermのプロパティのメイン部分
    /// </summary>
    public class PropertyMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// 画面表示用タームのメイン
        /// </summary>
        public DisplayTermMain TermMain { get; set; }
        /// <summary>
        /// 画面表示用ターム
        /// </summary>
        public DisplayTerm CurrentDisplayTerm { get; set; }
        /// <summary>
        /// プロパティ再読み込み用アクション
        /// </summary>
        public Action ReloadAction { get; set; }
        /// <summary>
        /// プロパティの窓のトップ移動用アクション
        /// </summary>
        public Action SetPropertyWindowTopAction { get; set; }
        /// <summary>
        /// フォーカスクリア用アクション
        /// </summary>
        public Action ClearFocusAction { get; set; }
        /// <summary>
        /// Binding 更新用アクション
        /// </summary>
        public Action UpdateBindingAction { get; set; }
        /// <summary>
        /// ダイアログ表示用
        /// </summary>
        public IDialogService DialogService { get; set; }
        /// <summary>
        /// プロパティ窓(PropertyView)を閉じる用アクション
        /// </summary>
        public Action CloseViewAction { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="displayTermMain">画面表示用タームのメイン</param>
        public PropertyMain(DisplayTermMain displayTermMain)
        {
            // The service is looked up once, at construction, from ContainerLocator.Container, so
            // the container must already be built before any PropertyMain is created.
            DialogService = DryIoc.Resolver.Resolve<IDialogService>(ContainerLocator.Container);
            TermMain = displayTermMain;

            // With ??= an existing delegate is kept. If an earlier PropertyMain already installed
            // these four, calls from TermMain keep going to that earlier instance and its actions,
            // not to this one.
            TermMain.ReloadPropertyAction ??= () => { ReloadProperty(); };
            TermMain.SetPropertyWindowTopAction ??= () => { SetPropertyWindowTop(); };
            TermMain.ClearFocusAction ??= (() => { ClearFocus(); });
            TermMain.UpdateBindingAction ??= (() => { UpdateBinding(); });
            // This is a snapshot taken at construction. The toggle methods below read
            // TermMain.CurrentDisplayTerm each time instead, so they follow TermMain if it
            // switches terms while this property keeps the original.
            CurrentDisplayTerm = TermMain.CurrentDisplayTerm;

            // Clearing first makes the following ??= always assign, so ClosePropertyView always
            // points at the newest instance, unlike the four delegates above.
            TermMain.ClosePropertyView = null;
            TermMain.ClosePropertyView ??= () => { CloseView(); };
        }

        /// <summary>
        /// プロパティ画面の再読み込み
        /// </summary>
        private void ReloadProperty()
        {
            // The null-conditional call does nothing when no action has been assigned yet or after
            // Dispose has cleared it. The same holds for the other forwarding methods.
            ReloadAction?.Invoke();
        }

        /// <summary>
        /// プロパティ画面右上に移動
        /// </summary>
        private void SetPropertyWindowTop()
        {
            // TermMain reaches this through the delegate set in the constructor; with no action
            // assigned the request is dropped.
            SetPropertyWindowTopAction?.Invoke();
        }

        /// <summary>
        /// フォーカスクリア
        /// </summary>
        private void ClearFocus()
        {
            // Same forwarding pattern: TermMain's ClearFocusAction lands here, and the window-side
            // action does the actual work.
            ClearFocusAction?.Invoke();
        }

        /// <summary>
        /// Binding先を更新し、表示に反映
        /// </summary>
        private void UpdateBinding()
        {
            // Forwards TermMain's binding-update request to the window-side action, if one is set.
            UpdateBindingAction?.Invoke();
        }

        /// <summary>
        /// プロパティ画面を閉じる
        /// </summary>
        private void CloseView()
        {
            // Reached through TermMain.ClosePropertyView, which the constructor always points at
            // this instance.
            CloseViewAction?.Invoke();
        }

        /// <summary>
        /// 適用前のコンパイルできるかTryして事前に確認するユーザースクリプト
        /// </summary>
        /// <param name="tryScript"></param>
        public void TryScript(string tryScript)
        {
            // Null or empty input returns silently, with no dialog of either kind.
            if (string.IsNullOrEmpty(tryScript))
                return;
            try
            {
                // Compiles with the DisplayTerm timing category. Failure is signalled by an
                // exception, so reaching the success dialog below means the call returned
                // normally.
                UserScriptsMain.Instance.TryScript(tryScript, ScriptTimingTypes.DisplayTerm);
            }
            catch (Exception ex)
            {
                // The exception's message becomes the dialog detail, and the early return keeps
                // the success dialog from also appearing.
                DialogService.ShowWarningDialogOnWindow("スクリプトはコンパイルできませんでした。", ex.Message);
                return;
            }
            DialogService.ShowInformationDialogOnWindow("コンパイルできました。");
        }

        /// <summary>
        /// 各表示タームのプロパティを生成するもの
        /// </summary>
        /// <param name="tgt"></param>
        public void ToggleCreateRemoveProperty(string tgt)
        {
            // Keys are matched exactly and case-sensitively; an unknown key falls through and
            // changes nothing. Note that "Date" toggles DatePickerProperty and "Time" toggles
            // TimeEditorProperty.
            switch (tgt)
            {
                case "Control":
                    CreateRemove_ControlProperty();
                    break;
                case "TextBlock":
                    CreateRemove_TextBlockProperty();
                    break;
                case "ListTextBlock":
                    CreateRemove_ListTextBlockProperty();
                    break;
                case "TextBox":
                    CreateRemove_TextBoxProperty();
                    break;
                case "CheckBox":
                    CreateRemove_CheckBoxProperty();
                    break;
                case "Date":
                    CreateRemove_DatePickerProperty();
                    break;
                case "ComboBox":
                    CreateRemove_ComboBoxProperty();
                    break;
                case "Button":
                    CreateRemove_ButtonProperty();
                    break;
                case "Time":
                    CreateRemove_TimeProperty();
                    break;
                case "Border":
                    CreateRemove_BorderProperty();
                    break;
                case "BorderPropertyOfTitle":
                    CreateRemove_BorderPropertyOfTitle();
                    break;
                case "TextPropertyOfTitle":
                    CreateRemove_TextPropertyOfTitle();
                    break;
                case "BorderPropertyOfContent":
                    CreateRemove_BorderPropertyOfContent();
                    break;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_ControlProperty()
        {
            // Unlike the other toggles, "Control" works on UIEx itself. The first call creates an
            // empty UIDisplayTerm, and the next call nulls eight child properties and then UIEx.
            if (TermMain.CurrentDisplayTerm.UIEx == null)
            {
                TermMain.CurrentDisplayTerm.UIEx = new UIDisplayTerm();
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.TextBoxProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.CheckBoxProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.ButtonProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.DatePickerProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.TimeEditorProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.ListTextBlockProperty = null;
                TermMain.CurrentDisplayTerm.UIEx.BorderProperty = null;
                TermMain.CurrentDisplayTerm.UIEx = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_TextBlockProperty()
        {
            // With ?. a missing UIEx counts the same as a missing TextBlockProperty. The first
            // toggle therefore creates both, and the else branch runs only when UIEx and the
            // property already exist.
            if (TermMain.CurrentDisplayTerm.UIEx?.TextBlockProperty == null)
            {
                CreateControlPropertyIfNull();
                // Button terms get a centred button-text style. Every other control type gets a
                // bold, right-aligned label style with MinWidth 100 and a larger right padding.
                if (TermMain.CurrentDisplayTerm.XAMLControlType == XAMLControlTypes.Button)
                {
                    TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty = new TextBlockProperty(true)
                    {
                        ForegroundS = "#3E3A39",
                        Padding = new Thickness(2, 2, 2, 2),
                        VerticalAlignment = VerticalAlignment.Center,
                        Style = "NormalButtonTextBlock"
                    };
                }
                else
                {
                    TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty = new TextBlockProperty(true)
                    {
                        BackgroundS = null,
                        FontWeight = ExFontWeights.Bold,
                        ForegroundS = "#3E3A39",
                        MinWidth = 100,
                        Padding = new Thickness(5, 4, 10, 0),
                        Style = "NormalLabelTextBlock",
                        TextAlignment = TextAlignment.Right
                    };
                }
            }
            else
            {
                // Only this one property is dropped; UIEx and its other properties stay as they
                // are.
                TermMain.CurrentDisplayTerm.UIEx.TextBlockProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_TextBoxProperty()
        {
            // Same create-or-remove pattern as TextBlockProperty: absent (or UIEx absent) creates
            // it, present removes it.
            if (TermMain.CurrentDisplayTerm.UIEx?.TextBoxProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.TextBoxProperty = new TextBoxProperty(true)
                {
                    BorderBrushS = "#FFABADB3",
                    BorderThickness = new Thickness(1),
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(2, 1, 2, 1),
                    Style = "NormalTextBox",
                    TextWrapping = TextWrapping.NoWrap,
                    VerticalContentAlignment = VerticalAlignment.Center
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.TextBoxProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_CheckBoxProperty()
        {
            // Toggles the check box settings; a new object gets only a style name and vertical
            // centring.
            if (TermMain.CurrentDisplayTerm.UIEx?.CheckBoxProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.CheckBoxProperty = new CheckBoxProperty(true)
                {
                    Style = "NormalCheckBox",
                    VerticalAlignment = VerticalAlignment.Center
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.CheckBoxProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_DatePickerProperty()
        {
            // Toggles the date picker settings under UIEx, creating UIEx on demand.
            if (TermMain.CurrentDisplayTerm.UIEx?.DatePickerProperty == null)
            {
                CreateControlPropertyIfNull();
                // The custom formats omit leading zeros for month, day, hour, minute and second,
                // and AllowNull lets the picker hold no value.
                TermMain.CurrentDisplayTerm.UIEx.DatePickerProperty = new DatePickerProperty(true)
                {
                    AllowNull = true,
                    FontSize = 14,
                    EditMode = C1.WPF.DateTimeEditors.C1DateTimePickerEditMode.DateTime,
                    MinDatePickerWidth = 110,
                    FontWeight = ExFontWeights.DemiBold,
                    BorderBrushS = "#FFABADB3",
                    MouseOverBorderBrushS = "#FF3399FF",
                    CustomDateFormat = "yyyy/M/d",
                    CustomTimeFormat = "H:m:s",
                    Style = "NormalDatePicker"
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.DatePickerProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_ComboBoxProperty()
        {
            // Toggles the combo box settings, which the "ComboBox" key in the switch reaches.
            if (TermMain.CurrentDisplayTerm.UIEx?.ComboBoxProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.ComboBoxProperty = new ComboBoxProperty(true)
                {
                    FontSize = 14,
                    Style = "NormalComboBox"
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.ComboBoxProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_ButtonProperty()
        {
            // Toggles the button settings; a new object has a left margin of 10 and horizontal
            // padding of 5.
            if (TermMain.CurrentDisplayTerm.UIEx?.ButtonProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.ButtonProperty = new ButtonProperty(true)
                {
                    Style = "DetailFlatNormalButton",
                    Padding = new Thickness(5, 0, 5, 0),
                    Margin = new Thickness(10, 0, 0, 0)
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.ButtonProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_TimeProperty()
        {
            if (TermMain.CurrentDisplayTerm.UIEx?.TimeEditorProperty == null)
            {
                CreateControlPropertyIfNull();
                // Unlike the other toggles, the time editor object is created with no overridden
                // settings.
                TermMain.CurrentDisplayTerm.UIEx.TimeEditorProperty = new TimeEditorProperty(true);
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.TimeEditorProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_ListTextBlockProperty()
        {
            // ListTextBlockProperty is a separate slot on UIEx holding the same TextBlockProperty
            // type. It toggles independently of TextBlockProperty and uses a narrower MinWidth of
            // 50.
            if (TermMain.CurrentDisplayTerm.UIEx?.ListTextBlockProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.ListTextBlockProperty = new TextBlockProperty(true)
                {
                    ForegroundS = "#3E3A39",
                    MinWidth = 50,
                    Padding = new Thickness(2, 2, 2, 2),
                    Style = "NormalTextBlock"
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.ListTextBlockProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_BorderProperty()
        {
            // Toggles the plain border settings, which are separate from the titled border parts
            // handled below.
            if (TermMain.CurrentDisplayTerm.UIEx?.BorderProperty == null)
            {
                CreateControlPropertyIfNull();
                TermMain.CurrentDisplayTerm.UIEx.BorderProperty = new BorderProperty(true)
                {
                    BorderBrushS = "#FFFFCA28",
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(5, 5, 5, 5),
                    Margin = new Thickness(0, 1, 0, 1),
                    Padding = new Thickness(0, 1, 0, 1)
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.BorderProperty = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_BorderPropertyOfTitle()
        {
            // The three titled-border parts share one BorderWithTitleProperty container. A null
            // container, or a null UIEx, counts as the part being absent.
            if (TermMain.CurrentDisplayTerm.UIEx?.BorderWithTitleProperty?.BorderPropertyOfTitle == null)
            {
                CreateControlPropertyIfNull();
                // The container is created only when missing, so a title text or content border
                // that already exists is kept.
                if (TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty == null)
                {
                    TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty = new BorderWithTitleProperty(true);
                }
                // Top corners are rounded and the bottom is square; the content border below uses
                // the opposite corners, so the two stack as one rounded box.
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.BorderPropertyOfTitle = new BorderProperty(true)
                {
                    BackgroundS = "#FFFFCA28",
                    CornerRadius = new CornerRadius(5, 5, 0, 0),
                    Margin = new Thickness(0, 1, 0, 0),
                    Style = ""
                };
            }
            else
            {
                // The else branch is reached only when the container exists. Removing a part
                // leaves the container and its sibling parts in place.
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.BorderPropertyOfTitle = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_TextPropertyOfTitle()
        {
            // Same create-or-remove logic as the title border, applied to the title text slot of
            // the shared container.
            if (TermMain.CurrentDisplayTerm.UIEx?.BorderWithTitleProperty?.TextPropertyOfTitle == null)
            {
                CreateControlPropertyIfNull();
                // The container is made on demand here too, so the title text can be added before
                // or after the other two parts.
                if (TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty == null)
                {
                    TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty = new BorderWithTitleProperty(true);
                }
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.TextPropertyOfTitle = new TextBlockProperty(true)
                {
                    Style = "",
                    Width = 10000,
                    FontWeight = ExFontWeights.Bold,
                    Padding = new Thickness(5),
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.TextPropertyOfTitle = null;
            }
        }
        /// <summary>
        /// 各表示タームの独自プロパティを作る
        /// </summary>
        private void CreateRemove_BorderPropertyOfContent()
        {
            // Third part of the shared container, toggled independently of the title border and
            // title text.
            if (TermMain.CurrentDisplayTerm.UIEx?.BorderWithTitleProperty?.BorderPropertyOfContent == null)
            {
                CreateControlPropertyIfNull();
                if (TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty == null)
                {
                    TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty = new BorderWithTitleProperty(true);
                }
                // The top thickness is 0 so the content border joins the title border above it,
                // and only the bottom corners are rounded.
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.BorderPropertyOfContent = new BorderProperty(true)
                {
                    BorderBrushS = "#FFFFCA28",
                    BorderThickness = new Thickness(1, 0, 1, 1),
                    CornerRadius = new CornerRadius(0, 0, 5, 5),
                    Margin = new Thickness(0, 0, 0, 1),
                    Padding = new Thickness(0, 1, 0, 1),
                    Style = ""
                };
            }
            else
            {
                TermMain.CurrentDisplayTerm.UIEx.BorderWithTitleProperty.BorderPropertyOfContent = null;
            }
        }
        /// <summary>
        /// UIEx プロパティがnullなら作る
        /// </summary>
        private void CreateControlPropertyIfNull()
        {
            // An existing UIEx is reused, so creating one property never discards the others
            // already set on it.
            if (TermMain.CurrentDisplayTerm.UIEx == null)
            {
                TermMain.CurrentDisplayTerm.UIEx = new UIDisplayTerm();
            }
        }
        /// <summary>
        /// プロパティ画面を閉じる際に実行するもの
        /// </summary>
        public void Closing()
        {
        }
        // 重複する呼び出しを検出するには
        bool disposedValue;
        /// <summary>
        /// The disposedValue flag makes repeated calls no-ops. The actions are cleared only when
        /// disposing is true. The delegates installed on TermMain stay in place and still call into
        /// this instance, where they now find null actions and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // After these assignments, reload, move-to-top, focus, binding and close
                    // requests coming from TermMain are dropped.
                    ReloadAction = null;
                    SetPropertyWindowTopAction = null;
                    ClearFocusAction = null;
                    UpdateBindingAction = null;
                    CloseViewAction = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object, since cleanup
            // has already been done.
            GC.SuppressFinalize(this);
        }
    }
}
