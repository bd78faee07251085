/*
 * Builds an editable view model for one Term: the constructor copies each model field into a
 * ReactiveProperty and unpacks two pipe-separated option strings into separate settings. 大きさ holds
 * entries such as "Option:単独", "Size:中" and "Width:120", and Style holds the border and toggle
 * entries. Each ReactiveProperty is registered in one CompositeDisposable, so Dispose releases
 * them together. The two alignment selections are plain properties with lazily cached backing
 * fields; their setters raise PropertyChanged through SetField and write the chosen Type straight
 * back into Model.TermExData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Category
{
    /// <summary>
    /// Exposes the Term both as ReactiveProperty values for binding and as two
    /// INotifyPropertyChanged alignment properties; callers should dispose it when the editor
    /// closes.
    /// </summary>
    internal class TermEditViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// ModelChild
        /// </summary>
        public Term Model { get; }
        // ViewModelプロパティ定義
        public ReactiveProperty<int> ID { get; set;  }
        /// <summary>
        /// 変更時刻
        /// </summary>
        public ReactiveProperty<DateTime> UpdatedAt { get; set; }
        /// <summary>
        /// 変更者
        /// </summary>
        public ReactiveProperty<string> UpdatedBy { get; set; }
        /// <summary>
        /// 作成時刻
        /// </summary>
        public ReactiveProperty<DateTime> CreatedAt { get; set; }
        /// <summary>
        /// 作成者
        /// </summary>
        public ReactiveProperty<string> CreatedBy { get; set; }
        /// <summary>
        /// 設置順序
        /// </summary>
        public ReactiveProperty<int?> 順番 { get; set; }
        /// <summary>
        /// 内部識別名称
        /// </summary>
        public ReactiveProperty<string> 出力用名称 { get; set; }
        /// <summary>
        /// 用語名称
        /// </summary>
        public ReactiveProperty<string> 用語 { get; set; }
        public ReactiveProperty<string> 解説 { get; set; }
        public ReactiveProperty<string> 選択名称 { get; set; }
        public ReactiveProperty<string> 任意名称 { get; set; }
        public ReactiveProperty<string> 表示 { get; set; }
        public ReactiveProperty<bool> Is任意名称のみ { get; set; }
        /// <summary>
        /// 区分
        /// </summary>
        public ReactiveProperty<int> Type { get; set; }
        public ReactiveProperty<int> SubType { get; set; }
        public ReactiveProperty<string> 選択肢 { get; set; }
        /// <summary>
        /// 内部呼称
        /// </summary>
        public ReactiveProperty<string> 内部名称 { get; set; }
        // Term主要プロパティ定義
        public ReactiveProperty<string> LabelCtrlName { get; set; }
        public ReactiveProperty<string> inputCtrlName { get; set; }
        public ReactiveProperty<string> CtrlType { get; set; }

        /// <summary>
        /// Termの大きさ（Option解析用文字列）
        /// </summary>
        public ReactiveProperty<string> 大きさ { get; set; }
        /// <summary>
        /// Termの書式（Option解析用文字列）
        /// </summary>
        public ReactiveProperty<string> 書式 { get; set; }
        public ReactiveProperty<string> Style { get; set; }
        /// <summary>
        /// IsReadOnlyチェックボックス連動
        /// </summary>
        public ReactiveProperty<bool> IsReadOnlyPropertyLock連動 { get; set; }
        /// <summary>
        /// Bindingで使われるエレメント名
        /// </summary>
        public ReactiveProperty<string> ElementName { get; set; }
        /// <summary>
        /// Bindingで使われるプロパティ名
        /// </summary>
        public ReactiveProperty<string> Path { get; set; }
        /// <summary>
        /// Bindingで使用されるモード
        /// </summary>
        public ReactiveProperty<string> Mode { get; set; }
        public ReactiveProperty<bool> NotifyOnValidationError { get; set; }
        public ReactiveProperty<bool> ValidatesOnExceptions { get; set; }
        /// <summary>
        /// Binding DataType
        /// </summary>
        public ReactiveProperty<string> DataType { get; set; }
        public ReactiveProperty<string> 計算式 { get; set; }
        /// <summary>
        /// 標準
        /// </summary>
        public ReactiveProperty<int> 標準 { get; set; }


        // オプション系プロパティ
        /// <summary>
        /// 単独ページの作成
        /// </summary>
        public ReactiveProperty<bool> Is単独 { get; set; }
        /// <summary>
        /// フォーム末尾に並べる
        /// </summary>
        public ReactiveProperty<bool> Is終端 { get; set; }
        /// <summary>
        /// 自由度の高いサイズ設定
        /// </summary>
        public ReactiveProperty<bool> Is可変 { get; set; }
        /// <summary>
        /// 自由度の低いサイズ設定
        /// </summary>
        public ReactiveProperty<string> サイズ { get; set; }

        /// <summary>
        /// Each of these string properties holds one entry parsed from 大きさ or Style, with its key
        /// prefix and trailing pipe removed, or "" when the key is absent.
        /// </summary>
        public ReactiveProperty<string> Width { get; set; }
        public ReactiveProperty<string> Height { get; set; }
        public ReactiveProperty<string> WidthLabel { get; set; }
        public ReactiveProperty<string> Margin { get; set; }
        public ReactiveProperty<string> MarginStack { get; set; }
        public ReactiveProperty<string> BackgroundBorder { get; set; }
        public ReactiveProperty<string> WidthBorder { get; set; }
        public ReactiveProperty<string> ChildrenControlCountBorder { get; set; }
        public ReactiveProperty<string> ContentBorder { get; set; }
        public ReactiveProperty<string> ChildrenControlCountToggle { get; set; }
        public ReactiveProperty<string> ContentToggle { get; set; }
        /// <summary>
        /// True unless 表示 is exactly the empty string; it is set once in the constructor and is not
        /// recomputed when 表示 changes.
        /// </summary>
        public ReactiveProperty<bool> IsEnableSettingPanel { get; set; }
        public TextAlignmentTerm SelectedTextAlignment
        {
            // Looks up the list entry whose Type equals Model.TermExData.TextAlignment and caches
            // it. If nothing matches, FirstOrDefault gives null, the cache stays empty and the
            // lookup runs again on the next read; once cached, later changes to TermExData are not
            // seen.
            get { return _selectedTextAlignment ?? (_selectedTextAlignment = ItemsSourceExtension.TextAlignmentTermList.Where(x => x.Type == Model?.TermExData?.TextAlignment).FirstOrDefault()); }
            set
            {
                // SetField raises PropertyChanged for "SelectedTextAlignment" only when the item
                // differs, but the next line copies Type into the model in either case.
                SetField(ref _selectedTextAlignment, value);
                this.Model.TermExData.TextAlignment = _selectedTextAlignment.Type;
            }
        }
        TextAlignmentTerm _selectedTextAlignment = null;
        public HorizontalAlignmentTerm SelectedHorizontalAlignment
        {
            // Same lazy lookup as SelectedTextAlignment, matching Type against
            // Model.TermExData.HorizontalAlignment and caching the first match.
            get { return _selectedHorizontalAlignment ?? (_selectedHorizontalAlignment = ItemsSourceExtension.HorizontalAlignmentTermList.Where(x => x.Type == Model?.TermExData?.HorizontalAlignment).FirstOrDefault()); }
            set
            {
                SetField(ref _selectedHorizontalAlignment, value);
                // Keeps the model's stored horizontal alignment in step with the selection, so the
                // edit reaches the Term without a separate save step in this class.
                this.Model.TermExData.HorizontalAlignment = _selectedHorizontalAlignment.Type;
            }
        }
        HorizontalAlignmentTerm _selectedHorizontalAlignment = null;
        /// <summary>
        /// The constructor replaces this instance with one whose state follows 表示, so this initial
        /// Collapsed value is only seen before construction finishes.
        /// </summary>
        public ReactiveProperty<Visibility> SettingPanelVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public List<string> 用語表示List { get; set; } = new List<string>();

        /// <summary>
        /// Owns every ReactiveProperty created in the constructor through AddTo; disposing it ends
        /// all their subscriptions together.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// model must not be null, because its members are read directly; every ReactiveProperty
        /// starts from the model's value at this moment.
        /// </summary>
        public TermEditViewModel(Term model)
        {
            // ViewModelプロパティ初期値登録
            this.Model = model;
            // These values are copied once; later edits to a ReactiveProperty are not written back
            // to model anywhere in this class.
            ID = new ReactiveProperty<int>(model.ID).AddTo(Disposable);
            順番 = new ReactiveProperty<int?>(model.順番).AddTo(Disposable);
            出力用名称 = new ReactiveProperty<string>(model.出力用名称).AddTo(Disposable);
            用語 = new ReactiveProperty<string>(model.用語).AddTo(Disposable);
            解説 = new ReactiveProperty<string>(model.解説).AddTo(Disposable);
            選択名称 = new ReactiveProperty<string>(model.選択名称).AddTo(Disposable);
            任意名称 = new ReactiveProperty<string>(model.任意名称).AddTo(Disposable);
            表示 = new ReactiveProperty<string>(model.表示).AddTo(Disposable);
            Is任意名称のみ = new ReactiveProperty<bool>(model.Is任意名称のみ).AddTo(Disposable);
            Type = new ReactiveProperty<int>(model.Type).AddTo(Disposable);
            SubType = new ReactiveProperty<int>(model.SubType).AddTo(Disposable);
            選択肢 = new ReactiveProperty<string>(model.選択肢).AddTo(Disposable);
            内部名称 = new ReactiveProperty<string>(model.内部名称).AddTo(Disposable);
            LabelCtrlName = new ReactiveProperty<string>(model.LabelCtrlName).AddTo(Disposable);
            inputCtrlName = new ReactiveProperty<string>(model.inputCtrlName).AddTo(Disposable);
            CtrlType = new ReactiveProperty<string>(model.CtrlType).AddTo(Disposable);
            大きさ = new ReactiveProperty<string>(model.大きさ).AddTo(Disposable);
            書式 = new ReactiveProperty<string>(model.書式).AddTo(Disposable);
            Style = new ReactiveProperty<string>(model.Style).AddTo(Disposable);
            IsReadOnlyPropertyLock連動 = new ReactiveProperty<bool>(model.IsReadOnlyPropertyLock連動).AddTo(Disposable);
            ElementName = new ReactiveProperty<string>(model.ElementName).AddTo(Disposable);
            Path = new ReactiveProperty<string>(model.Path).AddTo(Disposable);
            Mode = new ReactiveProperty<string>(model.Mode).AddTo(Disposable);
            NotifyOnValidationError = new ReactiveProperty<bool>(model.NotifyOnValidationError).AddTo(Disposable);
            ValidatesOnExceptions = new ReactiveProperty<bool>(model.ValidatesOnExceptions).AddTo(Disposable);
            DataType = new ReactiveProperty<string>(model.DataType).AddTo(Disposable);
            計算式 = new ReactiveProperty<string>(model.計算式).AddTo(Disposable);
            標準 = new ReactiveProperty<int>(model.標準).AddTo(Disposable);
            // An empty 表示 disables the setting panel and hides it. A null 表示 is not equal to "",
            // so it counts as set and leaves the panel enabled and visible.
            IsEnableSettingPanel = new ReactiveProperty<bool>(model.表示 == "" ? false : true).AddTo(Disposable);
            SettingPanelVisibility = new ReactiveProperty<Visibility>(model.表示 == "" ? Visibility.Collapsed : Visibility.Visible).AddTo(Disposable);

            // Null 大きさ becomes "", so the Contains and Regex calls below never see null and every
            // option simply reads as absent.
            var OptionString = model.大きさ == null ? "" : model.大きさ;
            // The flags come from substring tests, so the option text may appear anywhere in 大きさ;
            // for example, "Size:小|Option:終端" sets only Is終端.
            Is単独           = new ReactiveProperty<bool>(OptionString.Contains("Option:単独")).AddTo(Disposable);
            Is終端           = new ReactiveProperty<bool>(OptionString.Contains("Option:終端")).AddTo(Disposable);
            Is可変           = new ReactiveProperty<bool>(OptionString.Contains("Option:可変")).AddTo(Disposable);

            // The later checks override the earlier ones, so 大 beats 中 and 中 beats 小. For example,
            // "Size:小|Size:大" gives "大", and a string with no Size entry gives "-".
            var sizeString  = OptionString.Contains("Size:小") ? "小" : "-";
            sizeString      = OptionString.Contains("Size:中") ? "中" : sizeString;
            sizeString      = OptionString.Contains("Size:大") ? "大" : sizeString;
            サイズ           = new ReactiveProperty<string>(sizeString).AddTo(Disposable);

            // The lazy pattern stops at the first pipe or at the end of the string. For example,
            // "Option:単独|Width:120|Margin:4" matches "Width:120|", and the two Replace calls leave
            // "120". "WidthLabel:" does not contain "Width:", so the two keys never collide.
            var widthString = OptionString.Contains("Width:") ? Regex.Match(OptionString, @"Width:.*?(\||$)")     .Value.Replace("Width:", "")     .Replace("|", "") : "";
            // The validation accepts an empty value or anything int.TryParse accepts. "120"
            // passes, while "120px" or "1.5" sets the error text "Error". Height, WidthLabel,
            // WidthBorder and both ChildrenControlCount properties use the same rule.
            Width = new ReactiveProperty<string>(widthString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);
            
            var heightString = OptionString.Contains("Height:") ? Regex.Match(OptionString, @"Height:.*?(\||$)")     .Value.Replace("Height:", "")     .Replace("|", "") : "";
            Height = new ReactiveProperty<string>(heightString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);

            var widthLabelString = OptionString.Contains("WidthLabel:") ? Regex.Match(OptionString, @"WidthLabel:.*?(\||$)").Value.Replace("WidthLabel:", "").Replace("|", "") : "";
            WidthLabel = new ReactiveProperty<string>(widthLabelString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);

            // Margin is not validated, so a value such as "4,0,4,0" is kept as written.
            // "MarginStack:" does not contain "Margin:", so the two keys are read separately.
            var marginString = OptionString.Contains("Margin:") ? Regex.Match(OptionString, @"Margin:.*?(\||$)")   .Value.Replace("Margin:", "")   .Replace("|", "") : "";
            Margin = new ReactiveProperty<string>(marginString).AddTo(Disposable);

            var marginStackString = OptionString.Contains("MarginStack:") ? Regex.Match(OptionString, @"MarginStack:.*?(\||$)").Value.Replace("MarginStack:", "").Replace("|", "") : "";
            MarginStack = new ReactiveProperty<string>(marginStackString).AddTo(Disposable);

            // Border and toggle entries are read from Style, not from 大きさ, using the same
            // "Key:value|" format; a null Style becomes "".
            var borderSettingString = model.Style == null ? "" : model.Style;

            var backgroundBorderString = borderSettingString.Contains("BackgroundBorder:") ? Regex.Match(borderSettingString, @"BackgroundBorder:.*?(\||$)").Value.Replace("BackgroundBorder:", "").Replace("|", "") : "";
            // When Style has no BackgroundBorder entry, or the entry is empty, the value defaults
            // to the literal "#FF000000".
            backgroundBorderString = backgroundBorderString == "" ? "#FF000000" : backgroundBorderString;
            BackgroundBorder = new ReactiveProperty<string>(backgroundBorderString).AddTo(Disposable);

            var widthBorderString = borderSettingString.Contains("WidthBorder:") ? Regex.Match(borderSettingString, @"WidthBorder:.*?(\||$)").Value.Replace("WidthBorder:", "").Replace("|", "") : "";
            WidthBorder = new ReactiveProperty<string>(widthBorderString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);

            // The long key is parsed like the others. For example, "ChildrenControlCountBorder:3|"
            // yields "3", which passes the integer validation.
            var chileCountBorderString = borderSettingString.Contains("ChildrenControlCountBorder:") ? Regex.Match(borderSettingString, @"ChildrenControlCountBorder:.*?(\||$)").Value.Replace("ChildrenControlCountBorder:", "").Replace("|", "") : "";
            ChildrenControlCountBorder = new ReactiveProperty<string>(chileCountBorderString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);

            var contentBorderString = borderSettingString.Contains("ContentBorder:") ? Regex.Match(borderSettingString, @"ContentBorder:.*?(\||$)").Value.Replace("ContentBorder:", "").Replace("|", "") : "";
            ContentBorder = new ReactiveProperty<string>(contentBorderString).AddTo(Disposable);

            // Like the Border count, this value must be empty or an integer, while ContentToggle
            // below is free text.
            var childControlCountToggleString = borderSettingString.Contains("ChildrenControlCountToggle:") ? Regex.Match(borderSettingString, @"ChildrenControlCountToggle:.*?(\||$)").Value.Replace("ChildrenControlCountToggle:", "").Replace("|", "") : "";
            ChildrenControlCountToggle = new ReactiveProperty<string>(childControlCountToggleString).SetValidateNotifyError(x => (x != "" && !int.TryParse(x, out int i)) ? "Error" : null).AddTo(Disposable);

            var contentToggleString = borderSettingString.Contains("ContentToggle:") ? Regex.Match(borderSettingString, @"ContentToggle:.*?(\||$)").Value.Replace("ContentToggle:", "").Replace("|", "") : "";
            ContentToggle = new ReactiveProperty<string>(contentToggleString).AddTo(Disposable);

            // Reading the getters fills both cached alignment fields from the model now, so the
            // view's first binding sees the stored selection.
            _ = SelectedTextAlignment;
            _ = SelectedHorizontalAlignment;
        }

        #region 下記のカスタムメソッドは外部から呼ばれることあり。
        /// <summary>
        /// Disposes every ReactiveProperty registered through AddTo. The alignment fields and the
        /// PropertyChanged handlers are not touched.
        /// </summary>
        public void Dispose()
        {
            Disposable.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only for the plain CLR properties; the ReactiveProperty members
        /// send their own change notifications.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call SetField(ref
        /// field, value) without passing a string.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default equality comparer decides whether anything changed. An equal value
            // leaves the field alone, raises no event and returns false; null compared with null
            // also counts as equal.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
