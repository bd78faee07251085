using System;
using System.Windows.Media;
using C1.Chart;
using GrapeCity.Documents.Text;
using C1.WPF.Document.Path2D;
using C1.WPF.Document.Util;
using DRectangle = GrapeCity.Documents.Drawing.RectangleF;

namespace C1.WPF.Document.FlexChart
{
    /// <summary>
    /// Represents a data label.
    /// </summary>
	public class DataLabel : DataLabelBase, IDataLabel
	{
		const LabelPosition defPosition = LabelPosition.None;

        /// <summary>
        /// Gets or sets the position of the data label.
        /// </summary>
        public LabelPosition Position
        {
            get;
            set;
        }
        
		/// <summary>
		/// The explicit IDataLabel members expose this label to the chart engine and forward to the
		/// public properties where one exists.
		/// </summary>
		string IDataLabel.Content
		{
            get { return Content; }
            set { Content = value; }
        }

        LabelPosition IDataLabel.Position
		{
            get { return Position; }
            set { Position = value; }
        }

        bool IDataLabel.Border 
        {
            get { return base.Border; }
            set { base.Border = value; }
        }

        bool IDataLabel.ConnectingLine
		{
            get { return ConnectingLine; }
            set { ConnectingLine = value; }
        }

        /// <summary>
        /// The chart engine works in integer chart units. The offset is converted and then rounded
        /// with Math.Round, which rounds halves to even (2.5 gives 2), so a fractional offset does
        /// not survive a round trip.
        /// </summary>
        int IDataLabel.Offset
		{
            get { return (int)Math.Round(ChartBase.ToChartUnits(Offset)); }
            set { Offset = ChartBase.FromChartUnits(value); }
        }

		/// <summary>
		/// These settings have no public property and AssignFrom does not copy them,
		/// so a copy keeps its own values.
		/// </summary>
		LabelOverlapping overlapping;
        LabelOverlapping IDataLabel.Overlapping 
        {
            get { return overlapping; }
            set { overlapping = value; }
        }

		/// <summary>
		/// This starts at OverlapDataPoints, while the other engine-only settings start at their
		/// type's default.
		/// </summary>
		LabelOverlappingOptions overlappingOptions = LabelOverlappingOptions.OverlapDataPoints;
		LabelOverlappingOptions IDataLabel.OverlappingOptions
		{
			get { return overlappingOptions; }
			set { overlappingOptions = value; }
		}

		ContentOptions contentOptions;
		ContentOptions IDataLabel.ContentOptions 
		{
			get { return contentOptions; }
			set { contentOptions = value; }
		}

		int angle;
		int IDataLabel.Angle 
		{
			get { return angle; }
			set { angle = value; }
		}

		int maxWidth;
		int IDataLabel.MaxWidth
		{
			get { return maxWidth; }
			set { maxWidth = value; }
		}

		int maxLines;
		int IDataLabel.MaxLines
		{
			get { return maxLines; }
			set { maxLines = value; }
		}

		int maxAutoLabels;
		int IDataLabel.MaxAutoLabels
		{
			get { return maxAutoLabels; }
			set { maxAutoLabels = value; }
		}

		#region ICloneable
		/// <summary>
		/// Copies the properties of the specified object to this object.
		/// </summary>
		/// <param name="source">The source object.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			var dl = source as DataLabel;
			if (dl != null)
				Position = dl.Position;
		}

		/// <summary>
		/// Creates a new instance of the object that is the same type as the current instance.
		/// </summary>
		/// <returns>New instance of the object that is the same type as the current instance.</returns>
		public override object CreateSame()
		{
			return new DataLabel();
		}
		#endregion
	}
}
