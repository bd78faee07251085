// Stand-in for the part of FullTextFilterBehavior that the suite's code generator makes from its
// [C1DependencyProperty] fields (the property wrappers are in FullTextFilteringBehavior.cs): the
// registration of each property with the field's default value and the callbacks the fields
// name.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class FullTextFilterBehavior
    {
        public static readonly DependencyProperty FilterEntryProperty;
        public static readonly DependencyProperty ModeProperty;
        public static readonly DependencyProperty TreatSpacesAsAndOperatorProperty;
        public static readonly DependencyProperty MatchNumbersProperty;
        public static readonly DependencyProperty MatchCaseProperty;
        public static readonly DependencyProperty MatchWholeWordProperty;
        public static readonly DependencyProperty MatchBooleansProperty;
        public static readonly DependencyProperty FilteredFieldsProperty;
        public static readonly DependencyProperty HighlightColorProperty;
        public static readonly DependencyProperty HighlightFontAttributesProperty;

        /// <summary>
        /// Registered in the static constructor, after the default highlight font is set.
        /// </summary>
        static FullTextFilterBehavior()
        {
            FilterEntryProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, TextBox>(nameof(FilterEntry), null, null, (c, o, n) => c.OnFilterEntryChanged(o, n));
            ModeProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, FullTextFilterMode>(nameof(Mode), FullTextFilterMode.WhileTyping);
            TreatSpacesAsAndOperatorProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, bool>(nameof(TreatSpacesAsAndOperator), true, null, (c, o, n) => c.UpdateFilter());
            MatchNumbersProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, bool>(nameof(MatchNumbers), false, null, (c, o, n) => c.UpdateFilter());
            MatchCaseProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, bool>(nameof(MatchCase), false, null, (c, o, n) => c.UpdateFilter());
            MatchWholeWordProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, bool>(nameof(MatchWholeWord), false, null, (c, o, n) => c.UpdateFilter());
            MatchBooleansProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, bool>(nameof(MatchBooleans), false, null, (c, o, n) => c.UpdateFilter());
            FilteredFieldsProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, IEnumerable<string>>(nameof(FilteredFields), null, null, (c, o, n) => c.UpdateFilter());
            HighlightColorProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, Brush>(nameof(HighlightColor), BrushEx.Default, null, (c, o, n) => c.UpdateFilter());
            HighlightFontAttributesProperty = DependencyPropertyEx.Register<FullTextFilterBehavior, FontWeight>(nameof(HighlightFontAttributes), DefaultHighlightFont, null, (c, o, n) => c.UpdateFilter());
        }
    }
}
