using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Document.Serialization;
using C1.WPF.Document.Util;

namespace C1.WPF.Document
{
	/// <summary>
	/// Base class for shapes.
	/// </summary>
	public abstract class ShapeBase: IC1Serializable, INotifyPropertyChanged, ICloneableObject, ICloneable
	{

		#region Private / protected

		private PropertyChangedEventHandler _propertyChanged;

		#endregion Private / protected

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h;
				// Lock-free add: the swap is retried until no other thread replaced the handler
				// list in between. This keeps concurrent subscriptions from being lost.
				do
				{
					h = _propertyChanged;
				}
				while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(h, value), h) != h);
			}
			remove
			{
				PropertyChangedEventHandler h;
				do
				{
					h = _propertyChanged;
				}
				while (System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, (PropertyChangedEventHandler)Delegate.Remove(h, value), h) != h);
			}
		}

		#region Static

		private static readonly PropsTable<ShapeBase> propsTable = new PropsTable<ShapeBase>();

		internal class PropsTable<T> : C1PropsTable<T> where T : ShapeBase
		{
		}

		#endregion Static

		#region Public

		/// <summary>
		/// Creates a new instance of the <see cref="ShapeBase"/> corresponding to <paramref name="shapeType"/>.
		/// </summary>
		/// <param name="shapeType">A <see cref="ShapeType"/> that specifies the type of the shape to create.</param>
		/// <returns>Instance of shape specified by <paramref name="shapeType"/>.</returns>
		public static ShapeBase CreateShape(ShapeType shapeType)
		{
			switch (shapeType)
			{
				case ShapeType.Arc:
					return new ArcShape();
				case ShapeType.Ellipse:
					return new EllipseShape();
				case ShapeType.IsoscelesTriangle:
					return new IsoscelesTriangleShape();
				case ShapeType.Line:
					return new LineShape();
				case ShapeType.Pie:
					return new PieShape();
				case ShapeType.Polygon:
					return new PolygonShape();
				case ShapeType.Rectangle:
					return new RectangleShape();
				case ShapeType.RightTriangle:
					return new RightTriangleShape();
				// None gives no shape instead of an error; enum values not listed here throw.
				case ShapeType.None:
					return null;
				default:
					throw new ArgumentException();
			}
		}

		internal virtual IC1PropsTable GetPropsTable()
		{
			return propsTable;
		}

		#endregion Public

		#region Public api

		/// <summary>
		/// Gets the type of the shape.
		/// </summary>
		[Browsable(false)]
		public abstract ShapeType ShapeType { get; }

		#region Internal 		

		internal abstract ShapeBase CreateSame();
		internal static bool BrushIsTransparent(C1Brush brush)
		{
			var solidBrush = brush as C1SolidBrush;
			if (solidBrush != null)
			{
				return C1Colors.IsTransparent(solidBrush.Color);
			}
			var gradientBrush = brush as C1GradientBrush;
			if (gradientBrush != null)
			{
				foreach (var stop in gradientBrush.GradientStops)
				{
					if (!C1Colors.IsTransparent(stop.Color))
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Draws a shape. The bounding rect is clip region.
		/// </summary>
		internal abstract void Draw(C1Graphics graphics, Rect rect, Color penColor, double penWidth, DashStyle penDashStyle, C1Brush brush);
		/// <summary>
		/// Keeps the handler subscribed to whatever dst becomes. Same-type updates are made in
		/// place, while a type change swaps in a clone and moves the handler across.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Assign(ref ShapeBase dst, ShapeBase src, PropertyChangedEventHandler pceh)
		{
			if (dst == null)
			{
				if (src == null) return;
				// Cloning means dst never aliases src, so the caller's shape stays independent.
				dst = src.Clone();
				dst.PropertyChanged += pceh;
			}
			else
			{
				if (src == null)
				{
					dst.PropertyChanged -= pceh;
					dst = null;
				}
				else
				{
					if (dst.ShapeType == src.ShapeType)
					{
						dst.AssignFrom(src);
					}
					else
					{
						dst.PropertyChanged -= pceh;
						dst = src.Clone();
						dst.PropertyChanged += pceh;
					}
				}
			}
		}
		/// <summary>
		/// Assigns values from <paramref name="source"/> to this <see cref="ShapeBase"/> element.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this <see cref="ShapeBase"/> element.</param>
		public virtual void AssignFrom(ShapeBase source)
		{
		}
		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public ShapeBase Clone()
		{
			// CreateSame supplies the concrete type and AssignFrom fills it; each subclass must
			// override both.
			ShapeBase c = CreateSame();
			c.AssignFrom(this);
			return c;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region Protected

		/// <summary>
		/// Invokes the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The handler is read into a local first, so a concurrent unsubscribe cannot null it
			// between the check and the call.
			var h = _propertyChanged;
			if (h != null)
			{
				h(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion Protected

		#endregion Public api

		#region Internal

		/// <summary>
		/// Draws a shape. The bounding rect is clip region.
		/// </summary>
		/// <param name="graphics">Graphics interface.</param>
		/// <param name="rect">The rectangle that bounds the shape.</param>
		/// <param name="penColor">The pen color.</param>
		/// <param name="penWidth">The pen widht.</param>
		/// <param name="penDashStyle">The pen dash style.</param>
		/// <param name="brush">The brush (interior color or gradient).</param>
		/// <param name="points">The points to connect by lines.</param>
		/// <param name="close">Whether to close.</param>
		internal static void Draw(
			C1Graphics graphics,
			Rect rect,
			Color penColor,
			double penWidth,
			DashStyle penDashStyle,
			C1Brush brush,
			Point[] points,
			bool close)
		{
			// With fewer than two points there is no line to draw or fill.
			if (points.Length <= 1) return;
			using (var path = graphics.CreatePath())
			{
				using (graphics.SetClip(rect))
				{
					bool brushIsNoColor = ShapeBase.BrushIsTransparent(brush);
					using (var sink = path.Open())
					{
						// A transparent brush starts a hollow figure, so the fill step below is
						// skipped.
						sink.BeginFigure(points[0], brushIsNoColor ? FigureBegin.Hollow : FigureBegin.Filled);
						for (int i = 1; i < points.Length; i++)
						{
							sink.AddLine(points[i]);
						}
						sink.EndFigure(close ? FigureEnd.Closed : FigureEnd.Open);
						sink.Close();
					}

					if (!brushIsNoColor)
					{
						// Filling is done by clipping to the path and then filling the whole rect.
						// This keeps gradients laid out over the bounding rect instead of the
						// path. The outline is drawn after the fill, so the fill does not cover
						// its inner half.
						using (graphics.SetClip(graphics.CreateClipRegion(path)))
						{
							graphics.FillRectangle(brush, rect);
						}
					}
					if (penDashStyle != DashStyle.None)
					{
						graphics.DrawPath(path, penColor, penWidth, penDashStyle);
					}
				}
			}
		}

		#region IC1Serializable 

		void IC1Serializable.Serialize(C1WriterBase writer)
		{
			GetPropsTable().Serialize(writer, this);
		}
		void IC1Serializable.Deserialize(C1ReaderBase reader)
		{
			GetPropsTable().Deserialize(reader, this);
		}
		/// <summary>
		/// Empty on purpose: all properties go through the props table in Deserialize.
		/// </summary>
		void IC1Serializable.ReadProp(C1ReaderBase reader)
		{
		}

		object ICloneableObject.CreateSame()
		{
			return CreateSame();
		}

		void ICloneableObject.AssignFrom(object source)
		{
			AssignFrom((ShapeBase)source);
		}

		#endregion

		#endregion
	}
}
