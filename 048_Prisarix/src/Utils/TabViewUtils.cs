/*
 * Turns a stored TabItemProperty into a WPF Label that carries its colors, sizes, font, alignment
 * and tooltip. Unset values fall back to the Label's own defaults or to the system message font.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;

namespace Prisarix.Utils;

public class TabViewUtils
{
    /// <summary>
    /// TabItemPropetyをControl用のパラメータに変換する
    /// </summary>
    /// <param name="property">タブアイテムのプロパティ</param>
    /// <returns>プロパティを反映させたLabelコンポーネント</returns>
    public Label ConvertTabItemProperty(TabItemProperty? property)
    {
        var label = new Label();

        // A null property gives a plain Label with all defaults.
        if (property == null)
        {
            return label;
        }
        
        // 色
        label.BorderBrush = CoreUtil.GetBrushFromString(property.BorderBrushS);
        label.BorderThickness = property.BorderThickness;
        // Empty color strings fall back to a transparent background and black text.
        label.Background = string.IsNullOrEmpty(property.BackgroundS) ? Brushes.Transparent : Globals.GetSolidColorBrush(property.BackgroundS);
        label.Foreground = string.IsNullOrEmpty(property.ForegroundS) ? Brushes.Black : Globals.GetSolidColorBrush(property.ForegroundS);
        
        // 幅
        if (!(double.IsNaN(property.Height))) label.Height = property.Height;
        // As with Height above, NaN means unset and leaves the Label's own default in place for
        // each size value.
        if (!(double.IsNaN(property.MaxHeight))) label.MaxHeight = property.MaxHeight;
        if (!(double.IsNaN(property.MinHeight))) label.MinHeight = property.MinHeight;
        if (!(double.IsNaN(property.Width))) label.Width = property.Width;
        if (!(double.IsNaN(property.MaxWidth))) label.MaxWidth = property.MaxWidth;
        if (!(double.IsNaN(property.MinWidth))) label.MinWidth = property.MinWidth;
        
        // その他
        if (!double.IsNaN(property.FontSize) && property.FontSize > 0)
        {
            label.FontSize = property.FontSize;
        }
        else
        {
            // A font size that is NaN, zero or negative uses the system message font size instead.
            label.FontSize = SystemFonts.MessageFontSize;
        }
        label.Margin = property.Margin;
        if (!double.IsNaN(property.Opacity))label.Opacity = property.Opacity;
        label.OpacityMask = CoreUtil.GetBrushFromString(property.OpacityMaskS);
        label.Padding =  property.Padding;
        label.FontWeight = CoreUtil.ConvertExFontWeight(property.FontWeight);
        label.FontStretch = CoreUtil.ConvertExFontStretch(property.FontStretch);
        // A non-empty family name is parsed by FontFamilyConverter, and an empty one uses the
        // system message font family.
        label.FontFamily = string.IsNullOrEmpty(property.FontFamily) ? SystemFonts.MessageFontFamily : (FontFamily) new FontFamilyConverter().ConvertFromString(property.FontFamily);
        label.HorizontalAlignment = property.HorizontalAlignment;
        label.HorizontalContentAlignment = property.HorizontalContentAlignment;
        label.VerticalAlignment = property.VerticalAlignment;
        label.VerticalContentAlignment = property.VerticalContentAlignment;
        // A null tooltip is stored as an empty string.
        label.ToolTip = string.IsNullOrEmpty(property.ToolTip) ? "" : property.ToolTip;
        
        return label;
    }
}
