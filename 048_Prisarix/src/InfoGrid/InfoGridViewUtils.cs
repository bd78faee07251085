/*
 * Turns a list of DisplayTerm definitions into columns of a FlexGrid.
 * SetDataGridFromDisplayTermList walks the list in order and picks a builder from the term's
 * DisplayTermType and TermType, so column order follows list order. Most builders write the column
 * as XAML text, filling it from the term's settings and from the Grid*XAMLProperty helpers and
 * XAMLUtils. They parse that text with XamlReader.Load, set the header and alignment in code, and
 * append the column to flexGrid.Columns. The button and checkbox helpers instead build a
 * GridColumn around a named DataTemplate resource and finish through AddGridColumnToFlexGrid.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Utils;
using Prisarix.Utilities.Converters;
using C1.WPF.Grid;
using Prisarix.ControlLibrary;
using Prisarix.Core.ControlProperties;
using Prisarix.Utils;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// Static helpers that only append columns to the FlexGrid passed in; they keep no state of
    /// their own, so each call adds one column after those already present.
    /// </summary>
    public static class InfoGridViewUtils
    {
        /// <summary>
        /// ButtonコラムをInfoGridに追加
        /// </summary>
        /// <param name="flexGrid"></param>
        /// <param name="resourceName"></param>
        /// <param name="header"></param>
        /// <param name="width"></param>
        /// <param name="name"></param>
        public static void AddColumnButton(FlexGrid flexGrid, string resourceName, string header, double width, string name)
        {
            // FindResource searches from the grid up its element tree to the application resources
            // and throws when the key is absent; the "as" cast leaves CellTemplate null when the
            // resource is not a DataTemplate.
            var cellTemplate = flexGrid.FindResource(resourceName);
            GridColumn gridColumn = new GridColumn()
            {
                CellTemplate = cellTemplate as DataTemplate,
                IsReadOnly = true
            };
            // The column is read-only so its cells never switch to an editing template; any
            // interaction comes from the controls inside the cell template.
            AddGridColumnToFlexGrid(flexGrid, header, width, name, gridColumn);
        }

        /// <summary>
        /// Adds the column that holds the show-parent button, using a template that must be in the
        /// application-level resources, since the lookup starts at Application.Current rather than
        /// at the grid.
        /// </summary>
        public static void AddShowParentButton(FlexGrid flexGrid, string header, double width, string name)
        {
            var cellTemplate = Application.Current.FindResource("ShowParentButtonCellTemplate");
            GridColumn gridColumn = new GridColumn()
            {
                CellTemplate = cellTemplate as DataTemplate,
                IsReadOnly = true //ボタンのてん
            };
            AddGridColumnToFlexGrid(flexGrid, header, width, name, gridColumn);
        }

        /// <summary>
        /// Adds a read-only column with neither a template nor a Binding, so only the header, width
        /// and name are set on it.
        /// </summary>
        public static void AddButton(FlexGrid flexGrid, string header, double width, string name)
        {
            GridColumn gridColumn = new GridColumn()
            {
                IsReadOnly = true //ボタンのてん
            };
            AddGridColumnToFlexGrid(flexGrid, header, width, name, gridColumn);
        }

        /// <summary>
        /// CheckBox Templateをセットする。
        /// </summary>
        /// <param name="flexGrid"></param>
        /// <param name="header"></param>
        /// <param name="width"></param>
        /// <param name="name"></param>
        public static void AddColumnCheckBoxTemplate(FlexGrid flexGrid, string header, int width, string name)
        {
            // The template comes from application resources, and Binding and SortMemberPath both
            // name "Check", so each row item needs a Check property for both display and sorting.
            var cellTemplate = Application.Current.FindResource("CheckCellTemplate");
            GridColumn gridColumn = new GridColumn()
            {
                CellTemplate = cellTemplate as DataTemplate,
                AllowSorting = true,
                SortMemberPath = "Check",
                Binding = "Check",
                IsReadOnly = true //ボタンのてん
            };
            AddGridColumnToFlexGrid(flexGrid, header, width, name, gridColumn);
        }


        /// <summary>
        /// flexgridのgridColumnの値をセット、flexGridに追加する。
        /// </summary>
        /// <param name="flexGrid"></param>
        /// <param name="header"></param>
        /// <param name="width"></param>
        /// <param name="name"></param>
        /// <param name="gridColumn"></param>
        private static void AddGridColumnToFlexGrid(FlexGrid flexGrid, string header, double width, string name, GridColumn gridColumn)
        {
            // Shared final step for the template-based columns: header, width and optional name
            // are applied before the column is appended at the end of the grid's column list.
            gridColumn.Header = header;
            // GridLength(width) is an absolute pixel width; GridLength rejects NaN and infinity
            // with an ArgumentException, so callers must pass a finite number.
            gridColumn.Width = new GridLength(width);
            // Only the empty string leaves ColumnName at its default; a null name is not equal to
            // "" and is assigned as is.
            if (name != "")
            {
                gridColumn.ColumnName = name;
            }
            flexGrid.Columns.Add(gridColumn);
        }

        /// <summary>
        /// Builds every column for the grid from the term list; isInsideCombination only changes
        /// how a show-parent button term is handled.
        /// </summary>
        public static void SetDataGridFromDisplayTermList(FlexGrid datagrid, List<DisplayTerm> displayTermList, bool isInsideCombination)
        {
            foreach (DisplayTerm term in displayTermList)
            {
                // XAML terms describe controls rather than data fields, so they are handled here
                // and never reach the TermType switch.
                if (term.DisplayTermType == DisplayTermTypes.XAML)
                {
                    // A ButtonShowParent term adds its column only when the grid is not inside a
                    // combination; inside one it falls through and adds nothing, since it is not a
                    // plain Button. XAML terms of any other control type add no column either.
                    if (isInsideCombination == false && term.XAMLControlType == XAMLControlTypes.ButtonShowParent)
                    {
                        AddShowParentButton(datagrid, string.Empty, term.Common.ColumnWidth, "ShowParentButtonColumn");
                    }
                    else if (term.XAMLControlType == XAMLControlTypes.Button)
                    {
                        AddButtonXAML(datagrid, term);
                    }
                    // Skips the TermType switch, which would otherwise add a data column for a
                    // term already handled as a control.
                    continue;
                }

                int width = 0;
                // Int and Decimal both go to AddColumnNumber; a TermType with no case here adds no
                // column and leaves no gap, so later columns shift left.
                switch (term.TermType)
                {
                    case TermTypes.Text:
                        AddColumnText(datagrid, term.Title, width, term.Path, term);
                        break;
                    case TermTypes.Int:
                        AddColumnNumber(datagrid, term.Title, width, term.Path, term);
                        break;
                    case TermTypes.Decimal:
                        AddColumnNumber(datagrid, term.Title, width, term.Path, term);
                        break;
                    case TermTypes.Check:
                        // Check is the only case given a fixed width argument (30).
                        AddColumnCheck(datagrid, term.Title, 30, term.Path, term);
                        break;
                    case TermTypes.Category:
                        AddColumnCategory(datagrid, term.Title, width, term.Path, term);
                        break;
                    case TermTypes.Date:
                        AddColumnDateTime(datagrid, term.Title, width, term.Path, term);
                        break;
                    case TermTypes.Time:
                        AddColumnTime(datagrid, term.Title, width, term.Path, term);
                        break;
                }
            }
        }

        /// <summary>
        /// InfoGridにText Columnを追加する。
        /// </summary>
        /// <param name="dg"></param>
        /// <param name="header"></param>
        /// <param name="width"></param>
        /// <param name="binding"></param>
        /// <param name="term"></param>
        private static void AddColumnText(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            // Both helpers return attribute strings that begin with a space, so they can be
            // appended straight after an element name or another attribute in the templates below.
            string listTextBlockXAML = GridListTextBlockXAMLProperty(term);
            string grdTextBoxXAML = GridTextBoxXAMLProperty(term);

            //TextShortの使用設定アリ
            string pathSwitched = (term.Common.IsEnabledTextShort == true) ? term.Path.Replace("Text", "TextShort") : term.Path;
            // binding2 is the path used for sorting and columnBinding the column's own Binding.
            // With IsEnabledTextShort, every "Text" in the path becomes "TextShort": "Item.Text"
            // turns into "Item.TextShort", and "TextInfo.Text" into "TextShortInfo.TextShort". The
            // cell then shows that shorter property while the editor still binds the original
            // path.
            string binding2;
            string columnBinding;
            switch (term.TermName)
            {
                // For CreatedBy the column binds and sorts on the by-value, while the cell text
                // still shows the name path. For example, a path "Row.CreatedName" gives Binding
                // and SortMemberPath "Row.CreatedBy", and the TextBlock displays
                // "Row.CreatedName".
                case TermNames.CreatedBy:
                    binding2 = term.Path.Replace("CreatedName", "CreatedBy");
                    columnBinding = binding2;
                    break;
                case TermNames.UpdatedBy:
                    binding2 = term.Path.Replace("UpdatedName", "UpdatedBy");
                    columnBinding = binding2;
                    break;
                default:
                    // For ordinary text terms, sorting follows the path the cell actually displays
                    // (TextShort or full), while the column Binding stays the caller's binding.
                    binding2 = pathSwitched;
                    columnBinding = binding;
                    break;
            }
            // A NaN ColumnWidth emits no Width attribute, leaving the GridColumn at its default
            // width. Otherwise a value of 120 emits Width ="120" into the element's attributes.
            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            //システム登録ターム(CreatedName,UpdatedName)のデフォルトようバインディング
            string bindingDefaultMode = Utils.XAMLUtils.IsSystemTerm(term.TermName) ? ", Mode=OneWay" : "";
            // もし、TargetNullValueが定義されていれば、セットする。
            string targetNullValue = !string.IsNullOrEmpty(term.TargetNullValue) ? ", TargetNullValue=" + term.TargetNullValue : "";
            // もし、FallbackValueが定義されていれば、セットする。
            string fallbackValue = !string.IsNullOrEmpty(term.FallbackValue) ? ", FallbackValue=" + term.FallbackValue : "";
            // もし、StringFormatが定義されていれば、セットする。
            string stringFormat = Utils.MainUtils.GetStringFormat(term);
            // IMEの設定
            string ime = XAMLUtils.AddIMEMode(term);
            // Converterの設定
            string converter = XAMLUtils.GetConverter(term);
            // IsReadOnlyの設定
            string isReadOnly = term.Common.IsReadOnly ? " IsReadOnly=\"True\"" : " IsReadOnly=\"{Binding DataContext.IsReadOnly.Value, RelativeSource={RelativeSource AncestorType={x:Type c1:FlexGrid}}}\"";
            
            // The doubled braces in this interpolated string become single braces, so each
            // {Binding ...} is a real markup extension once parsed. Values such as ",
            // TargetNullValue=-" are appended raw inside that extension. The editor's IsReadOnly
            // is either fixed True or bound to DataContext.IsReadOnly.Value of the nearest
            // FlexGrid, so the grid's view model can lock editing at runtime. The DataTrigger
            // turns the editor text red when {binding}.Length cannot be resolved, for example when
            // the value is null: the binding then falls back to -1, which matches the trigger
            // value.
            string textBoxXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
xmlns:converters=""clr-namespace:Prisarix.Utilities.Converters;assembly=Prisarix.Utilities""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{columnBinding}""
SortMemberPath=""{binding2}""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
<TextBlock Text=""{{Binding Path={pathSwitched}{targetNullValue}{fallbackValue}{stringFormat}}}""{listTextBlockXAML} />
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
<TextBox Text=""{{Binding {binding}{bindingDefaultMode}{targetNullValue}{fallbackValue}{converter}}}""{ime}{grdTextBoxXAML}{isReadOnly}>
<TextBox.Style>
<Style TargetType=""{{x:Type TextBox}}"">
<Style.Triggers>
<DataTrigger Binding=""{{Binding Path={binding}.Length, FallbackValue=-1}}"" Value=""-1"">
<Setter Property=""Foreground"" Value=""Red"" />
</DataTrigger>
</Style.Triggers>
</Style>
</TextBox.Style>
</TextBox>
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>
</c1:GridColumn>";
            // The XAML text is parsed at runtime, so each value spliced in from the term must
            // already be valid XAML. A quote, brace or comma inside a title or path (the format
            // is quoted by GetStringFormat) changes the markup or makes XamlReader.Load throw here.
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(textBoxXAML)));
            // The header is assigned as a property after parsing rather than written into the
            // markup, so characters in the title are never parsed as XAML.
            GridColumn.Header = header;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Columns are appended, so the call order in SetDataGridFromDisplayTermList fixes
            // their order on screen.
            dg.Columns.Add(GridColumn);
        }

        /// <summary>
        /// Builds the same display/edit pair as a text column, but binds, sorts and edits on one
        /// path. There is no TextShort switch, converter, system-term OneWay mode or red-text
        /// trigger.
        /// </summary>
        private static void AddColumnNumber(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            string listTextBlockXAML = GridListTextBlockXAMLProperty(term);
            string grdTextBoxXAML = GridTextBoxXAMLProperty(term);

            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            // もし、TargetNullValueが定義されていれば、セットする。
            string targetNullValue = !string.IsNullOrEmpty(term.TargetNullValue) ? ", TargetNullValue=" + term.TargetNullValue : "";
            // もし、FallbackValueが定義されていれば、セットする。
            string fallbackValue = !string.IsNullOrEmpty(term.FallbackValue) ? ", FallbackValue=" + term.FallbackValue : "";
            // もし、StringFormatが定義されていれば、セットする。
            string stringFormat = Utils.MainUtils.GetStringFormat(term);
            // IMEの設定
            string ime = XAMLUtils.AddIMEMode(term);
            // IsReadOnlyの設定
            string isReadOnly = term.Common.IsReadOnly ? " IsReadOnly=\"True\"" : " IsReadOnly=\"{Binding DataContext.IsReadOnly.Value, RelativeSource={RelativeSource AncestorType={x:Type c1:FlexGrid}}}\"";

            // The editor's Text binding takes TargetNullValue and FallbackValue but no
            // StringFormat, so while a cell is edited its value shows unformatted, while the
            // display TextBlock applies the format.
            string textBoxXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{binding}""
SortMemberPath=""{binding}""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
<TextBlock Text=""{{Binding Path={binding}{targetNullValue}{fallbackValue}{stringFormat}}}""{listTextBlockXAML} />
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
<TextBox Text=""{{Binding {binding}{targetNullValue}{fallbackValue}}}""{ime}{grdTextBoxXAML}{isReadOnly}>
</TextBox>
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>
</c1:GridColumn>";
            // Parsing happens here; a term value that breaks the generated markup makes
            // XamlReader.Load throw, and no column is added.
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(textBoxXAML)));
            GridColumn.Header = header;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dg.Columns.Add(GridColumn);
        }

        /// <summary>
        /// Uses the same CheckBox markup for both the display and the editing template, so a cell
        /// looks the same whether or not it is in edit mode.
        /// </summary>
        private static void AddColumnCheck(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            (string listCheckBoxXAML, string content) = GridCheckBoxXAMLProperty(term);

            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            // もし、TargetNullValueが定義されていれば、セットする。
            string targetNullValue = !string.IsNullOrEmpty(term.TargetNullValue) ? ", TargetNullValue=" + term.TargetNullValue : "";
            // もし、FallbackValueが定義されていれば、セットする。
            string fallbackValue = !string.IsNullOrEmpty(term.FallbackValue) ? ", FallbackValue=" + term.FallbackValue : "";
            // CheckBox has no IsReadOnly property, so read-only is expressed through
            // IsHitTestVisible and IsTabStop attributes from the shared helper.
            string isReadOnly = GetIsReadOnlyOfCheckBoxComboBox(term);

            // {content} sits between the opening and closing CheckBox tags, so any text produced
            // by GridCheckBoxXAMLProperty becomes the box's label; with the default empty content
            // the box has no label.
            string checkBoxXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{binding}""
SortMemberPath=""{binding}""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
<CheckBox
IsChecked=""{{Binding {binding}{targetNullValue}{fallbackValue}}}""
{listCheckBoxXAML}
{isReadOnly}>
{content}</CheckBox>
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
<CheckBox
IsChecked=""{{Binding {binding}{targetNullValue}{fallbackValue}}}""
{listCheckBoxXAML}
{isReadOnly}>
{content}</CheckBox>
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>

</c1:GridColumn>";

            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(checkBoxXAML)));
            GridColumn.Header = header;
            // Check columns are centered, unlike the other data columns, which are left-aligned.
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            dg.Columns.Add(GridColumn);
        }

        /// <summary>
        /// Returns two attributes that block mouse and keyboard input instead of an IsReadOnly
        /// attribute; both check and category columns use them.
        /// </summary>
        private static string GetIsReadOnlyOfCheckBoxComboBox(DisplayTerm term)
        {
            string isReadOnly;
            // A read-only term fixes both to False, so the control can neither be clicked nor
            // reached with Tab. Otherwise both bind to DataContext.IsEditableList.Value of the
            // nearest FlexGrid, where true means usable. In the text columns' IsReadOnly binding,
            // true means locked. The quadrupled braces in this interpolated verbatim string come
            // out as doubled braces and mark the binding.
            if (term.Common.IsReadOnly)
            {
                isReadOnly =
$@"IsHitTestVisible=""False""
IsTabStop=""False""";
            }
            else
            {
                // IsEditableListを使用する
                isReadOnly =
$@"IsHitTestVisible=""{{Binding DataContext.IsEditableList.Value, RelativeSource={{RelativeSource AncestorType={{x:Type c1:FlexGrid}}}}}}""
IsTabStop=""{{Binding DataContext.IsEditableList.Value, RelativeSource={{RelativeSource AncestorType={{x:Type c1:FlexGrid}}}}}}""";
            }

            // The returned text has no leading space and is placed on its own line in the
            // templates, which keeps it separate from the preceding attribute.
            return isReadOnly;
        }

        /// <summary>
        /// InfoGridにDateを表示するDataTemplateを追加（New）
        /// </summary>
        /// <param name="dg">InfoGrid</param>
        /// <param name="header">ヘッダー名</param>
        /// <param name="width">幅</param>
        /// <param name="binding">バインディング</param>
        private static void AddColumnDateTime(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            // The date picker attributes go only to the editing template; the display TextBlock
            // uses the list text block attributes.
            string listTextBlockXAML = GridListTextBlockXAMLProperty(term);
            string grdDatePickerXAML = GridDatePickerXAMLProperty(term);

            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            // もし、TargetNullValueが定義されていれば、セットする。
            string targetNullValue = !string.IsNullOrEmpty(term.TargetNullValue) ? ", TargetNullValue=" + term.TargetNullValue : "";
            // もし、FallbackValueが定義されていれば、セットする。
            string fallbackValue = !string.IsNullOrEmpty(term.FallbackValue) ? ", FallbackValue=" + term.FallbackValue : "";
            // もし、StringFormatが定義されていれば、セットする。
            string stringFormat = Utils.MainUtils.GetStringFormat(term);
            //IME
            string ime = Utils.XAMLUtils.AddIMEMode(term);
            // IsReadOnlyの設定
            string isReadOnly = term.Common.IsReadOnly ? " IsReadOnly=\"True\"" : " IsReadOnly=\"{Binding DataContext.IsReadOnly.Value, RelativeSource={RelativeSource AncestorType={x:Type c1:FlexGrid}}}\"";

            // ConverterCulture=ja-JP fixes the culture used to format the displayed date, whatever
            // the thread culture is. The C1DateTimePicker editor binds TwoWay with
            // UpdateSourceTrigger=PropertyChanged, so each picker change is written to the source
            // at once. Its binding takes no TargetNullValue, FallbackValue or StringFormat.
            string dateXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
xmlns:local2=""clr-namespace:Prisarix""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{binding}""
SortMemberPath=""{binding}""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
<TextBlock Text=""{{Binding Path={binding}{targetNullValue}{fallbackValue}{stringFormat}, ConverterCulture=ja-JP}}""{listTextBlockXAML}/>
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
<c1:C1DateTimePicker DateTime=""{{Binding Path={binding}, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}}""{ime}{grdDatePickerXAML}{isReadOnly} />
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>
</c1:GridColumn>";
            // As in the other builders, the header is set in code and the column is appended last,
            // after parsing succeeds.
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(dateXAML)));
            GridColumn.Header = header;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dg.Columns.Add(GridColumn);
        }

        /// <summary>
        /// InfoGridにCategoryを表示するDataTemplateを追加（New）
        /// </summary>
        /// <param name="dg">InfoGrid</param>
        /// <param name="header">ヘッダー名</param>
        /// <param name="width">幅</param>
        /// <param name="binding">バインディング</param>
        private static void AddColumnCategory(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            // 分類ごとに色を変更する
            //以下はカテゴリ毎の文字列表示用
            string listTextBlockXAML = "";
            // foreGround holds a Foreground attribute bound through CategoryIdToColorConverter, so
            // each category can draw in its own color. It is built in both branches.
            string foreGround = "";

            // With a ListTextBlockProperty, the text block attributes are assembled here field by
            // field and appended in a fixed order, each with a leading space.
            if (term.UIEx?.ListTextBlockProperty != null)
            {
                TextBlockProperty prop = term.UIEx!.ListTextBlockProperty;
                StringBuilder builder = new StringBuilder();
                // String-valued attributes are written only when non-empty; the enum- and
                // struct-valued ones (FontStretch, FontStyle, FontWeight, Padding, TextAlignment,
                // TextTrimming, TextWrapping, Margin) are always written using their ToString
                // text.
                if (!string.IsNullOrEmpty(prop.BackgroundS)) builder.Append($" Background=\"{prop.BackgroundS}\"");
                if (!string.IsNullOrEmpty(prop.FontFamily)) builder.Append($" FontFamily=\"{prop.FontFamily}\"");
                // FontSize and LineHeight must be neither NaN nor zero or negative to be written;
                // Width, Height and MinWidth are skipped only when NaN.
                if (!double.IsNaN(prop.FontSize) && prop.FontSize > 0) builder.Append($" FontSize=\"{prop.FontSize}\"");
                builder.Append($" FontStretch=\"{prop.FontStretch}\"");
                builder.Append($" FontStyle=\"{prop.FontStyle}\"");
                builder.Append($" FontWeight=\"{prop.FontWeight}\"");
                if (!double.IsNaN(prop.LineHeight) && prop.LineHeight > 0) builder.Append($" LineHeight=\"{prop.LineHeight}\"");
                builder.Append($" Padding=\"{prop.Padding}\"");
                builder.Append($" TextAlignment=\"{prop.TextAlignment}\"");
                builder.Append($" TextTrimming=\"{prop.TextTrimming}\"");
                builder.Append($" TextWrapping=\"{prop.TextWrapping}\"");
                if (!double.IsNaN(prop.Width)) builder.Append($" Width=\"{prop.Width}\"");
                if (!double.IsNaN(prop.Height)) builder.Append($" Height=\"{prop.Height}\"");
                builder.Append($" Margin=\"{prop.Margin}\"");
                if (!double.IsNaN(prop.MinWidth)) builder.Append($" MinWidth=\"{prop.MinWidth}\"");
                // prop.Style is taken as a resource key and wrapped in a StaticResource extension,
                // so that key must exist in a resource dictionary the cell can reach.
                if (!string.IsNullOrEmpty(prop.Style)) builder.Append($" Style=\"{{StaticResource {prop.Style}}}\"");
                if (!string.IsNullOrEmpty(prop.ToolTip)) builder.Append($" ToolTip=\"{prop.ToolTip}\"");
                // ExProperty is appended verbatim, so it must already be complete attribute text
                // such as Name="Value".
                if (!string.IsNullOrEmpty(prop.ExProperty)) builder.Append($" {prop.ExProperty}");

                listTextBlockXAML = builder.ToString();

                // The converter's parameter is the fallback color: ForegroundS when set, otherwise
                // the grid's own Foreground brush as text. A solid black brush, for example, gives
                // "#FF000000".
                string fg = !string.IsNullOrEmpty(prop.ForegroundS) ? prop.ForegroundS : dg.Foreground.ToString();
                // The color is read from the sibling Id property. A binding of "Status", for
                // example, produces a binding to "StatusId" with the fallback color as
                // ConverterParameter.
                foreGround = $" Foreground=\"{{Binding {binding}Id,Converter={{utils:CategoryIdToColorConverter}}, ConverterParameter='{fg}'}}\"";

            }
            else
            {
                // Without a ListTextBlockProperty, the text uses the NormalListTextBlock style and
                // the grid's foreground as the fallback color.
                listTextBlockXAML = " Style=\"{StaticResource NormalListTextBlock}\"";
                string fg = dg.Foreground.ToString();
                foreGround = $" Foreground=\"{{Binding " + binding + "Id,Converter={utils:CategoryIdToColorConverter}, ConverterParameter='" + fg + "'}\"";
            }

            // The ComboBox attributes apply only to the editing template; IsHitTestVisible and
            // IsTabStop come from the same helper that the check columns use.
            string grdComboBox = GridComboBoxXAMLProperty(term);
            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            // もし、TargetNullValueが定義されていれば、セットする。
            string targetNullValue = !string.IsNullOrEmpty(term.TargetNullValue) ? ", TargetNullValue=" + term.TargetNullValue : "";
            // もし、FallbackValueが定義されていれば、セットする。
            string fallbackValue = !string.IsNullOrEmpty(term.FallbackValue) ? ", FallbackValue=" + term.FallbackValue : "";
            // もし、StringFormatが定義されていれば、セットする。
            string stringFormat = Utils.MainUtils.GetStringFormat(term);
            string isReadOnly = GetIsReadOnlyOfCheckBoxComboBox(term);

            // For a binding "Status", each row item needs Status (with a Title), StatusId,
            // StatusOrder and StatusItems. The column binds to Status.Title, sorts on StatusOrder
            // instead of the title text, shows StatusId through CategoryIdToTitleConverter, and
            // edits StatusId by picking an Id from StatusItems. Tag carries term.Id. On GotFocus
            // the grid view model's ComboBoxFocus command runs with the event arguments.
            string dateXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:bh=""http://schemas.microsoft.com/xaml/behaviors""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
xmlns:utils=""clr-namespace:Prisarix.Core.Utils;assembly=Prisarix.Core""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{binding}.Title""
SortMemberPath=""{binding}Order""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
<TextBlock Text=""{{Binding Path={binding}Id, UpdateSourceTrigger=PropertyChanged{targetNullValue}{fallbackValue}{stringFormat},Converter={{utils:CategoryIdToTitleConverter}}}}""{listTextBlockXAML}{foreGround}/>
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
<ComboBox
DisplayMemberPath=""Title""
ItemsSource=""{{Binding {binding}Items}}""
SelectedValue=""{{Binding {binding}Id, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged}}""
SelectedValuePath=""Id""
{grdComboBox}
{isReadOnly}
Tag=""{term.Id}"">
<bh:Interaction.Triggers>
<bh:EventTrigger EventName=""GotFocus"" SourceObject=""{{Binding RelativeSource={{RelativeSource FindAncestor, AncestorType={{x:Type ComboBox}}}}}}"">
<bh:InvokeCommandAction Command=""{{Binding DataContext.ComboBoxFocus, RelativeSource={{RelativeSource AncestorType={{x:Type c1:FlexGrid}}}}}}"" PassEventArgsToCommand=""True"" />
</bh:EventTrigger>
</bh:Interaction.Triggers>
</ComboBox>
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>
</c1:GridColumn>";
            // The bh: namespace above is found only in a loaded assembly, so its assembly is
            // loaded first: reading its Assembly loads it (a bare typeof is dropped by the compiler).
            _ = typeof(Microsoft.Xaml.Behaviors.Interaction).Assembly;
            // Same parse-and-append step as the other columns; the behaviors assembly must already
            // be loaded by the time this runs.
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(dateXAML)));
            GridColumn.Header = header;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dg.Columns.Add(GridColumn);
        }


        /// <summary>
        /// InfoGridにTime Columnを追加する。
        /// </summary>
        /// <param name="dg"></param>
        /// <param name="header"></param>
        /// <param name="width"></param>
        /// <param name="binding"></param>
        private static void AddColumnTime(FlexGrid dg, string header, int width, string binding, DisplayTerm term)
        {
            // The list text block and text box attribute strings are passed into the time fragment
            // builders rather than placed directly in the templates.
            string listTextBlockXAML = GridListTextBlockXAMLProperty(term);
            string grdTextBoxXAML = GridTextBoxXAMLProperty(term);

            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";

            string textBlock0, textBox0;
            
            // The TimeEditor fragments are used only when a TimeEditorProperty exists and its
            // IsAvailableConverter is set; a missing property or a false flag falls back to the
            // TimeSpan fragments.
            if (term.UIEx?.TimeEditorProperty != null && term.UIEx.TimeEditorProperty.IsAvailableConverter)
            {
                // TimepickerとTimeSpanでは設定が違うため、Propertyの適正判断をする。
                // TimePickerの時間を使用する場合、設定がTimeSpanのものも使用できる。
                textBlock0 = XAMLUtils.GetTimeEditorTextBoxXAML(term, listTextBlockXAML, true, true);
                // Each pair of calls differs only in the attribute string and the last flag: the
                // display call passes true, the editor call false.
                textBox0 = XAMLUtils.GetTimeEditorTextBoxXAML(term, grdTextBoxXAML, true, false);
            }
            else
            {
                // The fallback pair follows the same pattern, giving one display and one editing
                // fragment from one term.
                textBlock0 = XAMLUtils.GetTimeSpanTextBox(term, listTextBlockXAML, true, true);
                textBox0 = XAMLUtils.GetTimeSpanTextBox(term, grdTextBoxXAML, true, false);
            }


            // The fragments are placed whole inside the DataTemplates, so each must be a single
            // element that is valid under the namespaces declared on this column.
            string textBoxXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
xmlns:utils=""clr-namespace:Prisarix.Core.Utils;assembly=Prisarix.Core""
AllowSorting=""{term.Common.AllowSorting}""
AllowGrouping=""{term.Common.AllowGrouping}""
Binding=""{binding}""
SortMemberPath=""{binding}""
{itemWidth}>
<c1:GridColumn.CellTemplate>
<DataTemplate>
{textBlock0}
</DataTemplate>
</c1:GridColumn.CellTemplate>
<c1:GridColumn.CellEditingTemplate>
<DataTemplate>
{textBox0}
</DataTemplate>
</c1:GridColumn.CellEditingTemplate>
</c1:GridColumn>";
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(textBoxXAML)));
            GridColumn.Header = header;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dg.Columns.Add(GridColumn);
        }

        /// <summary>
        /// ButtonTemplateをInfoGridに追加
        /// </summary>
        public static void AddButtonXAML(FlexGrid dg, DisplayTerm term)
        {
            // GetButtonProperties fills three strings through out parameters. They are placed as
            // the button's attributes and as the text and image inside its StackPanel.
            XAMLUtils.GetButtonProperties(term, out string buttonXAML, out string buttonText, out string buttonImage, true);
            // The button column has no Binding, no sort path and no editing template; only its
            // width comes from the term.
            string itemWidth = !double.IsNaN(term.Common.ColumnWidth) ? $"Width =\"{term.Common.ColumnWidth}\"" : "";
            // Every button runs the grid view model's ButtonCommand. Its parameter is a
            // MultiBinding of the button itself, the nearest FlexGrid and term.Id as an x:Int32
            // constant, so ButtonOnGridConverter can combine them and the handler can tell which
            // term's button was pressed. The converter is declared in Button.Resources, so the
            // StaticResource lookup finds it inside the template without any application-level
            // resource.
            string textBoxXAML = $@"
<c1:GridColumn
xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
xmlns:c1=""http://schemas.componentone.com/winfx/2006/xaml""
xmlns:local1=""clr-namespace:Prisarix.InfoGrid;assembly=Prisarix""
{itemWidth}>

<c1:GridColumn.CellTemplate>
<DataTemplate>
    <Button {buttonXAML}
        Command=""{{Binding DataContext.ButtonCommand, RelativeSource={{RelativeSource AncestorType={{x:Type c1:FlexGrid}}}}}}""
    >
    <Button.Resources>
        <local1:ButtonOnGridConverter x:Key=""ButtonOnGridConverter"" />
    </Button.Resources>
    <Button.Content>
        <StackPanel Orientation=""Horizontal"">
            {buttonText}
            {buttonImage}
        </StackPanel>
    </Button.Content>
        <Button.CommandParameter>
        <MultiBinding Converter=""{{StaticResource ButtonOnGridConverter}}"">
            <Binding RelativeSource=""{{RelativeSource Self}}"" />
            <Binding RelativeSource=""{{RelativeSource  AncestorType={{x:Type c1:FlexGrid}}}}"" />
            <Binding>
                <Binding.Source>
                    <x:Int32>{term.Id}</x:Int32>
                </Binding.Source>
            </Binding>
        </MultiBinding>
        </Button.CommandParameter>
    </Button>
</DataTemplate>
</c1:GridColumn.CellTemplate>
</c1:GridColumn>";

            // XAMLからInfoGridに表示するDataTemplateを生成
            var GridColumn = (GridColumn)XamlReader.Load(XmlReader.Create(new StringReader(textBoxXAML)));

            // Unlike the other builders, which take the header as an argument, this one uses the
            // term's Title directly.
            GridColumn.Header = term.Title;
            GridColumn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            dg.Columns.Add(GridColumn);
            return;
        }


        /// <summary>
        /// DisplayTerm(UIEx)からAddColumnTextで扱うListTextBlockのXAML用プロパティを取得する。
        /// </summary>
        /// <param name="term"></param>
        /// <returns>XAMLプロパティ文字列</returns>
        private static string GridListTextBlockXAMLProperty(DisplayTerm term)
        {
            // Returns text block attributes, each with a leading space; with a
            // ListTextBlockProperty, XAMLUtils.BuildTextBlockProperty writes them into the
            // builder.
            if (term.UIEx?.ListTextBlockProperty != null)
            {
                StringBuilder builder = new StringBuilder();

                TextBlockProperty prop = term.UIEx.ListTextBlockProperty;

                XAMLUtils.BuildTextBlockProperty(builder, prop);

                return builder.ToString();
            }

            // Without UIEx settings the text falls back to the NormalListTextBlock style, which
            // must be a resource the cells can reach.
            return " Style=\"{StaticResource NormalListTextBlock}\"";
        }

        /// <summary>
        /// DisplayTerm(UIEx)からAddColumnTextで扱うTextBoxのXAML用プロパティを取得する。
        /// </summary>
        /// <param name="term"></param>
        /// <returns>XAMLプロパティ文字列</returns>
        private static string GridTextBoxXAMLProperty(DisplayTerm term)
        {
            // Same pattern for the text box used in editing templates; term.Common is passed as
            // well, so the common settings can affect the attributes.
            if (term.UIEx?.TextBoxProperty != null)
            {
                StringBuilder builder = new StringBuilder();

                TextBoxProperty prop = term.UIEx!.TextBoxProperty;

                XAMLUtils.BuildTextBoxProperty(builder, term.Common, prop, true);

                return builder.ToString();
            }

            // The default editor is stretched to the cell by Auto sizes with zero minimums and
            // styled by NormalTextBox.
            return " Height=\"Auto\" MinHeight=\"0\" MinWidth=\"0\" Width=\"Auto\" Style=\"{StaticResource NormalTextBox}\"";
        }

        /// <summary>
        /// DisplayTerm(UIEx)からAddColumnDateで扱うDatePickerのXAML用プロパティを取得する。
        /// </summary>
        /// <param name="term"></param>
        /// <returns>XAMLプロパティ文字列</returns>
        private static string GridDatePickerXAMLProperty(DisplayTerm term)
        {
            // Attributes for the date column's picker, built from DatePickerProperty and
            // term.Common when present.
            if (term.UIEx?.DatePickerProperty != null)
            {
                StringBuilder builder = new StringBuilder();

                DatePickerProperty prop = term.UIEx!.DatePickerProperty;

                XAMLUtils.BuildDatePickerProperty(builder, term.Common, prop, true);

                return builder.ToString();
            }

            // The default adds Padding="0" to the text box defaults and uses the NormalDatePicker
            // style.
            return " Height=\"Auto\" MinHeight=\"0\" MinWidth=\"0\" Padding=\"0\" Width=\"Auto\" Style=\"{StaticResource NormalDatePicker}\"";
        }

        /// <summary>
        /// DisplayTerm(UIEx)からAddColumnCategoryで扱うComboBoxのXAML用プロパティを取得する。
        /// </summary>
        /// <param name="term"></param>
        /// <returns>XAMLプロパティ文字列</returns>
        private static string GridComboBoxXAMLProperty(DisplayTerm term)
        {
            // Attributes for the category column's ComboBox, built from ComboBoxProperty and
            // term.Common when present.
            if (term.UIEx?.ComboBoxProperty != null)
            {
                StringBuilder builder = new StringBuilder();

                ComboBoxProperty prop = term.UIEx!.ComboBoxProperty;

                XAMLUtils.BuildComboBoxProperty(builder, term.Common, prop, true);

                return builder.ToString();

            }

            // The default mirrors the date picker default but with the NormalComboBox style.
            return " Height=\"Auto\" MinHeight=\"0\" MinWidth=\"0\" Padding=\"0\" Width=\"Auto\" Style=\"{StaticResource NormalComboBox}\"";
        }

        /// <summary>
        /// DisplayTerm(UIEx)からAddColumnCheckで扱うCheckBoxのXAML用プロパティを取得する。
        /// </summary>
        /// <param name="term"></param>
        /// <returns>XAMLプロパティ文字列</returns>
        private static (string PropertyString, string Content) GridCheckBoxXAMLProperty(DisplayTerm term)
        {
            // Returns both the attribute text and the CheckBox content, because the check
            // templates place content between the tags instead of in an attribute.
            if (term.UIEx?.CheckBoxProperty != null)
            {
                StringBuilder builder = new StringBuilder();
                string content = "";


                CheckBoxProperty prop = term.UIEx!.CheckBoxProperty;

                // content starts empty and is passed by ref, so BuildCheckBoxProperty can set the
                // label text; if it does not, the CheckBox keeps no content.
                XAMLUtils.BuildCheckBoxProperty(builder, term.Common, ref content, prop, true);

                return (builder.ToString(), content);
            }

            // The default centers the box in both directions, has no style resource and no
            // content.
            return ($" Height=\"Auto\" MinHeight=\"0\" MinWidth=\"0\" Padding=\"0\" Width=\"Auto\" HorizontalAlignment=\"Center\" VerticalAlignment=\"Center\"", "");
        }
    }
}
