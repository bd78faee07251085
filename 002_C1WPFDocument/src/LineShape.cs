using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using C1.WPF.Document;
using C1.WPF.Document.Serialization;
using C1.WPF.Document.Util;

namespace C1.WPF.Document
{
	/// <summary>
	/// Represents a simple line shape.
	/// </summary>
	public class LineShape : LineShapeBase
	{
		#region Private / protected 

		internal const LineSlantEnum LineSlantDefault = LineSlantEnum.NoSlant;
		LineSlantEnum _lineSlant = LineSlantEnum.NoSlant;

		#region Static

		static readonly Prt _propsTable = new Prt();

		class Prt : ShapeBase.PropsTable<LineShape>
		{
			private const string ID_p_LineSlant = "LineSlant";

			public Prt()
			{
				// The slant is written only when it differs from NoSlant, which keeps it in line
				// with the field's default.
				this.RegisterProp(ID_p_LineSlant, (w, o) => w.WriteEnum(ID_p_LineSlant, o._lineSlant, LineSlantEnum.NoSlant), (r, o) => o._lineSlant = r.ReadEnum<LineSlantEnum>());
			}
		}

		#endregion Static

		#endregion Private / protected

		#region Public

		/// <summary>
		/// Initializes a new instance of the <see cref="LineShape"/> class.
		/// </summary>
		public LineShape()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineShape"/> class.
		/// </summary>
		/// <param name="lineSlant">A <see cref="LineSlantEnum"/> value that specifiest the line slant.</param>
		public LineShape(LineSlantEnum lineSlant)
		{
			_lineSlant = lineSlant;
		}

		internal override IC1PropsTable GetPropsTable()
		{
			return _propsTable;
		}

		internal override ShapeBase CreateSame()
		{
			return new LineShape();
		}

		internal override void Draw(C1Graphics graphics, Rect rect, Color penColor, double penWidth, DashStyle penDashStyle, C1Brush brush)
		{
			// A line has no interior, so with no pen there is nothing to draw.
			if (penDashStyle == DashStyle.None) return;
			switch (_lineSlant)
			{
				default:
					break;
				case LineSlantEnum.Up:
					graphics.DrawLine(rect.Left, rect.Bottom, rect.Right, rect.Top, penColor, penWidth, penDashStyle);
					break;
				case LineSlantEnum.Down:
					graphics.DrawLine(rect.Left, rect.Top, rect.Right, rect.Bottom, penColor, penWidth, penDashStyle);
					break;
				case LineSlantEnum.NoSlant:
					// NoSlant draws along the top edge when the rect is wider than tall, else down
					// the left edge. For example, a 100×2 rect gives a horizontal line, and a
					// square gives a vertical one.
					if (rect.Width > rect.Height)
					{
						graphics.DrawLine(rect.Left, rect.Top, rect.Right, rect.Top, penColor, penWidth, penDashStyle);
					}
					else
					{
						graphics.DrawLine(rect.Left, rect.Top, rect.Left, rect.Bottom, penColor, penWidth, penDashStyle);
					}
					break;
			}
		}
		/// <summary>
		/// Assigns values from <paramref name="source"/> to this <see cref="LineShape"/> element.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this <see cref="LineShape"/> element.</param>
		public override void AssignFrom(ShapeBase source)
		{
			base.AssignFrom(source);
			LineShape other = source as LineShape;
			if (other != null)
			{
				this._lineSlant = other._lineSlant;
			}
		}
        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        public override ShapeType ShapeType
        {
            get { return ShapeType.Line; }
        }

		/// <summary>
		/// Gets or sets the line slant.
		/// </summary>
		[DefaultValue(LineSlantEnum.NoSlant)]
		public LineSlantEnum LineSlant
		{
			get { return _lineSlant; }
			set
			{
				// Unchanged values raise no PropertyChanged event. This keeps ShapeBase.Assign
				// listeners from running for no change.
				if (_lineSlant == value) return;
				_lineSlant = value;
				OnPropertyChanged("LineSlant");
			}
		}

		#endregion Public
	}
}
