/*
 * Builds the XAML for a detail form from a display set and loads it into a live UserControl bound
 * to a view model. DetailGenerate either takes the display set's own XAML as it stands or has
 * ProcessGenerateXAML build it. To build it, DetailGenerateUtils first writes an unclosed
 * UserControl/WrapPanel header. It then adds one fragment per enabled display term in Order
 * sequence and finally closes both tags. Field fragments pair a label TextBlock with an input
 * control bound to Info.{Path}. Border, titled-border and expander terms emit open tags that a
 * later matching End term must close, so the terms' order decides whether the markup is well
 * formed. AddPreWrapPostControls adds optional NewLine elements around each fragment and, for
 * ordinary controls, a wrapping panel.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Interface;
using Prisarix.Utilities;
using Prisarix.Utils;

namespace Prisarix.SubWindow
{
    /// <summary>
    /// Holds both the generated markup and the control loaded from it; the markup stays readable in
    /// DetailControlXAML after loading.
    /// </summary>
    public class DetailGenerate
    {
        /// <summary>
        /// Null until the view-model constructor loads the markup successfully; it can stay null
        /// after a load error, because that error is only reported.
        /// </summary>
        public UserControl DetailViewControl { get; set; }

        public DisplaySet DisplaySet { get; }
        /// <summary>
        /// Empty until GenerateXAML runs; the display-set-only constructor never fills it.
        /// </summary>
        public string DetailControlXAML { get; set; } = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetailGenerate(DisplaySet displaySet)
        {
            // Only stores the display set: no markup is generated and no control is created.
            this.DisplaySet = displaySet;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetailGenerate(DetailViewModel viewModel, DisplaySet displaySet)
        {
            try
            {
                this.DisplaySet = displaySet;
                // Generation must finish before the reader is created, because the reader wraps
                // the string as it stands at that moment.
                GenerateXAML();

                XmlReader xmlReader = XmlReader.Create(new StringReader(DetailControlXAML));
                // Elements such as local:NewLine and the c1 controls resolve through the
                // namespaces declared in AddUserControlXAML, so those assemblies must be loadable
                // here. The bh: namespace is found only in a loaded assembly, so its assembly is
                // loaded first: reading its Assembly loads it (a bare typeof is dropped by the
                // compiler).
                _ = typeof(Microsoft.Xaml.Behaviors.Interaction).Assembly;
                // Parse or resolution errors here, such as a StaticResource key that cannot be
                // found or a malformed custom fragment, throw and land in the catch below.
                this.DetailViewControl = (UserControl)System.Windows.Markup.XamlReader.Load(xmlReader);
                // Every generated binding is relative to this view model, for example Info.{Path}
                // for values and ButtonClick or ComboBoxFocus for commands.
                this.DetailViewControl.DataContext = viewModel;
            }
            catch (Exception ex)
            {
                // The failure is shown to the user rather than rethrown, so construction always
                // returns and callers must cope with a null DetailViewControl.
                Utilities.MessageEx.ShowErrorDialog("詳細画面の作成時に、エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// 項目XAML生成
        /// </summary>
        private void GenerateXAML()
        {
            // 直接XAMLが指定されていたら、それを利用する。
            if (DisplaySet.UIEx?.DisplayProperty != null)
            {
                // The custom markup must be a complete UserControl document, since the constructor
                // casts the parsed root to UserControl; nothing from the generator is added to it.
                if (DisplaySet.UIEx.DisplayProperty.IsXAMLUse)
                {
                    DetailControlXAML = DisplaySet.UIEx.DisplayProperty.DetailXAML;
                    return;
                }
            }

            // Also reached when UIEx or its DisplayProperty is null, so a display set without
            // extra UI settings always gets generated markup.
            ProcessGenerateXAML();
        }

        private void ProcessGenerateXAML()
        {
            // Reset first so a failure partway leaves no stale markup from an earlier run.
            DetailControlXAML = "";

            StringBuilder builder = new StringBuilder();

            // Opens UserControl and WrapPanel without closing them; the append after the loop
            // closes both.
            builder.Append(DetailGenerateUtils.AddUserControlXAML(DisplaySet));

            // 詳細の項目を順番に生成する。
            foreach (var term in DisplaySet.DisplayTerms.Where(x => x.IsEnabledDetail).OrderBy(x => x.Order).ToList())
            {
                // Non-Term entries are layout or custom-markup items, chosen by XAMLControlType
                // instead of TermType.
                if (term.DisplayTermType == DisplayTermTypes.Term)
                {
                    switch (term.TermType)
                    {
                        // Category terms become a ComboBox bound to Info.{Path}Items and
                        // Info.{Path}Id rather than to Info.{Path}.
                        case TermTypes.Category:
                            builder.Append(DetailGenerateUtils.AddCategoryFieldXAML(term));
                            break;
                        case TermTypes.Date:
                            builder.Append(DetailGenerateUtils.AddDateTimeFieldXAML(term));
                            break;
                        case TermTypes.Time:
                            builder.Append(DetailGenerateUtils.AddTimeSpanFieldXAML(term));
                            break;
                        // Decimal, Text and Int all share the TextBox builder; their differences
                        // come from the format, converter and null handling worked out inside it.
                        case TermTypes.Decimal:
                            builder.Append(DetailGenerateUtils.AddTextFieldXAML(term));
                            break;
                        case TermTypes.Text:
                            builder.Append(DetailGenerateUtils.AddTextFieldXAML(term));
                            break;
                        case TermTypes.Int:
                            builder.Append(DetailGenerateUtils.AddTextFieldXAML(term));
                            break;
                        case TermTypes.Check:
                            builder.Append(DetailGenerateUtils.AddCheckBoxFieldXAML(term));
                            break;
                        // Term types not listed here add nothing to the form.
                        default:
                            break;
                    }
                }
                else
                {
                    switch (term.XAMLControlType)
                    {
                        case XAMLControlTypes.XAMLOnly:
                            builder.Append(DetailGenerateUtils.AddXAML(term));
                            break;
                        case XAMLControlTypes.Button:
                            builder.Append(DetailGenerateUtils.AddButtonXAML(term));
                            break;
                        // Border, BorderWithLabel and Expander open tags that stay open until
                        // their End counterpart appears later in Order; an unpaired start or end
                        // makes the whole document fail to parse.
                        case XAMLControlTypes.Border:
                            builder.Append(DetailGenerateUtils.AddBorderXAML(term));
                            break;
                        case XAMLControlTypes.BorderEnd:
                            builder.Append(DetailGenerateUtils.AddBorderEndXAML(term));
                            break;
                        case XAMLControlTypes.BorderWithLabel:
                            builder.Append(DetailGenerateUtils.AddBorderWithTitleXAML(term));
                            break;
                        case XAMLControlTypes.BorderWithLabelEnd:
                            builder.Append(DetailGenerateUtils.BorderWithTitleEnd(term));
                            break;
                        case XAMLControlTypes.Expander:
                            builder.Append(DetailGenerateUtils.AddExpanderXAML(term));
                            break;
                        case XAMLControlTypes.ExpanderEnd:
                            builder.Append(DetailGenerateUtils.ExpanderEnd(term));
                            break;
                        default:
                            break;
                    }
                }
            }

            // Closes the WrapPanel and UserControl opened by AddUserControlXAML; any Border or
            // Expander still open at this point leaves the markup unbalanced.
            builder.Append(@"</WrapPanel></UserControl>");

            DetailControlXAML = builder.ToString();
        }

    }

    /// <summary>
    /// Each method returns a markup fragment as a string; apart from AddUserControlXAML and
    /// TextBlockXAML, fragments pass through AddPreWrapPostControls for line breaks and wrapping.
    /// </summary>
    public static class DetailGenerateUtils
    {
        /// <summary>
        /// Returns only the opening of the document: the root attributes, namespace declarations
        /// and an open WrapPanel.
        /// </summary>
        public static string AddUserControlXAML(DisplaySet displaySet)
        {
            StringBuilder addProperty = new StringBuilder();
            if (displaySet.UIEx?.DisplayProperty != null)
            {
                DetailProperty property = displaySet.UIEx.DisplayProperty;

                // Optional attributes are written only when set: empty strings and NaN mean "not
                // configured", for example FontSize 12 becomes  FontSize="12" while NaN or 0
                // writes nothing.
                if (!String.IsNullOrEmpty(property.BackgroundS)) addProperty.Append($@" Background=""{property.BackgroundS}""");
                if (!String.IsNullOrEmpty(property.FontFamily)) addProperty.Append($@" FontFamily=""{property.FontFamily}""");
                if (!Double.IsNaN(property.FontSize) && property.FontSize > 0) addProperty.Append($@" FontSize=""{property.FontSize}""");
                // FontStretch, FontStyle, FontWeight, Padding and Margin are always written, so
                // their values' text forms must be valid XAML attribute values.
                addProperty.Append($@" FontStretch=""{property.FontStretch}""");
                addProperty.Append($@" FontStyle=""{property.FontStyle}""");
                addProperty.Append($@" FontWeight=""{property.FontWeight}""");
                if (!String.IsNullOrEmpty(property.ForegroundS)) addProperty.Append($@" Foreground=""{property.ForegroundS}""");
                addProperty.Append($@" Padding=""{property.Padding}""");
                if (!Double.IsNaN(property.Height)) addProperty.Append($@" Height=""{property.Height}""");
                addProperty.Append($@" Margin=""{property.Margin}""");
                if (!Double.IsNaN(property.MinWidth)) addProperty.Append($@" MinWidth=""{property.MinWidth}""");
                // The style name is wrapped as a StaticResource reference, so the key must resolve
                // when the markup is loaded.
                if (!String.IsNullOrEmpty(property.Style)) addProperty.Append($@" Style=""{{StaticResource {property.Style}}}""");
                // ExProperty is appended as raw attribute text, so it must already be written as
                // name="value" pairs.
                if (!String.IsNullOrEmpty(property.ExProperty)) addProperty.Append($@" {property.ExProperty}");
            }
            // Width is checked apart from the other settings but under the same non-null and
            // non-NaN rules.
            if (displaySet?.UIEx?.DisplayProperty != null && !Double.IsNaN(displaySet.UIEx.DisplayProperty.Width))
                addProperty.Append($@" Width=""{displaySet.UIEx?.DisplayProperty.Width}""");

            string additional = addProperty.ToString();

            // The c1, bh, local and converters prefixes declared here are the ones that later
            // fragments rely on.
            string template = @"<UserControl
    xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
    xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
    xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
    xmlns:bh=""http://schemas.microsoft.com/xaml/behaviors""
    xmlns:d=""http://schemas.microsoft.com/expression/blend/2008""
    xmlns:local=""clr-namespace:Prisarix.SubWindow;assembly=Prisarix""
    xmlns:local2=""clr-namespace:Prisarix.InfoGrid""
    xmlns:utils=""clr-namespace:Prisarix.Core.Utils;assembly=Prisarix.Core""
    xmlns:converters=""clr-namespace:Prisarix.Utilities.Converters;assembly=Prisarix.Utilities""
    xmlns:mc=""http://schemas.openxmlformats.org/markup-compatibility/2006""
" + additional + @">

    <WrapPanel>
";

            // The returned header ends inside the open WrapPanel, ready for the field fragments.
            return template;
        }

        /// <summary>
        /// Textのフィールド
        /// </summary>
        public static string AddTextFieldXAML(DisplayTerm term)
        {
            // The label comes first, so it sits before the TextBox inside any wrapping panel.
            string textBlock = TextBlockXAML(term);

            StringBuilder addProperty = new StringBuilder();
            // Explicit TextBox settings replace the default style; without them the style follows
            // the wrap type, and TermWrapTypes.None gets no style at all.
            if (term.UIEx?.TextBoxProperty != null)
            {
                TextBoxProperty prop = term.UIEx.TextBoxProperty;
                XAMLUtils.BuildTextBoxProperty(addProperty, term.Common, prop);
            }
            else if (term.Common.TermWrapType == TermWrapTypes.StackPanel)
            {
                addProperty.Append(@" Style=""{StaticResource NormalTextBox}""");
            }
            else if (term.Common.TermWrapType == TermWrapTypes.DockPanel)
            {
                addProperty.Append(@" Style=""{StaticResource DockTextBox}""");
            }

            // Width and Height are added after the style so that they override the style's own
            // size.
            SetSize(term, addProperty);

            string additional = addProperty.ToString();

            // System terms are bound one way only, so user edits never flow back to them.
            string mode = XAMLUtils.IsSystemTerm(term.TermName) ? ", Mode=OneWay" : "";

            string targetNullValue;
            // Text, Int and Decimal fields show an empty box for null by default (so a cleared
            // number field clears its value); other types get no TargetNullValue unless one is
            // configured.
            if (String.IsNullOrEmpty(term.TargetNullValue))
            {
                // テキスト項目の場合は既定値を加える。
                if (term.TermType == TermTypes.Text || term.TermType == TermTypes.Int || term.TermType == TermTypes.Decimal)
                {
                    targetNullValue = ", TargetNullValue=''";
                }
                else
                {
                    targetNullValue = "";
                }
            }
            else
            {
                // A configured value is inserted raw after "TargetNullValue=", so it must be valid
                // text inside a markup extension, for example a quoted literal.
                targetNullValue = ", TargetNullValue=" + term.TargetNullValue;
            }
            // FallbackValue follows the same rule: it is inserted raw, and only when it is not
            // empty.
            string fallback = String.IsNullOrEmpty(term.FallbackValue) ? "" : ", FallbackValue=" + term.FallbackValue;
            string stringFormat = MainUtils.GetStringFormat(term);

            string imeMode = XAMLUtils.AddIMEMode(term);

            string converter = XAMLUtils.GetConverter(term);

            string readOnly = term.Common.IsReadOnly ? @" IsReadOnly=""True""" : "";

            // For a non-system Decimal term with Path "Amount" and no configured null value, the
            // binding starts "Binding Path=Info.Amount, TargetNullValue=''", then adds the format
            // and converter fragments.
            string writeTag = $@"{textBlock}
            <TextBox Text=""{{Binding Path=Info.{term.Path}{mode}{targetNullValue}{fallback}{stringFormat}{converter}}}""{imeMode}
{additional}{readOnly}/>";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// 日時のフィールド
        /// </summary>
        public static string AddDateTimeFieldXAML(DisplayTerm term)
        {
            // Follows the same label, properties, size and read-only sequence as the text field,
            // but with the c1 date-time picker as the input.
            string textBlock = TextBlockXAML(term);

            StringBuilder addProperty = new StringBuilder();
            if (term.UIEx?.DatePickerProperty != null)
            {
                var prop = term.UIEx.DatePickerProperty;
                XAMLUtils.BuildDatePickerProperty(addProperty, term.Common, prop);
            }
            else
            {
                // Unlike the TextBox, the default style here does not depend on the wrap type.
                addProperty.Append(@" Style=""{StaticResource NormalDatePicker}""");
            }

            SetSize(term, addProperty);

            string additional = addProperty.ToString();

            string imeMode = XAMLUtils.AddIMEMode(term);

            string readOnly = term.Common.IsReadOnly ? @" IsReadOnly=""True""" : "";

            string writeTag = $@"{textBlock}
            <c1:C1DateTimePicker DateTime=""{{Binding Path=Info.{term.Path}, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}}""
{imeMode}{additional}{readOnly}/>";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// 時間のフィールド
        /// </summary>
        public static string AddTimeSpanFieldXAML(DisplayTerm term)
        {
            string textBlock = TextBlockXAML(term);

            // Size handling is shared with the other fields; only the default style and the final
            // control builder differ.
            StringBuilder addProperty = new StringBuilder();
            // TimeSpanのための専用のスタイルを用意したので、それを使う形にします。
            if (term.UIEx?.TextBoxProperty != null)
            {
                TextBoxProperty prop = term.UIEx.TextBoxProperty;
                XAMLUtils.BuildTextBoxProperty(addProperty, term.Common, prop);
            }
            else
            {
                addProperty.Append(@" Style=""{StaticResource TimeSpanTextBox}""");
            }

            SetSize(term, addProperty);

            string additional = addProperty.ToString();

            string writeTag;
            // The time-editor builder is used only when TimeEditorProperty exists and enables its
            // converter; otherwise the plain TimeSpan TextBox builder is used. Both receive the
            // same attribute string.
            if (term.UIEx?.TimeEditorProperty != null
                && term.UIEx.TimeEditorProperty.IsAvailableConverter)
            {
                writeTag = textBlock + XAMLUtils.GetTimeEditorTextBoxXAML(term, additional, false);
            }
            else
            {
                writeTag = textBlock + XAMLUtils.GetTimeSpanTextBox(term, additional);
            }

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// コンボボックス
        /// </summary>
        public static string AddCategoryFieldXAML(DisplayTerm term)
        {
            // XAMLを生成
            string textBlock = TextBlockXAML(term);

            // A ComboBox has no IsReadOnly used here, so a read-only term instead turns off hit
            // testing and tab focus below.
            StringBuilder addProperty = new StringBuilder();
            if (term.UIEx?.ComboBoxProperty != null)
            {
                ComboBoxProperty prop = term.UIEx.ComboBoxProperty;
                XAMLUtils.BuildComboBoxProperty(addProperty, term.Common, prop);
            }
            else
            {
                addProperty.Append(@" Style=""{StaticResource NormalComboBox}""");
            }

            SetSize(term, addProperty);

            string additional = addProperty.ToString();

            string readOnly = term.Common.IsReadOnly ? @" IsHitTestVisible=""False"" IsTabStop=""False""" : "";

            // 選択ボタン
            string isSelectorButton = term.Common.IsEnabledCategorySelector ? $@"       <Button
            Margin=""6,0,0,0""
            Width=""14""
            Foreground=""#323130""
            Height=""14""
            Command=""{{Binding CategorySelectorCommand}}""
            CommandParameter=""{term.Id}""
            Style=""{{StaticResource SelectorButtonStyle}}"" />" : "";

            // For Path "Kind" the list comes from Info.KindItems and the choice is stored in
            // Info.KindId, so each item needs Title and Id properties.
            string writeTag = $@"{textBlock}
                <ComboBox
                    {additional}
                    {readOnly}
                    DisplayMemberPath=""Title""
                    ItemsSource=""{{Binding Info.{term.Path}Items}}""
                    SelectedValue=""{{Binding Info.{term.Path}Id}}""
                    SelectedValuePath=""Id""
                    Tag=""{term.Id}"">
                    <bh:Interaction.Triggers>
                        <bh:EventTrigger EventName=""GotFocus"">
                            <bh:InvokeCommandAction Command=""{{Binding ComboBoxFocus}}"" PassEventArgsToCommand=""True"" />
                        </bh:EventTrigger>
                    </bh:Interaction.Triggers>
                </ComboBox>
 {isSelectorButton}";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// チェックボックス
        /// </summary>
        public static string AddCheckBoxFieldXAML(DisplayTerm term)
        {
            string textBlock = TextBlockXAML(term);

            // Stays empty unless BuildCheckBoxProperty writes into it through ref; its text
            // becomes the content shown beside the box.
            string checkBoxWrittenOnTheRight = "";

            StringBuilder addProperty = new StringBuilder();
            if (term.UIEx?.CheckBoxProperty != null)
            {
                CheckBoxProperty prop = term.UIEx.CheckBoxProperty;
                XAMLUtils.BuildCheckBoxProperty(addProperty, term.Common, ref checkBoxWrittenOnTheRight, prop);
            }
            else
            {
                addProperty.Append(@" Style=""{StaticResource NormalCheckBox}""");
            }

            SetSize(term, addProperty);

            string additional = addProperty.ToString();

            string readOnly = term.Common.IsReadOnly ? @" IsHitTestVisible=""False"" IsTabStop=""False""" : "";

            // The content is placed between the opening and closing CheckBox tags.
            string writeTag = $@"{textBlock}
            <CheckBox IsChecked=""{{Binding Path=Info.{term.Path}, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}}""
{additional}{readOnly}>{checkBoxWrittenOnTheRight}</CheckBox>";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// プレーンなTextBlock
        /// </summary>
        public static string TextBlockXAML(DisplayTerm term)
        {
            // Every field label goes through here, so a label style change affects all field types
            // at once.
            StringBuilder addProperty = new StringBuilder();

            // textBlockProperty
            if (term.UIEx?.TextBlockProperty != null)
            {
                TextBlockProperty prop = term.UIEx.TextBlockProperty;
                XAMLUtils.BuildTextBlockProperty(addProperty, prop);
            }
            else
            {
                addProperty.Append(@" Style=""{StaticResource NormalLabelTextBlock}""");
            }

            string additional = addProperty.ToString();

            // Term.Title is escaped before it goes into the markup.
            return $@"<TextBlock {additional}>{System.Security.SecurityElement.Escape(term.Title)}</TextBlock>";
        }

        /// <summary>
        /// コントロールのサイズを変更する
        /// </summary>
        private static void SetSize(DisplayTerm term, StringBuilder property)
        {
            // NaN means "no size configured": for example DetailFieldWidth 120 with a NaN height
            // writes only  Width="120".
            if (!Double.IsNaN(term.Common.DetailFieldWidth))
                property.Append($@" Width=""{term.Common.DetailFieldWidth}""");

            if (!Double.IsNaN(term.Common.DetailFieldHeight))
                property.Append($@" Height=""{term.Common.DetailFieldHeight}""");
        }


        /// <summary>
        /// ボタン（副作用あり）
        /// </summary>
        public static string AddButtonXAML(DisplayTerm term)
        {
            // The three out values are ready-made fragments: attributes for the Button and the
            // name and image elements for its content.
            XAMLUtils.GetButtonProperties(term, out string domman, out string displayName, out string displayImage);

            // スクリプト
            string writeTag = $@"<Button Command=""{{Binding ButtonClick}}"" CommandParameter=""{term.Id}"" {domman}>
<Button.Content>
    <StackPanel Orientation=""Horizontal"">
        {displayName}
        {displayImage}
    </StackPanel>
</Button.Content>
</Button>";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// 枠線の描画
        /// </summary>
        public static string AddBorderXAML(DisplayTerm term)
        {
            // Explicit border settings replace all five defaults; there is no mixing of configured
            // and default values.
            StringBuilder prop = new StringBuilder();

            if (term.UIEx?.BorderProperty != null)
            {
                BorderProperty prop1 = term.UIEx.BorderProperty;

                if (!String.IsNullOrEmpty(prop1.BackgroundS)) prop.Append($@" Background=""{prop1.BackgroundS}""");
                // BorderThickness, Padding, CornerRadius and Margin are always written from the
                // settings, so their text forms must be valid XAML.
                prop.Append($@" BorderThickness=""{prop1.BorderThickness}""");
                if (!String.IsNullOrEmpty(prop1.BorderBrushS)) prop.Append($@" BorderBrush=""{prop1.BorderBrushS}""");
                prop.Append($@" Padding=""{prop1.Padding}""");
                prop.Append($@" CornerRadius=""{prop1.CornerRadius}""");
                if (!Double.IsNaN(prop1.Width)) prop.Append($@" Width=""{prop1.Width}""");
                if (!Double.IsNaN(prop1.Height)) prop.Append($@" Height=""{prop1.Height}""");
                prop.Append($@" Margin=""{prop1.Margin}""");
                if (!String.IsNullOrEmpty(prop1.Style)) prop.Append($@" Style=""{{StaticResource {prop1.Style}}}""");
                if (!String.IsNullOrEmpty(prop1.ExProperty)) prop.Append($@" {prop1.ExProperty}");
            }
            else
            {
                prop.Append(@" BorderBrush=""DarkOrange""");
                prop.Append(@" BorderThickness=""1,1,1,1""");
                prop.Append(@" CornerRadius=""5,5,5,5""");
                prop.Append(@" Margin=""0,1,0,1""");
                prop.Append(@" Padding=""0,1,0,1""");
            }

            string additional = prop.ToString();

            // Border and the inner WrapPanel are left open; the next BorderEnd term in Order
            // closes them so that the terms between them lay out inside the frame.
            string writeTag = @"
                <Border" + additional + @">
                <WrapPanel>";

            // Wrapping is turned off because placing an open tag inside a StackPanel or DockPanel
            // would cross tag boundaries and break the markup.
            return AddPreWrapPostControls(term, writeTag, true);
        }

        /// <summary>
        /// 枠線の終了
        /// 枠線の描画後に自動的に改行が入る。その後、幅が狭い場合は強制的に改行されそうなので、
        /// 10000の幅を持つコントロール（Height=0）を作成し、改行されないようにする。
        /// </summary>
        public static string AddBorderEndXAML(DisplayTerm term)
        {
            // The closing tags mirror AddBorderXAML's opening order: first WrapPanel, then Border.
            string writeTag = String.Format(@"<StackPanel Width=""10000"" Height=""0"" />
</WrapPanel>
</Border>");

            // The optional NewLine flags still apply to structural tags; only the wrapping is
            // skipped.
            return AddPreWrapPostControls(term, writeTag, true);
        }

        /// <summary>
        /// タイトル枠付きの枠線
        /// </summary>
        public static string AddBorderWithTitleXAML(DisplayTerm term)
        {
            // title
            string title = BorderWithTitleXAML(term);

            // The title and content borders are configured separately; either falls back to
            // defaults coloured from ColorS when its own BorderProperty is missing.
            StringBuilder propTitle = new StringBuilder();

            // borderPropertyOfTitle
            string additionalTitle = "";
            if (term.UIEx?.BorderWithTitleProperty?.BorderPropertyOfTitle != null)
            {
                BorderProperty prop = term.UIEx.BorderWithTitleProperty?.BorderPropertyOfTitle;
                if (!String.IsNullOrEmpty(prop.BackgroundS)) propTitle.Append($@" Background=""{prop.BackgroundS}""");
                propTitle.Append($@" BorderThickness=""{prop.BorderThickness}""");
                if (!String.IsNullOrEmpty(prop.BorderBrushS)) propTitle.Append($@" BorderBrush=""{prop.BorderBrushS}""");
                propTitle.Append($@" Padding=""{prop.Padding}""");
                propTitle.Append($@" CornerRadius=""{prop.CornerRadius}""");
                if (!Double.IsNaN(prop.Width)) propTitle.Append($@" Width=""{prop.Width}""");
                if (!Double.IsNaN(prop.Height)) propTitle.Append($@" Height=""{prop.Height}""");
                propTitle.Append($@" Margin=""{prop.Margin}""");
                if (!String.IsNullOrEmpty(prop.Style)) propTitle.Append($@" Style=""{{StaticResource {prop.Style}}}""");
                if (!String.IsNullOrEmpty(prop.ExProperty)) propTitle.Append($@" {prop.ExProperty}");
            }
            else
            {
                // In the defaults the title background and the content border brush share ColorS.
                // The title has square bottom corners and the content has square top corners and
                // no top edge, so the two read as one box with a header.
                propTitle.Append($@" Background=""{term.UIEx.BorderWithTitleProperty.ColorS}""");
                propTitle.Append($@" CornerRadius=""5,5,0,0""");
                propTitle.Append($@" Margin=""0,1,0,0""");
            }

            additionalTitle = propTitle.ToString();

            string additionalContent = "";
            StringBuilder propContent = new StringBuilder();

            if (term.UIEx?.BorderWithTitleProperty?.BorderPropertyOfContent != null)
            {
                BorderProperty prop = term.UIEx.BorderWithTitleProperty.BorderPropertyOfContent;
                if (!String.IsNullOrEmpty(prop.BackgroundS)) propContent.Append($@" Background=""{prop.BackgroundS}""");
                propContent.Append($@" BorderThickness=""{prop.BorderThickness}""");
                if (!String.IsNullOrEmpty(prop.BorderBrushS)) propContent.Append($@" BorderBrush=""{prop.BorderBrushS}""");
                propContent.Append($@" Padding=""{prop.Padding}""");
                propContent.Append($@" CornerRadius=""{prop.CornerRadius}""");
                if (!Double.IsNaN(prop.Width)) propContent.Append($@" Width=""{prop.Width}""");
                if (!Double.IsNaN(prop.Height)) propContent.Append($@" Height=""{prop.Height}""");
                propContent.Append($@" Margin=""{prop.Margin}""");
                if (!String.IsNullOrEmpty(prop.Style)) propContent.Append($@" Style=""{{StaticResource {prop.Style}}}""");
                if (!String.IsNullOrEmpty(prop.ExProperty)) propContent.Append($@" {prop.ExProperty}");
            }
            else
            {
                propContent.Append($@" BorderBrush=""{term.UIEx.BorderWithTitleProperty.ColorS}""");
                propContent.Append($@" BorderThickness=""1,0,1,1""");
                propContent.Append($@" CornerRadius=""0,0,5,5""");
                propContent.Append($@" Margin=""0,0,0,1""");
                propContent.Append($@" Padding=""0,1,0,1""");
            }

            additionalContent = propContent.ToString();

            // The title border, a NewLine and an open content Border plus WrapPanel;
            // BorderWithTitleEnd closes the last two.
            string writeTag = $@"<Border{additionalTitle}>
                {title}
                </Border>
                <local:NewLine />
                <Border{additionalContent}>
                <WrapPanel>";

            return AddPreWrapPostControls(term, writeTag, true);
        }

        public static string BorderWithTitleXAML(DisplayTerm term)
        {
            StringBuilder prop = new StringBuilder();

            if (term.UIEx?.BorderWithTitleProperty?.TextPropertyOfTitle != null)
            {
                TextBlockProperty prop1 = term.UIEx.BorderWithTitleProperty.TextPropertyOfTitle;
                XAMLUtils.BuildTextBlockProperty(prop, prop1);
            }
            else
            {
                prop.Append($@" FontWeight=""Bold""");
                prop.Append($@" Padding=""5""");
                // The default title is given the same 10000 width that the end spacers use.
                prop.Append($@" Width=""10000""");
            }
            string additional = prop.ToString();

            // The title is escaped here too, so it is always shown as text.
            return $@"<TextBlock {additional}>{System.Security.SecurityElement.Escape(term.Title)}</TextBlock>";
        }

        /// <summary>
        /// タイトル枠付きの枠線終了
        /// </summary>
        public static string BorderWithTitleEnd(DisplayTerm term)
        {
            // Like AddBorderEndXAML, it adds the zero-height spacer and then closes the content
            // WrapPanel and Border opened by AddBorderWithTitleXAML.
            string writeTag = String.Format(@"<StackPanel Width=""10000"" Height=""0"" />
</WrapPanel>
</Border>
");

            return AddPreWrapPostControls(term, writeTag, true);
        }

        public static string AddExpanderXAML(DisplayTerm term)
        {
            // The title is escaped before it goes into the Header attribute.
            string additional = @"<Expander Header=""" + System.Security.SecurityElement.Escape(term.Title) + @""">
<WrapPanel>";
            return AddPreWrapPostControls(term, additional, true);
        }

        public static string ExpanderEnd(DisplayTerm term)
        {
            string additional = @"</WrapPanel>
</Expander>";
            // Closing tags are not wrapped, for the same reason as the opening ones.
            return AddPreWrapPostControls(term, additional, true);
        }

        public static string AddXAML(DisplayTerm term)
        {
            // The custom markup is inserted as it stands, with a null value treated as nothing,
            // and it is still wrapped like an ordinary control.
            string writeTag = term.DisplayXAML ?? "";

            return AddPreWrapPostControls(term, writeTag);
        }

        /// <summary>
        /// 項目の前後に改行とラップを加えたXAMLを生成する
        /// </summary>
        private static string AddPreWrapPostControls(DisplayTerm term, string content, bool isNoneOnly = false)
        {
            // The output is assembled in order: an optional NewLine before, the content with or
            // without a wrapper, and an optional NewLine after.
            StringBuilder builder = new StringBuilder();

            // 改行
            if (term.Common.IsAddPreNewLine)
            {
                builder.Append(@"<local:NewLine />");
            }

            // ラップ
            if (isNoneOnly)
            {
                // 枠線などは、ラッピングしない。
                builder.Append($@"{content}");
            }
            else
            {
                // Only None, StackPanel and DockPanel are handled; any other value appends no
                // content at all.
                switch (term.Common.TermWrapType)
                {
                    case TermWrapTypes.None:
                        builder.Append($@"{content}");
                        break;
                    case TermWrapTypes.StackPanel:
                        builder.Append($@"<StackPanel Style=""{{StaticResource NormalStackPanel}}"">{content}</StackPanel>");
                        break;
                    case TermWrapTypes.DockPanel:
                        // The DockPanel's width is bound to the nearest WrapPanel's actual width,
                        // so the field stretches across the whole row.
                        builder.Append($@"<DockPanel Style=""{{StaticResource NormalDockPanel}}"" Width=""{{Binding ActualWidth, RelativeSource={{RelativeSource FindAncestor, AncestorType=WrapPanel}}}}"">{content}</DockPanel>");
                        break;
                    default:
                        break;
                }
            }

            // 改行後
            if (term.Common.IsAddPostNewLine)
            {
                builder.Append(@"<local:NewLine />");
            }

            return builder.ToString();
        }
    }
}
