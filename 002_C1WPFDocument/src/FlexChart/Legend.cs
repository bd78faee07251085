using System;
using System.ComponentModel;
using C1.Chart;
using C1.WPF.Document.Drawing3D;
using C1.WPF.Document.Util;
using GrapeCity.Documents.Text;
using C1.WPF.Document.Path2D;

namespace C1.WPF.Document.FlexChart
{
#pragma warning disable 1591
    /// <summary>
    /// Represents a legends.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Legend : OwnedObject, ILegend, IStyleProvider
    {
        #region Components
        const C1.Chart.Position DefaultPosition = C1.Chart.Position.Left;
		const C1.Chart.Orientation DefaultOrientation = C1.Chart.Orientation.Auto;

		private C1.Chart.Position position = DefaultPosition;
		private ChartStyle style = new ChartStyle();
		private ChartStyle titleStyle = new ChartStyle();
		private string title;
		private C1.Chart.Orientation orientation;
		private C1.Chart.LegendRenderer renderer;
		#endregion

		#region Object Model

		/// <summary>
		/// The owning chart creates the renderer on first use, and it is then kept. Owner must be
		/// set before the engine measures, renders, positions or hit-tests the legend.
		/// </summary>
		internal LegendRenderer Renderer
		{
			get
			{
				if (renderer == null)
				{
					renderer = Owner._createRenderer(this);
				}
				return renderer;
			}
		}

		/// <summary>
		/// Gets or sets the chart with which this object is associated.
		/// </summary>
		public new ChartBase Owner
		{
			get { return (ChartBase)base.Owner; }
			internal set { base.Owner = value; }
		}

		/// <summary>
		/// Gets or sets a value that determines where the legend is displayed.
		/// </summary>
		public C1.Chart.Position Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Gets style information for the legend.
		/// </summary>
		public ChartStyle Style
		{
			get { return style; }
		}

        /// <summary>
        /// Gets style information for the legend's title.
        /// </summary>
        public ChartStyle TitleStyle
        {
            get { return titleStyle; }
        }

        /// <summary>
        /// Gets or sets the title of legend.
        /// </summary>
        public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// Gets or sets the orientation of the legend.
		/// </summary>
		public C1.Chart.Orientation Orientation
		{
			get { return this.orientation; }
			set { this.orientation = value; }
		}
		#endregion

		#region ICloneable

		/// <summary>
		/// Copies the properties of the specified object to this object.
		/// </summary>
		/// <param name="source">The source object.</param>
		public override void AssignFrom(object source)
        {
            // The cached renderer is not copied, so the target keeps its own or creates one from
            // its own owner.
            var l = source as Legend;
            if (l == null) return;
            this.position = l.position;
            this.orientation = l.orientation;
            this.title = l.title;
            titleStyle.AssignFrom(l.titleStyle);
            style.AssignFrom(l.style);
        }

        /// <summary>
        /// Creates a new instance of the object that is the same type as the current instance.
        /// </summary>
        /// <returns>New instance of the object that is the same type as the current instance.</returns>
        public override object CreateSame()
		{
			return new Legend();
		}

		#endregion

		#region Implementations

		/// <summary>
		/// Legend items are never reported as reversed.
		/// </summary>
		bool ILegend.Reversed
		{
			get { return false; }
		}

		C1.Chart.Position ILegend.GetPosition(double width, double height)
		{
			return Renderer.GetPosition(width, height);
		}

		_Size ILegend.GetDesiredSize(IRenderEngine engine, double width, double height)
		{
			return Renderer.GetDesiredSize(engine, width, height);
		}

		void ILegend.Render(IRenderEngine engine, Position position, _Rect rect)
		{
			Renderer.Render(engine, position, rect);
		}

		int ILegend.HitTest(double x, double y)
		{
			return Renderer.HitTest(new _Point(x, y));
		}

		/// <summary>
		/// A title style is layered as title, then legend, then chart style. Every other name,
		/// including null, uses the legend style over the chart style. Owner must be set.
		/// </summary>
		_Style IStyleProvider.GetStyle(string name)
		{
			var owner = ((IStyleProvider)Owner).GetStyle(null);
			if (name == "Title")
            {
				return titleStyle._getCore().Combine(style._getCore()).Combine(owner);
            }
            else
			{
                return style._getCore().Combine(owner);
            }
        }

		void IStyleProvider.SetStyle(_Style s, string name)
		{
			throw new NotImplementedException();
		}

        C1.Chart.Position ILegend.Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The engine can only read the title and orientation; they are changed through the public
        /// properties.
        /// </summary>
        string ILegend.Title
        {
            get { return title; }
        }

        C1.Chart.Orientation ILegend.Orientation
        {
            get { return orientation; }
        }

        /// <summary>
        /// Item width and wrapping are fixed at 0 and no wrapping, and values set by the engine are
        /// discarded.
        /// </summary>
        int ILegend.ItemMaxWidth
        {
            get { return 0; }
            set { }
        }

        C1.Chart.TextWrapping ILegend.TextWrapping
        {
            get { return C1.Chart.TextWrapping.NoWrap; }
            set { }
        }
        #endregion
    }
#pragma warning restore 1591
}
