/*
 * Defines a polygon chart annotation whose vertices are kept in a WPF PointCollection and handed
 * to the shared chart code through the IPolygon interface as converted point lists. GetSize maps
 * every vertex to plot coordinates with CalculatePosition and returns the width and height of
 * their bounding box. CalculatePosition picks its mapping from Attachment and reads SeriesIndex,
 * PointIndex and the owning FlexChart, so it needs the annotation to be attached to a chart first.
 * ContentCenter is likewise converted in both directions between the WPF and the shared point
 * types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using C1.WPF.Chart;
using System.Windows.Markup;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// Polygon shape for adding a polygon annotation to a chart.  
    /// Use the <see cref="Points"/> property property to define the vertex points of the polygon.
    /// </summary>
    [ContentProperty("Points")]
    public class Polygon : Shape, C1.Chart.Annotation.IPolygon
    {
        /// <summary />
        public Polygon()
        {
            // The dependency property defaults to null, so each constructor gives the instance its
            // own empty collection.
            Points = new PointCollection();
        }

        /// <summary />
        public Polygon(string value) : base(value)
        {
            Points = new PointCollection();
        }

        /// <summary>Identifies the <see cref="Points"/> dependency property.</summary>
        public static readonly DependencyProperty PointsProperty =
           DependencyProperty.Register("Points", typeof(PointCollection), typeof(C1.WPF.Chart.Annotation.Polygon),
             new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the collection of points that are the vertices of the polygon.
        /// </summary>
        public PointCollection Points
        {
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        /// <summary>
        /// Builds a new list on every read, so edits to the returned list never reach Points.
        /// </summary>
        List<C1.Chart._Point> C1.Chart.Annotation.IPolygon.Points
        {
            get { 
                var points = new List<C1.Chart._Point>();
                foreach (var p in Points)
                {
                    points.Add(new C1.Chart._Point(p.X, p.Y));
                }
                return points; 
            }
        }

        /// <summary>Identifies the <see cref="ContentCenter"/> dependency property.</summary>
        public static readonly DependencyProperty ContentCenterProperty =
          DependencyProperty.Register("ContentCenter", typeof(Point?), typeof(C1.WPF.Chart.Annotation.Polygon),
            new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the center of the content of this object. The polygon location will be modified to make its center at the specified point.
        /// </summary>
        public Point? ContentCenter
        {
            get { return (Point?)GetValue(ContentCenterProperty); }
            set { SetValue(ContentCenterProperty, value); }
        }
        C1.Chart._Point? C1.Chart.Annotation.IPolygon.ContentCenter
        {
            get
            {
                // A null center stays null; otherwise X and Y are copied into the shared point
                // type.
                return ContentCenter.HasValue ? new C1.Chart._Point(ContentCenter.Value.X, ContentCenter.Value.Y)
                    : (C1.Chart._Point?)null;
            }
            set
            {
                if (value.HasValue)
                    ContentCenter = new Point(value.Value.X, value.Value.Y);
                else
                    ContentCenter = null;
            }
        }

        protected override C1.Chart._Size GetSize()
        {
            double min, max, minx, maxx;
            // NaN marks "no vertex seen yet"; with an empty Points collection all four stay NaN
            // and the size is NaN by NaN.
            min = max = minx = maxx = double.NaN;


            foreach (var point in Points.Select(x => CalculatePosition(x)))
            {
                minx = (double.IsNaN(minx))
                    ? point.X : Math.Min(minx, point.X);
                min = (double.IsNaN(min))
                    ? point.Y : Math.Min(min, point.Y);

                maxx = (double.IsNaN(maxx))
                    ? point.X : Math.Max(maxx, point.X);
                max = (double.IsNaN(max))
                    ? point.Y : Math.Max(max, point.Y);
            }

            // Example: mapped vertices (10,20), (50,5) and (30,40) give a size of 40 by 35.
            return new C1.Chart._Size(maxx - minx, max - min);
        }

        internal C1.Chart._Point CalculatePosition(Point calcPoint)
        {
            // Stays NaN for the data-bound cases when no series or axis is found or the index is
            // out of range.
            C1.Chart._Point pt = new C1.Chart._Point(double.NaN, double.NaN);
            var tPt = new C1.Chart._Point(calcPoint.X, calcPoint.Y);

            int seriesIndex = SeriesIndex;
            var Chart = ((FlexChart)this.Chart);
            // The series is null when the chart has no series or SeriesIndex is past the last one.
            C1.Chart.ISeries series = Chart.Series == null || (seriesIndex > Chart.Series.Count - 1) ? null :
                Chart.Series[SeriesIndex];
            // A series without its own axes falls back to the chart's axes.
            C1.Chart.IAxis x = series != null ? series.AxisX ?? Chart.AxisX : null;
            C1.Chart.IAxis y = series != null ? series.AxisY ?? Chart.AxisY : null;

            switch (Attachment)
            {
                case C1.Chart.Annotation.AnnotationAttachment.Absolute:
                    {
                        // Absolute vertices are used unchanged.
                        pt = tPt;
                        break;
                    }
                case C1.Chart.Annotation.AnnotationAttachment.DataIndex:
                    {
                        if (series != null && x != null && y != null)
                        {
                            int index = PointIndex;
                            // Index 1 holds the x values and index 0 the y values; with no x
                            // values the point index itself is converted as the x value.
                            double[] xvals = series.GetValues(1);
                            double[] yvals = series.GetValues(0);

                            bool valid = false;

                            // The point index must fall within every array that is present.
                            valid = xvals == null || index <= xvals.Length - 1;
                            valid = valid && (yvals == null || index <= yvals.Length - 1);

                            if (valid)
                            {
                                var p = new C1.Chart._Point(xvals == null ? x.Convert(index) : x.Convert(xvals[index]), y.Convert(yvals[index]));

                                // The vertex is an offset from the converted data point; for
                                // example, a data point at (120,80) and a vertex (10,-5) give
                                // (130,75).
                                pt.X = p.X + calcPoint.X;
                                pt.Y = p.Y + calcPoint.Y;

                            }


                        }
                        break;
                    }
                case C1.Chart.Annotation.AnnotationAttachment.DataCoordinate:
                    {
                        if (series != null && x != null && y != null)
                        {
                            // Each vertex is a data value converted through the series axes.
                            pt.X = x.Convert(tPt.X);
                            pt.Y = y.Convert(tPt.Y);
                        }
                        break;
                    }
                case C1.Chart.Annotation.AnnotationAttachment.Relative:
                    {
                        // The y range is min minus max, the reverse of x; each vertex coordinate
                        // scales its range, so an x of 0.5 over a 400-unit range gives 200.
                        double xRange = Chart.AxisX.Convert(Extensions.GetMax(Chart.AxisX)) - Chart.AxisX.Convert(Extensions.GetMin(Chart.AxisX));
                        double yRange = Chart.AxisY.Convert(Extensions.GetMin(Chart.AxisY)) - Chart.AxisY.Convert(Extensions.GetMax(Chart.AxisY));

                        pt.X = xRange * tPt.X;
                        pt.Y = yRange * tPt.Y;

                        break;
                    }
            }



            return pt;
        }

        private void Points_Changed(object sender, EventArgs e)
        {
            
        }

    }
}
