// Stand-in for C1.WPF.Chart's AnnotationBase: the base of the WPF annotations (041 Annotation/*):
// the chart it belongs to, its style, how it is attached, and its size.
using System.Windows;
using C1.Chart.Annotation;

namespace C1.WPF.Chart.Annotation
{
    public abstract class AnnotationBase : DependencyObject
    {
        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.Register("Style", typeof(ChartStyle), typeof(AnnotationBase), new PropertyMetadata(null));

        public static readonly DependencyProperty AttachmentProperty =
            DependencyProperty.Register("Attachment", typeof(AnnotationAttachment), typeof(AnnotationBase), new PropertyMetadata(AnnotationAttachment.Absolute));

        public static readonly DependencyProperty SeriesIndexProperty =
            DependencyProperty.Register("SeriesIndex", typeof(int), typeof(AnnotationBase), new PropertyMetadata(0));

        public static readonly DependencyProperty PointIndexProperty =
            DependencyProperty.Register("PointIndex", typeof(int), typeof(AnnotationBase), new PropertyMetadata(0));

        /// <summary>
        /// The chart that the annotation is drawn on.
        /// </summary>
        public C1.Chart.IChart Chart { get; internal set; }

        public ChartStyle Style
        {
            get { return (ChartStyle)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public AnnotationAttachment Attachment
        {
            get { return (AnnotationAttachment)GetValue(AttachmentProperty); }
            set { SetValue(AttachmentProperty, value); }
        }

        /// <summary>
        /// The series whose axes and points a data attachment refers to.
        /// </summary>
        public int SeriesIndex
        {
            get { return (int)GetValue(SeriesIndexProperty); }
            set { SetValue(SeriesIndexProperty, value); }
        }

        /// <summary>
        /// The data point a DataIndex attachment refers to.
        /// </summary>
        public int PointIndex
        {
            get { return (int)GetValue(PointIndexProperty); }
            set { SetValue(PointIndexProperty, value); }
        }

        /// <summary>
        /// The size of the annotation in pixels; none by default.
        /// </summary>
        protected virtual C1.Chart._Size GetSize()
        {
            return new C1.Chart._Size();
        }
    }
}
