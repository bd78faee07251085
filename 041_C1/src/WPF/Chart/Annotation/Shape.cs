using System;
using System.Windows;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// The abstract base class for all annotation shape classess.  It is derived from the <see cref="C1.WPF.Chart.Annotation.AnnotationBase"/> 
    /// class and provides the basic common properties for a chart annotation 
    /// shape such as <see cref="C1.WPF.Chart.Annotation.Shape.ContentStyle"/>.  Styles can be specified as 
    /// a <see cref="C1.WPF.Chart.ChartStyle"/> object.
    /// </summary>
    public abstract class Shape : AnnotationBase, C1.Chart.Annotation.IShape, C1.Chart.IStyleProvider
    {
        /// <summary />
        public Shape() 
        {
            
        }

        /// <summary />
        public Shape(string value)
        {
            // Stores the text shown inside the shape. When no value is passed, the registered
            // default is an empty string.
            Content = value;
        }

        /// <summary>Identifies the <see cref="Content"/> dependency property.</summary>
        public static readonly DependencyProperty ContentProperty = 
            DependencyProperty.Register("Content", typeof(string), 
            typeof(Shape), new PropertyMetadata(String.Empty));

        /// <summary>
        /// Gets or sets the string content to be displayed with the annotation element.
        /// </summary>
        public string Content
        {
            get { return (string)this.GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>Identifies the <see cref="ContentStyle"/> dependency property.</summary>
        public static readonly DependencyProperty ContentStyleProperty = 
            DependencyProperty.Register("ContentStyle", typeof(ChartStyle), typeof(Shape),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the <see cref="C1.WPF.Chart.ChartStyle"/> used for the text content.
        /// </summary>
        public ChartStyle ContentStyle
        {
            get { return (ChartStyle)this.GetValue(ContentStyleProperty); }
            set { SetValue(ContentStyleProperty, value); }
        }

        /// <summary>
        /// Builds the style for one part of the shape. "Content" uses ContentStyle and every other
        /// name uses Style. Either one is then filled in from the chart's default style through
        /// Combine.
        /// </summary>
        C1.Chart._Style C1.Chart.IStyleProvider.GetStyle(string name)
        {
                // The outline style starts with a stroke thickness of 1, so a shape with no Style
                // still draws a visible border. The content style starts empty.
                var style = name == "Content" ? new C1.Chart._Style() : new C1.Chart._Style() { StrokeThickness = 1 };
                if (name == "Content")
                {
                    if (ContentStyle != null)
                    {
                        style = ContentStyle.ToStyle();
                    }
                    return style.Combine(((C1.Chart.IStyleProvider)this.Chart).GetStyle(null), false);
                }
                if (Style != null)
                {
                    style = Style.ToStyle();
                }
                return style.Combine(((C1.Chart.IStyleProvider)this.Chart).GetStyle(null), false);
            
        }

        /// <summary>
        /// A null style clears the matching property. Every name other than "Content" writes to
        /// Style.
        /// </summary>
        void C1.Chart.IStyleProvider.SetStyle(C1.Chart._Style style, string name)
        {
            var fstyle = (style == null) ? null : new ChartStyle(style);
            if (name == "Content")
            {
                this.ContentStyle = fstyle;
            }
            else
            {
                this.Style = fstyle;
            }
        }


    }
}
