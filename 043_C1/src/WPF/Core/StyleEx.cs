/*
 * Extension helpers that read, write and combine setters on WPF Style objects. Cascade builds a
 * new style by calling Merge on each input, and Merge sends every setter through AddSetter, so a
 * setter merged later replaces earlier ones for the same property. The typed getters read through
 * GetValue, which returns the last matching Setter. The typed setters write through AddSetter, so
 * a value just set is the one the getters return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
  static class StyleEx
  {
    /// <summary>
    /// Styles are merged from last to first, so earlier arguments win. For Cascade(a, b, c) the
    /// merge order is c, b, a, and a's setter for a property replaces any from b or c. style must
    /// not be null, because its TargetType seeds the result; null entries in styles are skipped by
    /// Merge.
    /// </summary>
    public static Style Cascade(this Style style, params Style[] styles)
    {
      var resultStyle = new Style(style.TargetType);
      foreach (var staticStyle in new[] { style }.Concat(styles).Reverse())
      {
        resultStyle.Merge(staticStyle);
      }
      return resultStyle;
    }

    internal static void Merge(this Style style, Style withStyle)
    {
      if (withStyle == null)
        return;

      // The TargetType only narrows. A Control style merged with a Button style becomes Button,
      // while merging a Control style into a Button style keeps Button.
      if (style.TargetType.IsAssignableFrom(withStyle.TargetType))
        style.TargetType = withStyle.TargetType;

      // The base chain is merged first, so withStyle's own setters then replace the setters it
      // inherits.
      if (withStyle.BasedOn != null)
        Merge(style, withStyle.BasedOn);

      foreach (var setter in withStyle.Setters)
        AddSetter(style, setter, true);

      // Triggers are appended in merge order; unlike setters, they are not replaced by property.
      foreach (var trigger in withStyle.Triggers)
        style.Triggers.Add(trigger);

      // When two styles share a resource key, the style merged last wins.
      foreach (var resourceKey in withStyle.Resources.Keys)
        style.Resources[resourceKey] = withStyle.Resources[resourceKey];
    }

    internal static bool Contains(this Style style, DependencyProperty dependencyProperty)
    {
      // Only plain Setters are checked; other SetterBase kinds, such as EventSetter, are ignored.
      foreach (var setter in style.Setters.OfType<Setter>())
      {
        if (setter.Property == dependencyProperty)
        {
          return true;
        }
      }

      return false;
    }

    internal static object GetValue(this Style style, DependencyProperty dependencyProperty)
    {
      if (style != null)
      {
        // The scan runs from the end, so when duplicates exist the most recently added setter
        // wins. A null style or a missing property gives null.
        foreach (var setter in style.Setters.Reverse().OfType<Setter>())
        {
          if (setter.Property == dependencyProperty)
          {
            return setter.Value;
          }
        }
      }

      return null;
    }

    internal static void AddSetter(this Style style, DependencyProperty dependencyProperty, object value, bool replaceExisting = true) => style.AddSetter(new Setter { Property = dependencyProperty, Value = value }, replaceExisting);

    internal static void AddSetter(this Style style, SetterBase setter, bool replaceExisting = true)
    {
      if (replaceExisting && setter is Setter settergetter)
      {
        // The loop runs over a ToList snapshot so that Setters can be changed while it runs, and
        // every matching Setter is removed, not just the first.
        foreach (var existingSetter in style.Setters.OfType<Setter>().ToList())
        {
          if (existingSetter.Property == settergetter.Property)
          {
            style.Setters.Remove(existingSetter);
          }
        }
      }

      // With replaceExisting false, or for a non-Setter entry, this only appends, and GetValue
      // then returns the newest duplicate.
      style.Setters.Add(setter);
    }

    public static Brush GetBackground(this Style style)
    {
      // A missing value or one that is not a Brush gives null here and falls through to the Panel
      // background lookup.
      var brush = style.GetValue(Control.BackgroundProperty) as Brush;
      if (brush != null)
        return brush;

      brush = style.GetValue(Panel.BackgroundProperty) as Brush;
      return brush;
    }

    public static Brush GetForeground(this Style style)
    {
      return style.GetValue(Control.ForegroundProperty) as Brush;
    }

    public static void SetBackground(this Style style, Brush brush)
    {
      style.AddSetter(Control.BackgroundProperty, brush);
    }

    public static void SetForeground(this Style style, Brush brush)
    {
      style.AddSetter(Control.ForegroundProperty, brush);
    }

    public static void SetBorderBrush(this Style style, Brush brush)
    {
      style.AddSetter(Control.BorderBrushProperty, brush);
    }

    public static void SetBorderThickness(this Style style, Thickness thickness)
    {
      style.AddSetter(Control.BorderThicknessProperty, thickness);
    }

    public static void SetPadding(this Style style, Thickness padding)
    {
      style.AddSetter(Control.PaddingProperty, padding);
    }

    public static void SetCornerRadius(this Style style, CornerRadius cornerRadius)
    {
      // Reflection looks for a public static CornerRadiusProperty field on the target type or any
      // base type. If the style, its TargetType or the field is missing, or the field is not a
      // DependencyProperty, nothing is set.
      if (style?.TargetType?.GetField("CornerRadiusProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) is DependencyProperty dependencyProperty)
        style.AddSetter(dependencyProperty, cornerRadius);
    }

    public static void SetPopupStyle(this Style style, Style popupStyle)
    {
      if (style?.TargetType?.GetField("PopupStyleProperty", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) is DependencyProperty dependencyProperty)
        style.AddSetter(dependencyProperty, popupStyle);
    }

    #region C1Font
    /// <summary>
    /// Each getter reads the style when it is invoked. Missing values become a NaN size, a null
    /// family, a Normal weight and FontStyleEx.Normal.
    /// </summary>
    public static C1Font GetFont(this Style style)
    {
      return new C1Font(
        getFontSize: () => style.GetFontSize().GetValueOrDefault(double.NaN),
        getFontFamily: () => style.GetFontFamily(),
        getFontWeight: () => style.GetFontWeight() ?? FontWeights.Normal,
        getFontStyle: () => style.GetFontStyle() ?? FontStyleEx.Normal);
    }

    public static void SetFont(this Style style, C1Font font)
    {
      // Only non-default parts are written. A null family, a size that is not finite or not
      // positive, and a Normal style or weight are skipped, which leaves any existing setter in
      // place instead of resetting it.
      if (font.NativeFontFamily != null)
      {
        style.AddSetter(Control.FontFamilyProperty, font.NativeFontFamily);
      }
      if (font.FontSize.IsFinite() && font.FontSize > 0)
      {
        style.AddSetter(Control.FontSizeProperty, font.FontSize);
      }
      if (font.FontStyle != FontStyleEx.Normal)
      {
        style.AddSetter(Control.FontStyleProperty, font.FontStyle);
      }
      if (font.FontWeight != FontWeights.Normal)
      {
        style.AddSetter(Control.FontWeightProperty, font.FontWeight);
      }
    }

    /// <summary>
    /// The as-cast gives null both when no setter exists and when the stored value is not a double.
    /// </summary>
    public static double? GetFontSize(this Style style) => style.GetValue(Control.FontSizeProperty) as double?;

    public static FontFamily GetFontFamily(this Style style) => style.GetValue(Control.FontFamilyProperty) as FontFamily;

    public static FontWeight? GetFontWeight(this Style style) => style.GetValue(Control.FontWeightProperty) as FontWeight?;

    public static FontStyle? GetFontStyle(this Style style) => style.GetValue(Control.FontStyleProperty) as FontStyle?;
    #endregion C1Font
  }
}
