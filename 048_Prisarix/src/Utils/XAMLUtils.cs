/*
 * Turns the settings objects of display terms into XAML text. The Build*Property methods each
 * append space-led name="value" pairs to a StringBuilder the caller owns. They skip unset strings
 * and sizes so the control keeps its own default, and pass ExProperty through as raw text. Where
 * present, the isFlexGridUse flag swaps stored sizes for Auto widths and heights with zero
 * minimums. GetButtonProperties and the two time-span methods return whole pieces of element
 * markup, sharing GetReadOnlyBinding for the path and read-only state and AddIMEMode for
 * input-method attributes. GetConverter and IsSystemTerm stand apart as lookups on a single term.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using System.Text;

namespace Prisarix.Utils
{
    using IMETypes = Prisarix.Core.BaseTerm.IMETypes;
    using ConverterTypes = Prisarix.Core.BaseTerm.ConverterTypes;

    /// <summary>
    /// Holds no fields, so nothing is cached between calls and they can be made in any order; the
    /// only state that carries across calls is the StringBuilder a caller passes in and keeps
    /// appending to.
    /// </summary>
    public static class XAMLUtils
    {
        /// <summary>
        /// Every attribute starts with a space, so the result can follow an element name such as
        /// "&lt;TextBlock" directly. FontSize and LineHeight need a positive number, while Width,
        /// Height and MinWidth are written for any value that is not NaN, zero included.
        /// </summary>
        public static void BuildTextBlockProperty(StringBuilder property, TextBlockProperty p)
        {
            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }

            if (!string.IsNullOrEmpty(p.FontFamily))
            {
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            // A FontSize of 12 gives FontSize="12"; NaN, 0 or a negative size writes nothing, so
            // the element keeps its default or inherited size.
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            {
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            // FontStretch, FontStyle and FontWeight are written whatever they hold, so the values
            // in p become local values and replace any font settings the element would otherwise
            // inherit.
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }
            if (!double.IsNaN(p.LineHeight) && p.LineHeight > 0)
            {
                property.Append($" LineHeight=\"{p.LineHeight}\"");
            }
            property.Append($" Padding=\"{p.Padding}\"");
            property.Append($" TextAlignment=\"{p.TextAlignment}\"");
            property.Append($" TextTrimming=\"{p.TextTrimming}\"");
            property.Append($" TextWrapping=\"{p.TextWrapping}\"");
            property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
            // Width and Height drop out only when NaN, which is what WPF treats as Auto; a Width
            // of 0 is written and collapses the element.
            if (!double.IsNaN(p.Width))
            {
                property.Append($" Width=\"{p.Width}\"");
            }
            if (!double.IsNaN(p.Height))
            {
                property.Append($" Height=\"{p.Height}\"");
            }
            property.Append($" Margin=\"{p.Margin}\"");
            if (!double.IsNaN(p.MinWidth))
            {
                property.Append($" MinWidth=\"{p.MinWidth}\"");
            }
            // The doubled braces are literal braces in the interpolated string, so a Style of
            // "Title" becomes Style="{StaticResource Title}"; that resource has to be reachable
            // where the XAML is loaded or loading fails.
            if (!string.IsNullOrEmpty(p.Style))
            {
                property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
            }
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            // ExProperty is inserted verbatim after a space, so it must already be complete
            // attribute text; if it names an attribute written above, the element carries a
            // duplicate attribute and the XAML will not parse.
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
        }

        /// <summary>
        /// Same pattern as BuildTextBlockProperty, for a TextBox. The max and min sizes are guarded
        /// by MainUtils.IsDoubleNumber instead of a NaN test, and MaxLength, MaxLines, MinLines,
        /// Opacity and AcceptsReturn are always written from p.
        /// </summary>
        public static void BuildTextBoxProperty(StringBuilder property, CommonProperty c, TextBoxProperty p, bool isFlexGridUse = false)
        {
            property.Append($" AcceptsReturn=\"{p.AcceptsReturn}\"");
            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }
            if (!string.IsNullOrEmpty(p.BorderBrushS))
            {
                property.Append($" BorderBrush=\"{p.BorderBrushS}\"");
            }
            // BorderThickness is written even when unset, so the value in p replaces whatever
            // thickness a style would supply.
            property.Append($" BorderThickness=\"{p.BorderThickness}\"");
            if (!string.IsNullOrEmpty(p.FontFamily))
            {
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            {
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }
            property.Append($" HorizontalAlignment=\"{p.HorizontalAlignment}\"");
            property.Append($" HorizontalContentAlignment=\"{p.HorizontalContentAlignment}\"");
            property.Append($" Margin=\"{p.Margin}\"");
            if (MainUtils.IsDoubleNumber(p.MaxHeight))
            {
                property.Append($" MaxHeight=\"{p.MaxHeight}\"");
            }
            
            // MaxLength and MaxLines are always written; whatever p holds, its default included,
            // becomes the TextBox limit.
            property.Append($" MaxLength=\"{p.MaxLength}\"");
            property.Append($" MaxLines=\"{p.MaxLines}\"");
            if (MainUtils.IsDoubleNumber(p.MaxWidth))
            {
                property.Append($" MaxWidth=\"{p.MaxWidth}\"");
            }
            // In a FlexGrid cell the cell sets the size, so the stored MinHeight and MinWidth are
            // ignored and Auto and 0 are written instead. Each of these attributes appears in only
            // one branch, so none of them is written twice.
            if (isFlexGridUse)
            {
                property.Append(" Height=\"Auto\"");
                property.Append(" MinHeight=\"0\"");
                property.Append(" MinWidth=\"0\"");
                property.Append(" Width=\"Auto\"");
            }
            else
            {
                if (MainUtils.IsDoubleNumber(p.MinHeight))
                {
                    property.Append($" MinHeight=\"{p.MinHeight}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinWidth))
                {
                    property.Append($" MinWidth=\"{p.MinWidth}\"");
                }
            }
            property.Append($" VerticalContentAlignment=\"{p.VerticalContentAlignment}\"");
            property.Append($" MinLines=\"{p.MinLines}\"");
            // Name is written only when set; a Name that repeats another in the same XAML
            // namescope makes loading fail.
            if (!string.IsNullOrEmpty(p.Name))
            {
                property.Append($" Name=\"{p.Name}\"");
            }
            property.Append($" Opacity=\"{p.Opacity}\"");
            if (!string.IsNullOrEmpty(p.OpacityMaskS))
            {
                property.Append($" OpacityMask=\"{p.OpacityMaskS}\"");
            }
            // Padding comes after the size branch for a TextBox, so unlike the other controls it
            // keeps p.Padding even inside a FlexGrid.
            property.Append($" Padding=\"{p.Padding}\"");
            if (!string.IsNullOrEmpty(p.Style))
            {
                property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
            }
            if (!string.IsNullOrEmpty(p.Tag))
            {
                property.Append($" Tag=\"{p.Tag}\"");
            }
            property.Append($" TextAlignment=\"{p.TextAlignment}\"");
            property.Append($" TextWrapping=\"{p.TextWrapping}\"");
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
        }
        /// <summary>
        /// Writes DatePicker attributes, including the date and time formats, the date limits and
        /// the minimum widths of the date part and the time editor. AllowNull, DateFormat,
        /// EditMode, FirstDayOfWeek, MaxDate, MinDate and TimeFormat are always written, while the
        /// two custom formats appear only when non-empty.
        /// </summary>
        public static void BuildDatePickerProperty(StringBuilder property, CommonProperty c, DatePickerProperty p, bool isFlexGridUse = false)
        {
            property.Append($" AllowNull=\"{p.AllowNull}\"");
            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }

            if (!string.IsNullOrEmpty(p.BorderBrushS))
            {
                property.Append($" BorderBrush=\"{p.BorderBrushS}\"");
            }
            property.Append($" BorderThickness=\"{p.BorderThickness}\"");
            if (!string.IsNullOrEmpty(p.CustomDateFormat))
            { 
                property.Append($" CustomDateFormat=\"{p.CustomDateFormat}\"");
            }
            if (!string.IsNullOrEmpty(p.CustomTimeFormat))
            { 
                property.Append($" CustomTimeFormat=\"{p.CustomTimeFormat}\"");
            }
            property.Append($" DateFormat=\"{p.DateFormat}\"");
            property.Append($" EditMode=\"{p.EditMode}\"");
            property.Append($" FirstDayOfWeek=\"{p.FirstDayOfWeek}\"");
            if (!string.IsNullOrEmpty(p.FontFamily))
            { 
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            { 
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }
            // Padding sits inside this branch: the FlexGrid path forces Padding="0" and the other
            // path writes p.Padding. Moving it out of the branch would write Padding twice.
            if (isFlexGridUse)
            {
                property.Append(" Height=\"Auto\"");
                property.Append(" MinHeight=\"0\"");
                property.Append(" MinWidth=\"0\"");
                property.Append(" Padding=\"0\"");
                property.Append(" Width=\"Auto\"");
            }
            else
            {
                if (MainUtils.IsDoubleNumber(p.MinHeight))
                {
                    property.Append($" MinHeight=\"{p.MinHeight}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinWidth))
                {
                    property.Append($" MinWidth=\"{p.MinWidth}\"");
                }
                property.Append($" Padding=\"{p.Padding}\"");
            }
            property.Append($" HorizontalAlignment=\"{p.HorizontalAlignment}\"");
            property.Append($" HorizontalContentAlignment=\"{p.HorizontalContentAlignment}\"");
            property.Append($" Margin=\"{p.Margin}\"");
            property.Append($" MaxDate=\"{p.MaxDate}\"");
            if (MainUtils.IsDoubleNumber(p.MaxHeight))
            { 
                property.Append($" MaxHeight=\"{p.MaxHeight}\"");
            }
            if (MainUtils.IsDoubleNumber(p.MaxWidth))
            { 
                property.Append($" MaxWidth=\"{p.MaxWidth}\"");
            }
            property.Append($" MinDate=\"{p.MinDate}\"");
            // The widths of the date part and the time editor get the same IsDoubleNumber guard as
            // the other sizes, so an unset width leaves the control's own default.
            if (MainUtils.IsDoubleNumber(p.MinDatePickerWidth))
            { 
                property.Append($" MinDatePickerWidth=\"{p.MinDatePickerWidth}\"");
            }
            if (MainUtils.IsDoubleNumber(p.MinTimeEditorWidth))
            { 
                property.Append($" MinTimeEditorWidth=\"{p.MinTimeEditorWidth}\"");
            }
            if (!string.IsNullOrEmpty(p.MouseOverBorderBrushS))
            {
                property.Append($" MouseOverBorderBrush=\"{p.MouseOverBorderBrushS}\"");
            }
            if (!string.IsNullOrEmpty(p.Name))
            {
                property.Append($" Name=\"{p.Name}\"");
            }
            property.Append($" Opacity=\"{p.Opacity}\"");
            if (!string.IsNullOrEmpty(p.OpacityMaskS))
            {
                property.Append($" OpacityMask=\"{p.OpacityMaskS}\"");
            }
            // SeparatorWidth gets the same guard and is left out when the check fails.
            if (MainUtils.IsDoubleNumber(p.SeparatorWidth))
            { 
                property.Append($" SeparatorWidth=\"{p.SeparatorWidth}\"");
            }
            if (!string.IsNullOrEmpty(p.Style))
            {
                property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
            }
            if (!string.IsNullOrEmpty(p.Tag))
            {
                property.Append($" Tag=\"{p.Tag}\"");
            }
            property.Append($" TimeFormat=\"{p.TimeFormat}\"");
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
            property.Append($" VerticalContentAlignment=\"{p.VerticalContentAlignment}\"");
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
        }
        /// <summary>
        /// Appends CheckBox attributes and also hands back, through the ref parameter sizeScale, a
        /// separate LayoutTransform block. That block uses property element syntax, so it has to go
        /// inside the element's body rather than its start tag.
        /// </summary>
        public static void BuildCheckBoxProperty(StringBuilder property, CommonProperty c, ref string sizeScale, CheckBoxProperty p, bool isFlexGridUse = false)
        {
            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }
            if (!string.IsNullOrEmpty(p.BorderBrushS))
            {
                property.Append($" BorderBrush=\"{p.BorderBrushS}\"");
            }
            property.Append($" BorderThickness=\"{p.BorderThickness}\"");
            // Content is written as an attribute, so the caption is plain text and is left out
            // entirely when empty.
            if (!string.IsNullOrEmpty(p.Content))
            {
                property.Append($" Content=\"{p.Content}\"");
            }

            if (!string.IsNullOrEmpty(p.FontFamily))
            {
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            {
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }
            property.Append($" HorizontalContentAlignment=\"{p.HorizontalContentAlignment}\"");
            property.Append($" Margin=\"{p.Margin}\"");
            if (MainUtils.IsDoubleNumber(p.MaxHeight))
            {
                property.Append($" MaxHeight=\"{p.MaxHeight}\"");
            }
            if (MainUtils.IsDoubleNumber(p.MaxWidth))
            {
                property.Append($" MaxWidth=\"{p.MaxWidth}\"");
            }
            if (!string.IsNullOrEmpty(p.Name))
            {
                property.Append($" Name=\"{p.Name}\"");
            }

            property.Append($" Opacity=\"{p.Opacity}\"");
            if (!string.IsNullOrEmpty(p.OpacityMaskS))
            {
                property.Append($" OpacityMask=\"{p.OpacityMaskS}\"");
            }
            if (!string.IsNullOrEmpty(p.Tag))
            {
                property.Append($" Tag=\"{p.Tag}\"");
            }
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            property.Append($" VerticalContentAlignment=\"{p.VerticalContentAlignment}\"");
            // Here ExProperty is written before the size and alignment attributes below, so an
            // ExProperty that names any of those also yields a duplicate attribute.
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
            // In a FlexGrid cell the checkbox is centred and the stored alignments and Style are
            // left out. HorizontalAlignment, VerticalAlignment and Style appear only in these two
            // branches, so each is written at most once.
            if (isFlexGridUse)
            {
                property.Append(" Height=\"Auto\"");
                property.Append(" MinHeight=\"0\"");
                property.Append(" MinWidth=\"0\"");
                property.Append(" Padding=\"0\"");
                property.Append(" Width=\"Auto\"");
                property.Append(" HorizontalAlignment=\"Center\"");
                property.Append(" VerticalAlignment=\"Center\"");
            }
            else
            {
                if (MainUtils.IsDoubleNumber(p.MinHeight))
                {
                    property.Append($" MinHeight=\"{p.MinHeight}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinWidth))
                {
                    property.Append($" MinWidth=\"{p.MinWidth}\"");
                }
                property.Append($" Padding=\"{p.Padding}\"");
                property.Append($" HorizontalAlignment=\"{p.HorizontalAlignment}\"");
                property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
                if (!string.IsNullOrEmpty(p.Style))
                {
                    property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
                }
            }

            // A SizeScale of 1.5 sets sizeScale to a LayoutTransform with ScaleX and ScaleY of
            // 1.5. NaN or exactly 1 leaves sizeScale untouched, so whatever the caller passed in
            // comes back unchanged.
            if (!double.IsNaN(p.SizeScale) && p.SizeScale != 1)
            {
                sizeScale = $"<CheckBox.LayoutTransform><ScaleTransform ScaleX=\"{p.SizeScale}\" ScaleY=\"{p.SizeScale}\" /></CheckBox.LayoutTransform>";
            }
        }
        /// <summary>
        /// Appends Button attributes. Outside a FlexGrid the Width comes from the term's
        /// DetailFieldWidth in c rather than from p, and Height is written for any value that is
        /// not NaN.
        /// </summary>
        public static void BuildButtonProperty(StringBuilder property, CommonProperty c, ButtonProperty p, bool isFlexGridUse = false)
        {
            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }
            if (!string.IsNullOrEmpty(p.BorderBrushS))
            {
                property.Append($" BorderBrush=\"{p.BorderBrushS}\"");
            }
            property.Append($" BorderThickness=\"{p.BorderThickness}\"");
            if (!string.IsNullOrEmpty(p.FontFamily))
            {
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            {
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }

            if (isFlexGridUse)
            {
                property.Append(" Height=\"Auto\"");
                property.Append(" MinHeight=\"0\"");
                property.Append(" MinWidth=\"0\"");
                property.Append(" Padding=\"0\"");
                property.Append(" Width=\"Auto\"");
            }
            else
            {
                if (!double.IsNaN(p.Height))
                {
                    property.Append($" Height=\"{p.Height}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinHeight))
                {
                    property.Append($" MinHeight=\"{p.MinHeight}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinWidth))
                {
                    property.Append($" MinWidth=\"{p.MinWidth}\"");
                }
                property.Append($" Padding=\"{p.Padding}\"");
                // The width shared by detail fields sets the button width here, so a NaN
                // DetailFieldWidth leaves the width to layout.
                if (!double.IsNaN(c.DetailFieldWidth))
                {
                    property.Append($" Width=\"{c.DetailFieldWidth}\"");
                }
            }
            property.Append($" HorizontalAlignment=\"{p.HorizontalAlignment}\"");
            property.Append($" HorizontalContentAlignment=\"{p.HorizontalContentAlignment}\"");
            property.Append($" Margin=\"{p.Margin}\"");
            if (MainUtils.IsDoubleNumber(p.MaxHeight))
            {
                property.Append($" MaxHeight=\"{p.MaxHeight}\"");
            }
            if (MainUtils.IsDoubleNumber(p.MaxWidth))
            {
                property.Append($" MaxWidth=\"{p.MaxWidth}\"");
            }
            if (!string.IsNullOrEmpty(p.Name))
            {
                property.Append($" Name=\"{p.Name}\"");
            }
            property.Append($" Opacity=\"{p.Opacity}\"");
            if (!string.IsNullOrEmpty(p.OpacityMaskS))
            {
                property.Append($" OpacityMask=\"{p.OpacityMaskS}\"");
            }
            if (!string.IsNullOrEmpty(p.Style))
            {
                property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
            }
            if (!string.IsNullOrEmpty(p.Tag))
            {
                property.Append($" Tag=\"{p.Tag}\"");
            }
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
            property.Append($" VerticalContentAlignment=\"{p.VerticalContentAlignment}\"");
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
        }

        /// <summary>
        /// Produces the three pieces of a button's markup: controlProperty for the Button start
        /// tag, viewbox for an optional vector icon and textblock for its caption. Each piece is an
        /// empty string when not needed, and viewbox and textblock can both be filled, giving an
        /// icon and a caption together.
        /// </summary>
        internal static void GetButtonProperties(DisplayTerm term, out string controlProperty, out string viewbox, out string textblock, bool isFlexGridUse = false)
        {
            var propertySb = new StringBuilder();
            if (term.UIEx?.ButtonProperty != null)
            {
                var p = term.UIEx.ButtonProperty;
                BuildButtonProperty(propertySb, term.Common, p, isFlexGridUse);
            }
            else
            {
                // Without a ButtonProperty, only a Width and the DetailFlatNormalButton style are
                // written, so every other value comes from that style or the control defaults.
                if (!double.IsNaN(term.Common.DetailFieldWidth))
                {
                    propertySb.Append($" Width=\"{term.Common.DetailFieldWidth}\"");
                }
                propertySb.Append(" Style=\"{StaticResource DetailFlatNormalButton}\"");
            }
            controlProperty = propertySb.ToString();
            var textblockProperty = GridOrDetailTextBlockXAMLProperty(term);
            viewbox = "";
            // The icon is built only when Path holds geometry data. With IconWidth 16, IconHeight
            // NaN and an empty FillS, the result is a Viewbox with Width="16" that wraps a Path
            // with that data and no Fill; the blank slots leave extra spaces, which XAML ignores.
            if (!string.IsNullOrEmpty(term.UIEx?.ButtonProperty?.Path))
            {
                var iconWidth = double.IsNaN(term.UIEx.ButtonProperty.IconWidth) ? "" : $"Width=\"{term.UIEx.ButtonProperty.IconWidth}\"";
                var iconHeight = double.IsNaN(term.UIEx.ButtonProperty.IconHeight) ? "" : $"Height=\"{term.UIEx.ButtonProperty.IconHeight}\"";
                var fill = string.IsNullOrEmpty(term.UIEx.ButtonProperty.FillS) ? "" : $"Fill=\"" + term.UIEx.ButtonProperty.FillS + "\"";
                viewbox = $"<Viewbox {iconWidth} {iconHeight}>\r\n<Path Data=\"{term.UIEx.ButtonProperty.Path}\" {fill} />\r\n</Viewbox>";
            }
            // A configured TextBlockProperty always gives a caption, even next to an icon. With no
            // TextBlockProperty, the caption is a centred plain TextBlock unless an icon path is
            // set, and in that case the button shows the icon only.
            if (term.UIEx?.TextBlockProperty != null)
            {
                // SecurityElement.Escape replaces <, >, &, " and ' with XML entities, so a Title
                // holding quotes or angle brackets stays inside the Text attribute.
                textblock = $"<TextBlock Text=\"{System.Security.SecurityElement.Escape(term.Title)}\"{textblockProperty} />";
            }
            else if (string.IsNullOrEmpty(term.UIEx?.ButtonProperty?.Path))
            {
                // The closing quote and the VerticalAlignment text are concatenated inside the
                // braces, so a Title of "Save" gives <TextBlock Text="Save"
                // VerticalAlignment="Center" />.
                textblock = $"<TextBlock Text=\"{System.Security.SecurityElement.Escape(term.Title) + "\" VerticalAlignment=\"Center\" />"}";
            }
            else
            {
                textblock = "";
            }
        }


        /// <summary>
        /// Returns the caption's attribute text: the full TextBlockProperty attributes when they
        /// are configured, and otherwise only the NormalButtonTextBlock style.
        /// </summary>
        private static string GridOrDetailTextBlockXAMLProperty(DisplayTerm term)
        {
            if (term.UIEx?.TextBlockProperty != null)
            {
                var textblockSB = new StringBuilder();
                var p = term.UIEx.TextBlockProperty;
                BuildTextBlockProperty(textblockSB, p);
                return textblockSB.ToString();
            }
            else
            {
                return " Style=\"{StaticResource NormalButtonTextBlock}\"";
            }
        }
        /// <summary>
        /// Follows the DatePicker builder for a ComboBox: FlexGrid use forces Auto sizes, zero
        /// minimums and zero Padding, and otherwise the stored minimums and Padding are written.
        /// </summary>
        public static void BuildComboBoxProperty(StringBuilder property, CommonProperty c, ComboBoxProperty p, bool isFlexGridUse = false)
        {

            if (!string.IsNullOrEmpty(p.BackgroundS))
            {
                property.Append($" Background=\"{p.BackgroundS}\"");
            }
            if (!string.IsNullOrEmpty(p.BorderBrushS))
            {
                property.Append($" BorderBrush=\"{p.BorderBrushS}\"");
            }
            property.Append($" BorderThickness=\"{p.BorderThickness}\"");
            if (!string.IsNullOrEmpty(p.FontFamily))
            {
                property.Append($" FontFamily=\"{p.FontFamily}\"");
            }
            if (!double.IsNaN(p.FontSize) && p.FontSize > 0)
            {
                property.Append($" FontSize=\"{p.FontSize}\"");
            }
            property.Append($" FontStretch=\"{p.FontStretch}\"");
            property.Append($" FontStyle=\"{p.FontStyle}\"");
            property.Append($" FontWeight=\"{p.FontWeight}\"");
            if (!string.IsNullOrEmpty(p.ForegroundS))
            {
                property.Append($" Foreground=\"{p.ForegroundS}\"");
            }
            if (isFlexGridUse)
            {
                property.Append(" Height=\"Auto\"");
                property.Append(" MinHeight=\"0\"");
                property.Append(" MinWidth=\"0\"");
                property.Append(" Padding=\"0\"");
                property.Append(" Width=\"Auto\"");
            }
            else
            {
                if (MainUtils.IsDoubleNumber(p.MinHeight))
                {
                    property.Append($" MinHeight=\"{p.MinHeight}\"");
                }
                if (MainUtils.IsDoubleNumber(p.MinWidth))
                {
                    property.Append($" MinWidth=\"{p.MinWidth}\"");
                }
                property.Append($" Padding=\"{p.Padding}\"");
            }
            property.Append($" HorizontalAlignment=\"{p.HorizontalAlignment}\"");
            property.Append($" HorizontalContentAlignment=\"{p.HorizontalContentAlignment}\"");
            property.Append($" Margin=\"{p.Margin}\"");
            if (MainUtils.IsDoubleNumber(p.MaxHeight))
            {
                property.Append($" MaxHeight=\"{p.MaxHeight}\"");
            }
            if (MainUtils.IsDoubleNumber(p.MaxWidth))
            {
                property.Append($" MaxWidth=\"{p.MaxWidth}\"");
            }
            if (!string.IsNullOrEmpty(p.Name))
            {
                property.Append($" Name=\"{p.Name}\"");
            }

            property.Append($" Opacity=\"{p.Opacity}\"");
            if (!string.IsNullOrEmpty(p.OpacityMaskS))
            {
                property.Append($" OpacityMask=\"{p.OpacityMaskS}\"");
            }
            if (!string.IsNullOrEmpty(p.Style))
            {
                property.Append($" Style=\"{{StaticResource {p.Style}}}\"");
            }
            if (!string.IsNullOrEmpty(p.ToolTip))
            {
                property.Append($" ToolTip=\"{p.ToolTip}\"");
            }
            property.Append($" VerticalAlignment=\"{p.VerticalAlignment}\"");
            property.Append($" VerticalContentAlignment=\"{p.VerticalContentAlignment}\"");
            if (!string.IsNullOrEmpty(p.ExProperty))
            {
                property.Append($" {p.ExProperty}");
            }
        }

        /// <summary>
        /// Builds a whole TextBox element, or a TextBlock when isTextBlock is set, whose Text is a
        /// Binding through TimeSpanToStringConverter. The TextBox form adds a TimeSpanTextBoxRule
        /// under Binding.ValidationRules, with the editor's Max, Min and IsShortTime as its
        /// attributes. The TextBlock form is display-only, with no IME attributes, read-only flag
        /// or rule.
        /// </summary>
        public static string GetTimeEditorTextBoxXAML(DisplayTerm term, string controlProperty, bool isFlexGridUse = false, bool isTextBlock = false)
        {
            // As in GetTimeSpanTextBox, these are separate quoted Binding attributes, because
            // here the Binding is written in element syntax.
            var target = string.IsNullOrEmpty(term.TargetNullValue) ? "" : $" TargetNullValue=\"{term.TargetNullValue}\"";
            var fallback = string.IsNullOrEmpty(term.FallbackValue) ? "" : $" FallbackValue=\"{term.FallbackValue}\"";

            // term.UIEx and its TimeEditorProperty are read with no null check, so this method
            // needs a term that has a time editor configured; otherwise a NullReferenceException
            // is thrown.
            TimeEditorProperty p = term.UIEx.TimeEditorProperty;

            // StringFormat is passed as the ConverterParameter, so the converter shapes the text
            // rather than the Binding's own StringFormat; with no StringFormat the Converter
            // attribute stands alone. The utils: prefix has to be mapped in the XAML this text
            // ends up in, or loading fails.
            string converterParameter = !string.IsNullOrEmpty(term.StringFormat) ? $" ConverterParameter=\"{term.StringFormat}\"" : "";
            string converter = $"Converter=\"{{utils:TimeSpanToStringConverter}}\"" + converterParameter;

            // max gathers every attribute of the rule, each with a leading space. Max and Min are
            // added only when non-null and IsShortTime always, so the rule element always has at
            // least that one attribute.
            var max = "";
            if (p.Max != null)
            {
                max = $" Max=\"{p.Max}\"";
            }
            if (p.Min != null)
            {
                max += $" Min=\"{p.Min}\"";
            }
            max += $" IsShortTime=\"{p.IsShortTime}\"";
            var (readOnly, path) = GetReadOnlyBinding(term, isFlexGridUse);

            string body;
            if (isTextBlock)
            {
                body = $"<TextBlock\r\n                    {controlProperty}>\r\n                    <TextBlock.Text>\r\n                        <Binding\r\n                            {converter}\r\n                            Path=\"{path}\"{target}{fallback}>\r\n                        </Binding>\r\n                    </TextBlock.Text>\r\n                </TextBlock>";
            }
            else
            {
                // The IME attributes come first in the start tag, then controlProperty, then
                // readOnly. Each of these is either empty or starts with a space, so they join
                // without separators.
                var ime = AddIMEMode(term);

                body = $"<TextBox\r\n                    {ime}{controlProperty}{readOnly}>\r\n                    <TextBox.Text>\r\n                        <Binding\r\n                            {converter}\r\n                            Path=\"{path}\"{target}{fallback}>\r\n                            <Binding.ValidationRules>\r\n                                <utils:TimeSpanTextBoxRule{max}/>\r\n                            </Binding.ValidationRules>\r\n                        </Binding>\r\n                    </TextBox.Text>\r\n                </TextBox>";
            }
            return body;
        }
        /// <summary>
        /// Builds the same TextBox or TextBlock as GetTimeEditorTextBoxXAML with the same converter
        /// and parameter, but it reads no TimeEditorProperty and adds no validation rule, so
        /// term.UIEx is not touched here.
        /// </summary>
        public static string GetTimeSpanTextBox(DisplayTerm term, string controlProperty, bool isFlexGridUse = false, bool isTextBlock = false)
        {
            // Quoted Binding attributes, as in GetTimeEditorTextBoxXAML: the Binding here is
            // written in element syntax too.
            var target = string.IsNullOrEmpty(term.TargetNullValue) ? "" : $" TargetNullValue=\"{term.TargetNullValue}\"";
            var fallback = string.IsNullOrEmpty(term.FallbackValue) ? "" : $" FallbackValue=\"{term.FallbackValue}\"";

            var (readOnly, path) = GetReadOnlyBinding(term, isFlexGridUse);
            string converterParameter = !string.IsNullOrEmpty(term.StringFormat) ? $" ConverterParameter=\"{term.StringFormat}\"" : "";
            string body;
            if (isTextBlock)
            {
                body = $"<TextBlock\r\n                    {controlProperty}>\r\n                    <TextBlock.Text>\r\n                        <Binding\r\n                            Converter=\"{{utils:TimeSpanToStringConverter}}\"\r\n                            {converterParameter}\r\n                            Path =\"{path}\"{target}{fallback}>\r\n                        </Binding>\r\n                    </TextBlock.Text>\r\n                </TextBlock>";
            }
            else
            {
                var ime = AddIMEMode(term);

                body = $"<TextBox\r\n                    {ime}{controlProperty}{readOnly}>\r\n                    <TextBox.Text>\r\n                        <Binding\r\n                            Converter=\"{{utils:TimeSpanToStringConverter}}\"\r\n                            {converterParameter}\r\n                            Path =\"{path}\"{target}{fallback}>\r\n                         </Binding>\r\n                    </TextBox.Text>\r\n                </TextBox>";
            }
            return body;
        }
        /// <summary>
        /// Returns the IsReadOnly attribute text and the binding path for a term. A term marked
        /// IsReadOnly gets IsReadOnly="True" whether or not it is in a FlexGrid, and the branch
        /// below decides the rest.
        /// </summary>
        private static (string readOnly, string path) GetReadOnlyBinding(DisplayTerm term, bool isFlexGridUse)
        {
            string readOnly;
            string path;
            if (isFlexGridUse)
            {
                // An editable term inside a FlexGrid binds IsReadOnly to
                // DataContext.IsReadOnly.Value of the nearest enclosing c1:FlexGrid found through
                // RelativeSource, so the c1 prefix must be mapped in the target XAML.
                readOnly = term.Common.IsReadOnly ? " IsReadOnly=\"True\"" : " IsReadOnly=\"{Binding DataContext.IsReadOnly.Value, RelativeSource={RelativeSource AncestorType={x:Type c1:FlexGrid}}}\"";

                // In a FlexGrid the path is used as it stands, and a null Path becomes an empty
                // string.
                path = term.Path ?? "";
            }

            else
            {
                readOnly = term.Common.IsReadOnly ? " IsReadOnly=\"True\"" : "";
                // Outside a FlexGrid the path is prefixed, so Path "Name" becomes "Info.Name" and
                // a null Path gives "Info."; an editable term gets no IsReadOnly attribute there.
                path = "Info." + term.Path;
            }
            return (readOnly, path);
        }

        /// <summary>
        /// Maps the term's IMEType to InputMethod attributes. Inherit and NoControl give no
        /// attributes at all. Disable turns the IME off entirely. Every other value enables the IME.
        /// </summary>
        public static string AddIMEMode(DisplayTerm data)
        {
            var ime = "";
            var mode = "";
            // Each case either returns at once or sets ime and optionally mode, and the two
            // endings below turn them into attribute text. Katakana, for example, gives
            // IsInputMethodEnabled "True", PreferredImeState "On" and PreferredImeConversionMode
            // "Katakana,FullShape".
            switch (data.IMEType)
            {
                // NoControl leaves the IME as it is, so it gets no attributes either.
                case IMETypes.NoControl:
                case IMETypes.Inherit:
                    return "";
                case IMETypes.On:
                    ime = "On";
                    break;
                case IMETypes.Off:
                    ime = "Off";
                    break;
                case IMETypes.Disable:
                    // Returns straight away, so no preferred state or conversion mode is written
                    // next to the disabled flag.
                    return " InputMethod.IsInputMethodEnabled =\"False\"";
                case IMETypes.Hiragana:
                    ime = "On";
                    mode = "FullShape,Native";
                    break;
                case IMETypes.Katakana:
                    ime = "On";
                    mode = "Katakana,FullShape";
                    break;
                case IMETypes.KatakanaHalf:
                    ime = "On";
                    mode = "Katakana,Native";
                    break;
                case IMETypes.AlphaFull:
                    ime = "On";
                    mode = "Alphanumeric,FullShape";
                    break;
                case IMETypes.Alpha:
                    ime = "On";
                    mode = "Alphanumeric";
                    break;
                // Uses the term type to decide. Text terms get the IME off. Any other term type
                // gets native full-width input, the same as Hiragana.
                case IMETypes.Auto:
                    if (data.TermType == TermTypes.Text)
                    {
                        ime = "Off";
                    }
                    else
                    {
                        ime = "On";
                        mode = "FullShape,Native";
                    }
                    break;
                default:
                    break;
            }
            // Without a mode only the enabled flag and PreferredImeState are written, as for On,
            // Off and Auto on a Text term.
            if (string.IsNullOrEmpty(mode))
            {
                return $" InputMethod.IsInputMethodEnabled =\"True\" InputMethod.PreferredImeState=\"{ime}\"";
            }
            // The mode is a comma-separated list, which XAML reads as a combination of
            // ImeConversionModeValues flags.
            return $" InputMethod.IsInputMethodEnabled =\"True\" InputMethod.PreferredImeState=\"{ime}\" InputMethod.PreferredImeConversionMode=\"{mode}\"";
        }

        /// <summary>
        /// Returns a Converter clause to be appended inside a Binding markup extension, starting
        /// with ", ". It applies only to Text terms. Any other term type, or no converter (None),
        /// returns "".
        /// </summary>
        public static string GetConverter(DisplayTerm displayTerm)
        {
            if (displayTerm.TermType != TermTypes.Text)
            {
                return "";
            }
            // Common is checked for null only here; the switch below reads Common.ConverterType
            // directly.
            if (displayTerm.Common?.ConverterType == ConverterTypes.None)
            {
                return "";
            }
            string param = "";
            string converterName = "";
            // Every character-width and kana option goes through GeneralConverter, with the enum
            // name as the parameter. For example, ToHankaku gives ConverterParameter='ToHankaku'.
            // The WithParameter option passes the configured parameter instead.
            switch (displayTerm.Common.ConverterType)
            {
                case ConverterTypes.WithParameter:
                    converterName = "GeneralConverter";
                    param = displayTerm.Common.ConverterParameter;
                    break;
                case ConverterTypes.ToHiragana:
                case ConverterTypes.ToKatakana:
                case ConverterTypes.ToHankaku:
                case ConverterTypes.ToZenkaku:
                case ConverterTypes.ToHankakuKana:
                case ConverterTypes.ToZenkakuKana:
                    converterName = "GeneralConverter";
                    // ToString gives the enum member's name, and that name is what
                    // GeneralConverter receives as its parameter.
                    param = displayTerm.Common.ConverterType.ToString();
                    break;
                case ConverterTypes.FormedTel:
                    // The phone and postal code formats use their own converters with no
                    // parameter, so only the Converter part is produced: FormedTel gives ",
                    // Converter={converters:TelToFormedTelConverter}".
                    converterName = "TelToFormedTelConverter";
                    break;
                case ConverterTypes.FormedPostalCode:
                    converterName = "FormedPostalCodeConverter";
                    break;
                case ConverterTypes.None:
                default:
                    break;
            }

            // WithParameter with an empty ConverterParameter lands here too, giving a
            // GeneralConverter clause with no parameter. The converters: prefix must be mapped in
            // the target XAML.
            if (string.IsNullOrEmpty(param))
            {
                return $", Converter={{converters:{converterName}}}";

            }
            else
            {
                // The parameter is wrapped in single quotes because the whole Binding sits inside
                // a double-quoted XAML attribute; WithParameter with "X" gives ",
                // Converter={converters:GeneralConverter}, ConverterParameter='X'".
                return $", Converter={{converters:{converterName}}}, ConverterParameter='{param}'";
            }
        }
        /// <summary>
        /// Checks whether a term name is one of the fixed names that the program sets itself
        /// (the audit columns and the base ids).
        /// </summary>
        public static bool IsSystemTerm(TermNames termName)
        {
            // True for exactly these seven names, the three ids and the created and updated
            // stamps, and false for any other TermNames value.
            return termName == TermNames.UpdatedAt ||
                termName == TermNames.UpdatedBy ||
                termName == TermNames.CreatedAt ||
                termName == TermNames.CreatedBy ||
                termName == TermNames.BaseId ||
                termName == TermNames.BaseManyId ||
                termName == TermNames.BaseOneId;
        }
    }
}
