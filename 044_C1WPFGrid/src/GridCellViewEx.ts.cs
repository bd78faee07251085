/*
 * Extension methods on Style that read and add setters for GridCellView dependency properties
 * covering tree indentation, tree lines and validation display. Each getter hands the property to
 * StyleEx.GetValue and casts what it returns, and each setter hands the property and value to
 * StyleEx.AddSetter. The validation properties get getters only.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal static class GridCellViewStyleEx
    {
        public static double GetTreeIndent(this Style style)
        {
            // The unboxing cast throws if the returned object is not a boxed double, so this suits
            // styles known to carry a tree indent value.
            return (double)StyleEx.GetValue(style, GridCellView.TreeIndentProperty);
        }

        public static void SetTreeIndent(this Style style, double treeIndent)
        {
            StyleEx.AddSetter(style, GridCellView.TreeIndentProperty, treeIndent);
        }

        public static Brush GetTreeLinesBrush(this Style style)
        {
            // The as-cast yields null instead of throwing when the stored value is missing or is
            // not a Brush.
            return StyleEx.GetValue(style, GridCellView.TreeLinesBrushProperty) as Brush;
        }

        public static void SetTreeLinesBrush(this Style style, Brush treeLinesBrush)
        {
            StyleEx.AddSetter(style, GridCellView.TreeLinesBrushProperty, treeLinesBrush);
        }

        public static IEnumerable<double> GetTreeLinesDashArray(this Style style)
        {
            // The cast accepts any stored object implementing IEnumerable<double>, such as a
            // double array or a DoubleCollection.
            return (IEnumerable<double>)StyleEx.GetValue(style, GridCellView.TreeLinesDashArrayProperty);
        }

        public static void SetTreeLinesDashArray(this Style style, IEnumerable<double> treeLinesDashArray)
        {
            StyleEx.AddSetter(style, GridCellView.TreeLinesDashArrayProperty, treeLinesDashArray);
        }

        public static double GetTreeLinesThickness(this Style style)
        {
            return (double)StyleEx.GetValue(style, GridCellView.TreeLinesThicknessProperty);
        }

        public static void SetTreeLinesThickness(this Style style, double treeLinesThickness)
        {
            StyleEx.AddSetter(style, GridCellView.TreeLinesThicknessProperty, treeLinesThickness);
        }

        public static double GetTreeLinesRadiusX(this Style style)
        {
            return (double)StyleEx.GetValue(style, GridCellView.TreeLinesRadiusXProperty);
        }

        public static void SetTreeLinesRadiusX(this Style style, double treeLinesRadiusX)
        {
            StyleEx.AddSetter(style, GridCellView.TreeLinesRadiusXProperty, treeLinesRadiusX);
        }

        public static double GetTreeLinesRadiusY(this Style style)
        {
            return (double)StyleEx.GetValue(style, GridCellView.TreeLinesRadiusYProperty);
        }

        public static void SetTreeLinesRadiusY(this Style style, double treeLinesRadiusY)
        {
            StyleEx.AddSetter(style, GridCellView.TreeLinesRadiusYProperty, treeLinesRadiusY);
        }

        public static Brush GetValidationBackground(this Style style)
        {
            // Unlike GetTreeLinesBrush, this direct cast throws InvalidCastException when a
            // non-Brush value is stored; a null value passes through as null.
            return (Brush)StyleEx.GetValue(style, GridCellView.ValidationBackgroundProperty);
        }
        
        public static Brush GetValidationForeground(this Style style)
        {
            return (Brush)StyleEx.GetValue(style, GridCellView.ValidationForegroundProperty);
        }

        public static GridValidationIndicator? GetValidationIndicator(this Style style)
        {
            // Casting to the nullable enum lets a null stored value come back as null instead of
            // throwing.
            return (GridValidationIndicator?)StyleEx.GetValue(style, GridCellView.ValidationIndicatorProperty);
        }
    }
}
