/*
 * Extends NodeBase with a node style and a separate title style, raising PropertyChanged only when
 * a property's value changes. GetStyle and SetStyle convert between _Style and ChartStyle. Reads
 * use TitleStyle for the name "Title" when one is set, and Style otherwise. Writes create the
 * target ChartStyle on demand, then copy stroke, fill, pattern, thickness and font into it.
 */
using System.ComponentModel;
using C1.Chart;
using C1.Chart.Standard;

namespace C1.Diagram.Standard
{
    /// <summary>
    /// Represents a node on the <see cref="FlexDiagram"/> control.
    /// </summary>
    public class Node : NodeBase
    {
        protected ChartStyle titleStyle;

        /// <summary>
        /// Gets or sets the styling options used to paint the node.
        /// </summary>
        [Category("Appearance")]
        public ChartStyle Style
        {
            get { return style; }
            set
            {
                if (style != value)
                {
                    style = value;
                    NotifyPropertyChanged(nameof(Style));
                }
            }
        }

        /// <summary>
        /// Gets or sets the style for the node title.
        /// </summary>
        [Category("Appearance")]
        public ChartStyle TitleStyle
        {
            get { return titleStyle; }
            set
            {
                if (titleStyle != value)
                {
                    titleStyle = value;
                    NotifyPropertyChanged(nameof(TitleStyle));
                }
            }
        }

        /// <summary>
        /// Gets or sets an image for the node title.
        /// </summary>
        [Category("Title")]
        public object TitleImage
        {
            get { return title.Image; }
            set
            {
                // Both sides are object, so != compares references; a distinct but equal image
                // still raises the notification.
                if (title.Image != value)
                {
                    title.Image = value;
                    NotifyPropertyChanged(nameof(TitleImage));
                }
            }
        }

        protected override _Style GetStyle(string name)
        {
            if (name == "Title" && TitleStyle != null)
            {
                return TitleStyle.ToStyle();
            }
            // Any other name, including null and "Title" with no TitleStyle set, falls back to the
            // node's own Style.
            return Style.ToStyle();
        }

        protected override void SetStyle(_Style style, string name)
        {
            // A null or empty name targets the main Style, which is created first if it is null.
            if (string.IsNullOrEmpty(name))
            {
                if (Style == null)
                {
                    Style = new ChartStyle();
                }
                SetStyle(style, Style);
                return;
            }
            // Only "Title" is handled beyond the empty name; any other name changes nothing.
            if (name == "Title")
            {
                if (TitleStyle == null)
                {
                    TitleStyle = new ChartStyle();
                }
                SetStyle(style, TitleStyle);
            }
        }

        void SetStyle(_Style from, ChartStyle to)
        {
            if (from == null)
            {
                return;
            }
            // Stroke and Fill are copied only when boxed as int, read by Color.FromArgb as alpha,
            // red, green and blue bytes from high to low. Values of any other type leave the
            // target as it is.
            if (from.Stroke is int)
            {
                int col = (int)from.Stroke;
                System.Drawing.Color c = System.Drawing.Color.FromArgb(col);
                if (!c.IsEmpty)
                {
                    to.Stroke = c;
                }
            }
            if (from.Fill is int)
            {
                int col = (int)from.Fill;
                System.Drawing.Color c = System.Drawing.Color.FromArgb(col);
                if (!c.IsEmpty)
                {
                    to.Fill = c;
                }
            }
            // The pattern is copied unconditionally, so it always overwrites the target's pattern.
            to.StrokePattern = from.StrokePattern;
            // A negative thickness leaves the target's value as it is; zero is copied.
            if (from.StrokeThickness >= 0)
            {
                to.StrokeThickness = from.StrokeThickness;
            }
            // The font is copied only when the source holds a C1.Chart.Standard.Font instance.
            if (from.Font is C1.Chart.Standard.Font font)
            {
                to.Font = font;
            }
        }

        /// <summary>
        /// A new node starts with a non-null Style. TitleStyle starts null, so title reads use
        /// Style until a title style is set.
        /// </summary>
        protected ChartStyle style = new ChartStyle();
    }
}
