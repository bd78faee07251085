using System;
using C1.Chart;
using GrapeCity.Documents.Text;

namespace C1.WPF.Document.FlexChart
{
    /// <summary>
    /// Represents a base class for a data label.
    /// </summary>
    public abstract class DataLabelBase : OwnedObject,
		IStyleProvider
	{
		const bool defShowBorder = false;
		const bool defConnectingLine = false;
		const double defOffset = 0;

        /// <summary>
        /// Copies the properties of the specified object to this object.
        /// </summary>
        /// <param name="source">The source object.</param>
        public override void AssignFrom(object source)
        {
            // A source that is not a DataLabelBase is ignored, and this object stays unchanged.
            var dl = source as DataLabelBase;
            if (dl == null) return;
            Content = dl.Content;
            Border = dl.Border;
            ConnectingLine = dl.ConnectingLine;
            Offset = dl.Offset;
            // Styles are copied into the existing instances, so ChartStyle references already
            // obtained from Style and BorderStyle stay valid.
            style.AssignFrom(dl.style);
            borderStyle.AssignFrom(dl.borderStyle);
        }

        #region Object Model
		/// <summary>
		/// Gets or sets the chart instance that this object belongs to.
		/// </summary>
		public new ChartBase Owner
		{
			get { return (ChartBase)base.Owner; }
			internal set { base.Owner = value; }
		}

        /// <summary>
        /// Gets or sets the content of the data label.
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show border around the data label.
        /// </summary>
        public bool Border
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to draw the connecting line from the data label to the data point.
        /// </summary>
        public bool ConnectingLine
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset of the data label from the data point.
        /// </summary>
        public double Offset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the style settings of the text shown in the data label.
        /// </summary>
        public ChartStyle Style
        {
            get { return style; }
        }

        /// <summary>
        /// Gets the style settings of the border of the data label.
        /// </summary>
        public ChartStyle BorderStyle
        {
            get { return borderStyle; }
        }
        #endregion

        #region Implementations
        /// <summary>
        /// "Border" selects the border style, and any other name, including null, selects the text
        /// style. Either one is combined with the owning chart's base style, so Owner must be set
        /// before the engine asks for a style.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
		{
			if (name == "Border")
			{
                return borderStyle._getCore().Combine(((IStyleProvider)Owner).GetStyle(null));
            }
            else
			{
                return style._getCore().Combine(((IStyleProvider)Owner).GetStyle(null));
            }
        }

        /// <summary>
        /// This always throws, so styles can only be changed through Style and BorderStyle.
        /// </summary>
        void IStyleProvider.SetStyle(_Style s, string name)
		{
			throw new NotImplementedException();
		}
		#endregion

		ChartStyle style = new ChartStyle();
		ChartStyle borderStyle = new ChartStyle();
	}
}
