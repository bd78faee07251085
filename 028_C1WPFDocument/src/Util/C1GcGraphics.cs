/*
 * Draws document content onto a GcGraphics surface by turning the base export graphics' calls
 * (fills, outlines, clips, images and glyph runs) into GcGraphics calls. Paths built through
 * CreatePath and their sinks keep two forms at once: a GcGraphics path used for filling, stroking
 * and clipping, and a list of points with GDI+-style point types used for bounds and clip points.
 * A single matrix field holds the current transform. The Transform setter, the NativeGraphics
 * setter and BeginTransform copy it onto the native surface before drawing. Clips pushed in
 * InternalSetClip are kept per region until InternalRemoveClip disposes them. Fonts built for
 * glyph drawing are cached by font file name.
 */
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Util;
using C1.Util.DX;
using C1.Util.DX.DirectWrite;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

#nullable disable // Code analysis forced.

namespace C1.WPF.Document.Util
{
	/// <summary>
	/// Export graphics whose drawing target is a GcGraphics. NativeGraphics must be set before
	/// paths are created or anything is drawn, because CreatePath, the clip methods and every
	/// drawing method call into it.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1GcGraphics : C1DXExportGraphics
	{
		private const double RadiansPerDegree = Math.PI / 180;

		private const double DoublePI = 2 * Math.PI;

		/// <summary>
		/// Setting a new surface immediately gives it the current _matrix, so a transform set
		/// earlier carries over to the new target.
		/// </summary>
		[CLSCompliant(false)]
		public override GcGraphics NativeGraphics
		{
			get
			{
				return base.NativeGraphics;
			}
			set
			{
				base.NativeGraphics = value;
				NativeGraphics.Transform = new System.Numerics.Matrix3x2(_matrix.M11, _matrix.M12, _matrix.M21, _matrix.M22, _matrix.M31, _matrix.M32);
			}
		}

		/// <summary>
		/// Image wrapper returned by InternalCreateImage. It holds the library image and its size
		/// at creation, and it stops drawing once Clear has dropped the image.
		/// </summary>
		class PdfBitmap : NativeImage
		{
			private C1.Interop.Size _size;
			private GrapeCity.Documents.Drawing.IImage _img;
			internal void Clear()
			{
				_img = null;
			}
			/// <summary>
			/// Converts the stored size to 96-dpi units, and treats a resolution of 0 as 96. For
			/// example, an image 300 wide at 300 dpi gives 300 * 96 / 300 = 96. After Clear the
			/// result is (0, 0).
			/// </summary>
			public override C1.Interop.Size GetSize()
			{
				if (this._img == null)
				{
					return new C1.Interop.Size(0, 0);
				}

				var hresolution = _img.HorizontalResolution;
				var vresolution = _img.VerticalResolution;
				var width = _size.Width;
				var height = _size.Height;

				if (hresolution == 0)
				{
					hresolution = 96;
				}
				if (vresolution == 0)
				{
					vresolution = 96;
				}
				var pixelWidth = Math.Round(System.Convert.ToDouble(width) * 96 / hresolution, 4);
				double pixelHeight = Math.Round(System.Convert.ToDouble(height) * 96 / vresolution, 4);
				return new C1.Interop.Size(pixelWidth, pixelHeight);
			}

			public override void Dispose()
			{
			}

			/// <summary>
			/// The same rectangle is passed as both destination and bounds, with StretchImage, so
			/// the picture fills dstRect. A C1Image is converted to a library image first. After
			/// Clear nothing is drawn.
			/// </summary>
			public override void Draw(GcGraphics graphics, C1.Interop.Rect dstRect)
			{
				var rc = dstRect.ToRectangleF();
				if (this._img != null)
				{
					if (this._img is C1Image)
						graphics.DrawImage(((C1Image)_img).ToGcImage(), rc, rc, GrapeCity.Documents.Drawing.ImageAlign.StretchImage);
					else
						graphics.DrawImage(this._img, rc, rc, GrapeCity.Documents.Drawing.ImageAlign.StretchImage);
				}
			}

			/// <summary>
			/// The image must not be null, because its width and height are read here.
			/// </summary>
			public PdfBitmap(GrapeCity.Documents.Drawing.IImage image)
			{
				_img = image;
				_size = new C1.Interop.Size((double)_img.Width, (double)_img.Height);
			}

		}
		/// <summary>
		/// Clip region for a path. The Path property casts the stored path to PdfPath, so only
		/// paths made by CreatePath can be used when the clip is set.
		/// </summary>
		private sealed class PathClipRegion : IClipRegion
		{
			public PathClipRegion(C1.Document.Util.IPath path)
			{
				_path = path;
			}

			public PdfPath Path
			{
				get
				{
					return (PdfPath)_path;
				}
			}

			public void Dispose()
			{
			}

			private C1.Document.Util.IPath _path;
		}

		/// <summary>
		/// Clip region for a rectangle. Dispose resets the bounds to Rect.Empty.
		/// </summary>
		private sealed class RectClipRegion : IClipRegion
		{
			public RectClipRegion(C1.Interop.Rect bounds)
			{
				_bounds = bounds;
			}

			public C1.Interop.Rect Bounds
			{
				get
				{
					return _bounds;
				}
			}

			public void Dispose()
			{
				if (_bounds != C1.Interop.Rect.Empty)
				{
					_bounds = C1.Interop.Rect.Empty;
				}
			}

			private C1.Interop.Rect _bounds;
		}

		/// <summary>
		/// Path with two parallel forms. _points and _types record every point with a GDI+
		/// PathPointType code (0 start, 1 line, 3 Bézier), and _gcIPath receives the same figures
		/// for the native surface. Filling, stroking and clipping use _gcIPath. The point lists
		/// feed Points, Types and Path, and InternalFillPath uses them for brush bounds.
		/// </summary>
		private sealed class PdfPath : C1.Document.Util.IPath
		{
			private List<C1.Interop.Point> _points;

			private List<byte> _types;

			internal GrapeCity.Documents.Drawing.IPath _gcIPath;
			/// <summary>
			/// Returns a new array on each call, so callers cannot change the stored types.
			/// </summary>
			public byte[] Types
			{
				get
				{
					return this._types.ToArray();
				}
			}
			public C1.Document.Util.FillMode FillMode
			{
				get;
				internal set;
			}
			public PointF[] Points
			{
				get
				{
					var points = new PointF[this._points.Count];
					for (int i = 0; i < points.Length; i++)
					{
						points[i] = _points[i].ToPointF();
					}
					return points;
				}
			}

			/// <summary>
			/// Builds a new GraphicsPath from the point lists on each call, and maps Winding to
			/// Winding and any other fill mode to Alternate.
			/// </summary>
			public GraphicsPath Path
			{
				get
				{
					return new GraphicsPath(Points, Types, this.FillMode == C1.Document.Util.FillMode.Winding ? System.Drawing.Drawing2D.FillMode.Winding : System.Drawing.Drawing2D.FillMode.Alternate);
				}
			}

			public bool Fill { get; internal set; }

			public PdfPath(GcGraphics gcGraphics)
			{
				this._points = new List<C1.Interop.Point>();
				this._types = new List<byte>();
				_gcIPath = gcGraphics.CreatePath();
			}

			public IPathSink Open()
			{
				return new PdfPathSink(this);
			}

			/// <summary>
			/// Bounds are not available here. InternalFillPath instead takes them from Points.
			/// </summary>
			public C1.Interop.Rect GetBounds(C1.Interop.Matrix matrix)
			{
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// The path owns _gcIPath and disposes it here, after which the path must not be drawn
			/// or used as a clip.
			/// </summary>
			public void Dispose()
			{
				_points.Clear();
				_types.Clear();
				_gcIPath.Dispose();
			}

			public void Add(C1.Interop.Point pt, byte type)
			{
				this._points.Add(pt);
				this._types.Add(type);
			}

			/// <summary>
			/// Marks the last recorded point as the end of a subpath by OR-ing in
			/// PathPointType.CloseSubpath (0x80), but only when at least three entries exist and
			/// the last is a line or Bézier point. For example, types [0, 1, 1] become [0, 1, 129],
			/// and a trailing 3 becomes 131. Shorter lists are left unchanged.
			/// </summary>
			public void Close()
			{
				if (this._types.Count > 2)
				{
					var s = this._types.Count - 1;
					if (this._types[s] == 1)
					{
						this._types[s] = (byte)(1 | (int)System.Drawing.Drawing2D.PathPointType.CloseSubpath);
					}
					else if (this._types[s] == 3)
					{
						this._types[s] = (byte)(3 | (int)System.Drawing.Drawing2D.PathPointType.CloseSubpath);
					}
				}
			}
		}

		/// <summary>
		/// Writes figures into both forms of a PdfPath. _pt is the current point, _ptStart the
		/// start of the current figure, and _type the point type under which the current point is
		/// recorded when the next segment begins.
		/// </summary>
		private sealed class PdfPathSink : IPathSink
		{
			private const double RadiansPerDegree = Math.PI / 180;

			private const double DoublePI = 2 * Math.PI;

			private C1.Interop.Point _ptStart;

			private C1.Interop.Point _pt;

			private PdfPath _path;

			private GrapeCity.Documents.Drawing.IPath _gcIPath;

			private byte _type;

			public PdfPathSink(PdfPath path)
			{
				this._path = path;
				this._gcIPath = path._gcIPath;
			}

			/// <summary>
			/// The fill mode goes both to the point form (used by PdfPath.Path) and to the drawing
			/// path.
			/// </summary>
			public void SetFillMode(C1.Document.Util.FillMode fillMode)
			{
				this._path.FillMode = fillMode;
				_gcIPath?.SetFillMode(fillMode);
			}

			/// <summary>
			/// The start point is not recorded yet. _type is set to 0 so that the first segment
			/// records it as a start point. Fill reflects the most recent figure only.
			/// </summary>
			public void BeginFigure(C1.Interop.Point point, C1.Document.Util.FigureBegin figureBegin)
			{
				var np = point;
				this._type = 0;
				_ptStart = _pt = np;
				this._path.Fill = figureBegin == C1.Document.Util.FigureBegin.Filled;
				_gcIPath?.BeginFigure(point.ToPointF());
			}

			/// <summary>
			/// In both cases PdfPath.Close flags the last point. For a closed figure a line back to
			/// _ptStart is recorded first. For an open figure _type is reset to 0.
			/// </summary>
			public void EndFigure(C1.Document.Util.FigureEnd figureEnd)
			{
				switch (figureEnd)
				{
					case C1.Document.Util.FigureEnd.Open:
						this._path.Close();
						this._type = 0;
						break;
					case C1.Document.Util.FigureEnd.Closed:
						this._path.Add(_ptStart, 1);
						this._path.Close();
						break;
				}
				_gcIPath?.EndFigure(figureEnd);
			}

			/// <summary>
			/// Returns the counter-clockwise angle from u to v, in [0, 2π). For example, u = (1, 0)
			/// and v = (0, 1) give π/2, while u = (0, 1) and v = (1, 0) give 2π − π/2 = 3π/2.
			/// </summary>
			private static double CalculateVectorAngle(double ux, double uy, double vx, double vy)
			{
				var ta = Math.Atan2(uy, ux);
				var tb = Math.Atan2(vy, vx);
				if (tb >= ta)
				{
					return tb - ta;
				}
				return DoublePI - (ta - tb);
			}
			/// <summary>
			/// Converts an endpoint arc to center form, then approximates it in the point lists
			/// with cubic Béziers of at most 90° each. The drawing path receives the arc with its
			/// original parameters through _gcIPath.AddArc. An arc that ends where it starts adds
			/// nothing. Zero radii on both axes record a straight line to the end point.
			/// </summary>
			public void AddArc(C1.Document.Util.ArcSegment arcSegment)
			{
				var point1 = _pt;
				var point2 = arcSegment.Point;
				var radiusX = arcSegment.Size.Width;
				var radiusY = arcSegment.Size.Height;

				if (point1 == point2)
				{
					return;
				}

				// Step 2: Handle radii == 0
				if (radiusX == 0 && radiusY == 0)
				{
					this._path.Add(point2, 1);
					return;
				}

				// Step 3: Ensure radii are valid
				var rot = Math.Sin(arcSegment.RotationAngle * RadiansPerDegree);
				var rot2 = Math.Cos(arcSegment.RotationAngle * RadiansPerDegree);
				var x1 = ((rot2 * (point1.X - point2.X)) / 2) + ((rot * (point1.Y - point2.Y)) / 2);
				var y1 = (-rot * (point1.X - point2.X) / 2) + ((rot2 * (point1.Y - point2.Y)) / 2);

				double sq1, sq2;
				sq1 = radiusX * radiusX * radiusY * radiusY - radiusX * radiusX * y1 * y1 - radiusY * radiusY * x1 * x1;

				var radiusXF = (float)radiusX;
				var radiusYF = (float)radiusY;

				if (sq1 < 0)
				{
					// The scale works out to √Λ, which enlarges the radii just enough, and the
					// center then falls on the chord's midpoint (sq2 = 0). For example, with radii
					// 1 and 1 from (0,0) to (4,0): x1 = −2, y1 = 0, sq1 = −3, scale = 2, so the
					// radii become 2 and the center is (2, 0).
					float scale = (float)Math.Sqrt(1 - (sq1 / (radiusX * radiusX * radiusY * radiusY)));
					radiusXF *= scale;
					radiusYF *= scale;
					sq2 = 0;
				}
				else
				{
					// The sign picks which of the two possible centers is used. It is negative for
					// a large clockwise arc or a small counter-clockwise arc, and positive
					// otherwise.
					sq2 = (arcSegment.ArcSize == C1.Document.Util.ArcSize.Large && arcSegment.SweepDirection == C1.Document.Util.SweepDirection.Clockwise) ||
						(arcSegment.ArcSize == C1.Document.Util.ArcSize.Small && arcSegment.SweepDirection == C1.Document.Util.SweepDirection.CounterClockwise)
						? -1 : 1;
					sq2 *= Math.Sqrt(sq1 / ((radiusX * radiusX * y1 * y1) + (radiusY * radiusY * x1 * x1)));
				}

				// (xx1, yy1) is the center offset in the rotated frame. (xx2, yy2) rotates it back
				// and adds the chord midpoint to give the center in user space.
				var xx1 = sq2 * radiusXF * y1 / radiusYF;
				var yy1 = -sq2 * radiusYF * x1 / radiusXF;

				var xx2 = rot2 * xx1 - rot * yy1 + (point1.X + point2.X) / 2;
				var yy2 = rot * xx1 + rot2 * yy1 + (point1.Y + point2.Y) / 2;
				// th1 is the start angle on the unit circle, and delThD is the sweep to the end
				// point. The sweep is then moved by 2π so that its sign matches the sweep
				// direction: negative for counter-clockwise, positive for clockwise.
				var th1 = CalculateVectorAngle(1, 0, (x1 - xx1) / radiusXF, (y1 - yy1) / radiusYF);
				var delThD = CalculateVectorAngle((x1 - xx1) / radiusXF, (y1 - yy1) / radiusYF, (-x1 - xx1) / radiusXF, (-y1 - yy1) / radiusYF);

				if (arcSegment.SweepDirection == C1.Document.Util.SweepDirection.CounterClockwise && delThD > 0)
				{
					delThD -= DoublePI;
				}
				else if (arcSegment.SweepDirection == C1.Document.Util.SweepDirection.Clockwise && delThD < 0)
				{
					delThD += DoublePI;
				}

				// Step 6: Find the segments
				var segments = (int)Math.Ceiling(Math.Abs(delThD / (Math.PI / 2)));
				var delTh = delThD / segments;
				var t = 8d / 3 * Math.Sin(delTh / 4) * Math.Sin(delTh / 4) / Math.Sin(delTh / 2);

				var startX = point1.X;
				var startY = point1.Y;

				// Step 7: Iterate
				for (int i = 0; i < segments; i++)
				{
					// For each piece, c1 is the end point at th2. The first control point is the
					// start plus t times the tangent at th1, and the second is the end minus t
					// times the tangent at th2.
					var cosTh1 = Math.Cos(th1);
					var sinTh1 = Math.Sin(th1);
					var th2 = th1 + delTh;

					var cosTh2 = Math.Cos(th2);
					var sinTh2 = Math.Sin(th2);

					// c1
					var c1XF = rot2 * radiusXF * cosTh2 - rot * radiusYF * sinTh2 + xx2;
					var c1YF = rot * radiusXF * cosTh2 + rot2 * radiusYF * sinTh2 + yy2;

					// p2
					var p2XF = t * (-rot2 * radiusXF * sinTh1 - rot * radiusYF * cosTh1);
					var p2YF = t * (-rot * radiusXF * sinTh1 + rot2 * radiusYF * cosTh1);

					// p3
					var p3XF = t * (rot2 * radiusXF * sinTh2 + rot * radiusYF * cosTh2);
					var p3YF = t * (rot * radiusXF * sinTh2 - rot2 * radiusYF * cosTh2);

					var start = new C1.Interop.Point((float)startX, (float)startY);
					// A piece's start point is recorded, under the pending type, unless it equals
					// the current point and the pending type is a line.
					if (_pt != start || _type != 1)
					{
						this._path.Add(start, this._type);
					}

					this._type = (byte)3;
					this._path.Add(new C1.Interop.Point((float)(startX + p2XF), (float)(startY + p2YF)), this._type);
					this._path.Add(new C1.Interop.Point((float)(c1XF + p3XF), (float)(c1YF + p3YF)), this._type);
					this._path.Add(new C1.Interop.Point((float)c1XF, (float)c1YF), this._type);
					this._type = (byte)1;

					th1 = th2;
					startX = (float)c1XF;
					startY = (float)c1YF;
				}

				// The current point moves to the last computed end, which is in float precision
				// because of the casts in the loop.
				this._pt = new C1.Interop.Point(startX, startY);
				_gcIPath.AddArc(new GrapeCity.Documents.Drawing.ArcSegment()
				{
					ArcSize = arcSegment.ArcSize,
					Point = arcSegment.Point.ToPointF(),
					RotationAngle = arcSegment.RotationAngle,
					Size = new System.Drawing.SizeF((float)arcSegment.Size.Width, (float)arcSegment.Size.Height),
					SweepDirection = arcSegment.SweepDirection
				});
			}

			/// <summary>
			/// The first segment after BeginFigure records the start with type 0. For example,
			/// BeginFigure(0,0) then AddLine(10,0) gives points [(0,0), (10,0)] and types [0, 1].
			/// </summary>
			public void AddLine(C1.Interop.Point pointTo)
			{
				var np = pointTo;
				if (this._pt != np || this._type != 1)
				{
					this._path.Add(this._pt, this._type);
				}
				this._type = 1;
				this._path.Add(np, this._type);
				this._pt = np;
				_gcIPath.AddLine(pointTo.ToPointF());
			}

			/// <summary>
			/// The current point is recorded under the pending type, unless it equals p1 with a
			/// line type pending. Then both control points and the end point are recorded with type
			/// 3.
			/// </summary>
			public void AddBeizer(C1.Interop.Point p1, C1.Interop.Point p2, C1.Interop.Point endPoint)
			{
				var np1 = p1;
				if (this._pt != np1 || this._type != 1)
				{
					this._path.Add(this._pt, this._type);
				}
				this._type = 3;
				this._path.Add(p1, this._type);
				this._path.Add(p2, this._type);
				this._path.Add(endPoint, this._type);
				this._pt = endPoint;
				_gcIPath.AddBezier(p1.ToPointF(), p2.ToPointF(), endPoint.ToPointF());
			}

			/// <summary>
			/// The point lists get the current point, p1 and p2, all as type 3, while the drawing
			/// path receives a true quadratic curve. The end point p2 becomes the current point.
			/// </summary>
			public void AddQuadraticBeizer(C1.Interop.Point p1, C1.Interop.Point p2)
			{
				this._type = 3;
				this._path.Add(this._pt, this._type);
				this._path.Add(p1, this._type);
				this._path.Add(p2, this._type);
				this._pt = p2;
				_gcIPath.AddQuadraticBezier(p1.ToPointF(), p2.ToPointF());
			}

			/// <summary>
			/// Flags the end of the subpath in the point lists and closes the drawing path as well.
			/// </summary>
			public void Close()
			{
				this._path.Close();
				_gcIPath.Close();
			}

			public void Dispose()
			{
				// The drawing path belongs to the PdfPath, which is still filled, drawn or clipped
				// after its sink is closed, and disposes it itself.
				_gcIPath = null;
			}
		}

		/// <summary>
		/// Creates graphics with avoidDX set to false. The surface may be supplied later through
		/// NativeGraphics.
		/// </summary>
		internal C1GcGraphics(GcGraphics graphics = null)
			: this(graphics, false)
		{
		}
		/// <summary>
		/// Maps each clip region to the clip handle that GcGraphics.PushClip returned for it, so
		/// that InternalRemoveClip can dispose that handle.
		/// </summary>
		private Dictionary<object, GcGraphics.Clip> _dic = new Dictionary<object, GcGraphics.Clip>();
		/// <summary>
		/// _matrix must be set before NativeGraphics is assigned, because the NativeGraphics setter
		/// copies _matrix onto the surface.
		/// </summary>
		internal C1GcGraphics(GcGraphics graphics, bool avoidDX)
			: base(avoidDX)
		{
			_fontFaces = new Dictionary<string, GrapeCity.Documents.Text.Font>();
			_bitmaps = new List<INativeImage>();
			_matrix = Matrix3x2.Identity;
			_xScale = _yScale = 1.0;

			if (graphics != null)
				NativeGraphics = graphics;
		}
		/// <summary>
		/// Fonts built from font subsets, keyed by font file name, so that each font's data is
		/// built only once per instance.
		/// </summary>
		private Dictionary<string, GrapeCity.Documents.Text.Font> _fontFaces = null;

		/// <summary>
		/// Drops leading zeros and keeps everything after the first nonzero entry. For example, [0,
		/// 0, 3, 2] becomes [3, 2] and [0, 3, 0, 2] becomes [3, 0, 2]. All zeros give an empty
		/// array, and null stays null.
		/// </summary>
		private static float[] ToDashArray(float[] value)
		{
			if (value == null)
			{
				return null;
			}

			var list = new List<float>();
			for (int i = 0; i < value.Length; i++)
			{
				if (list.Count == 0 && value[i] == 0)
				{
				}
				else
				{
					list.Add(value[i]);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Maps the five named dash styles to GDI+. Any other value throws NotSupportedException.
		/// </summary>
		private static System.Drawing.Drawing2D.DashStyle ToDashStyle(C1.Document.DashStyle lineStyle)
		{
			switch (lineStyle)
			{
				case C1.Document.DashStyle.Dash:
					return System.Drawing.Drawing2D.DashStyle.Dash;
				case C1.Document.DashStyle.DashDot:
					return System.Drawing.Drawing2D.DashStyle.DashDot;
				case C1.Document.DashStyle.DashDotDot:
					return System.Drawing.Drawing2D.DashStyle.DashDotDot;
				case C1.Document.DashStyle.Dot:
					return System.Drawing.Drawing2D.DashStyle.Dot;
				case C1.Document.DashStyle.Solid:
					return System.Drawing.Drawing2D.DashStyle.Solid;
				default:
					throw new System.NotSupportedException();
			}
		}
		/// <summary>
		/// Maps the same five dash styles to the GcGraphics enum. Any other value throws
		/// NotSupportedException.
		/// </summary>
		private static GrapeCity.Documents.Drawing.DashStyle ToGcDashStyle(C1.Document.DashStyle lineStyle)
		{
			switch (lineStyle)
			{
				case C1.Document.DashStyle.Dash:
					return GrapeCity.Documents.Drawing.DashStyle.Dash;
				case C1.Document.DashStyle.DashDot:
					return GrapeCity.Documents.Drawing.DashStyle.DashDot;
				case C1.Document.DashStyle.DashDotDot:
					return GrapeCity.Documents.Drawing.DashStyle.DashDotDot;
				case C1.Document.DashStyle.Dot:
					return GrapeCity.Documents.Drawing.DashStyle.Dot;
				case C1.Document.DashStyle.Solid:
					return GrapeCity.Documents.Drawing.DashStyle.Solid;
				default:
					throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Applies the page scale set by PageScale. For example, with scales of 2, (1, 1, 3, 4)
		/// becomes (2, 2, 6, 8).
		/// </summary>
		private C1.Interop.Rect ToScaledRectangle(C1.Interop.Rect bounds)
		{
			return new C1.Interop.Rect(bounds.X * _xScale, bounds.Y * _yScale, bounds.Width * _xScale, bounds.Height * _yScale);
		}

		private static C1.Interop.Rect ToRectangle(C1.Interop.Rect bounds)
		{
			return bounds;
		}

		/// <summary>
		/// _bitmaps only receives PdfBitmap objects from InternalCreateImage, so the cast holds.
		/// After Clear, those images report size (0, 0) and draw nothing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Cleanup of managed objects..
				foreach (PdfBitmap bmp in _bitmaps)
				{
					if (bmp != null)
						bmp.Clear();
				}
				_fontFaces.Clear();
				_bitmaps.Clear();
			}
		}

		/// <summary>
		/// A solid brush fills the drawing path directly. The path must come from CreatePath.
		/// </summary>
		protected override void InternalFillPath(C1.Document.C1Brush brush, C1.Document.Util.IPath path)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
			{
				PdfPath pdfPath = (PdfPath)path;
				NativeGraphics.FillPath(pdfPath._gcIPath, new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color));
			}
			else
			{
				// As for an ellipse, other brushes paint an image of the brush, drawn over the
				// bounds of the path's points and clipped to the path. An empty path paints nothing.
				PdfPath pdfPath = (PdfPath)path;
				var points = pdfPath.Points;
				if (points.Length > 0)
				{
					// The bounds are the union of zero-size rectangles at every point, including
					// Bézier control points. For example, (1, 2) and (5, 8) give (1, 2, 4, 6).
					var bounds = new C1.Interop.Rect(points[0].X, points[0].Y, 0, 0);
					for (int i = 1; i < points.Length; i++)
					{
						bounds = C1.Interop.Rect.Union(bounds, new C1.Interop.Rect(points[i].X, points[i].Y, 0, 0));
					}
					var image = this.GetBrushImage(brush, new C1.Interop.Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
					using (NativeGraphics.PushClip(pdfPath._gcIPath))
					{
						DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
					}
				}
			}
			EndTransform();
		}

		/// <summary>
		/// A solid brush fills the ellipse directly. Otherwise a temporary path is made for
		/// clipping, and it is disposed when done.
		/// </summary>
		protected override void InternalFillEllipse(C1.Document.C1Brush brush, C1.Interop.Rect bounds)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
			{
				NativeGraphics.FillEllipse(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color));
			}
			else
			{
				// For brushes other than solid ones, the area is painted with an image of the
				// brush, drawn over the bounds and clipped to the ellipse.
				using (var path = new PdfPath(NativeGraphics))
				{
					using (var ps = path.Open())
					{
						// The figure starts at the left middle of the bounds and is closed with
						// four quarter arcs.
						ps.BeginFigure(new C1.Interop.Point(bounds.Left, bounds.Top + bounds.Height / 2), C1.Document.Util.FigureBegin.Filled);
						ps.AddArc(EllipsePartShape.GetArcSegment(bounds, 0, 90));
						ps.AddArc(EllipsePartShape.GetArcSegment(bounds, 90, 180));
						ps.AddArc(EllipsePartShape.GetArcSegment(bounds, 180, 270));
						ps.AddArc(EllipsePartShape.GetArcSegment(bounds, 270, 360));
						ps.EndFigure(C1.Document.Util.FigureEnd.Closed);
						var image = this.GetBrushImage(brush, new C1.Interop.Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
						using (NativeGraphics.PushClip(path._gcIPath))
						{
							DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
						}
					}
				}
			}

			EndTransform();
		}

		/// <summary>
		/// For a brush other than a solid one, the brush image is drawn over the rectangle itself,
		/// so no clip is needed.
		/// </summary>
		protected override void InternalFillRectangle(C1.Document.C1Brush brush, C1.Interop.Rect bounds)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
			{
				using (System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color))
				{
					NativeGraphics.FillRectangle(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color));
				}
			}
			else
			{
				var image = this.GetBrushImage(brush, new C1.Interop.Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
				DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
			}
			EndTransform();
		}

		/// <summary>
		/// A System.Drawing pen carries the color, the width and any custom dash pattern over to
		/// ToGcPen. A dash pattern takes priority over the named dash style.
		/// </summary>
		protected override void InternalDrawLine(double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, C1.Document.Util.PenStyle penStyle)
		{
			BeginTransform();
			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, (float)lineWidth))
			{
				if (penStyle.DashPattern != null)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					pen.DashPattern = penStyle.DashPattern;
				}
				else
				{
					pen.DashStyle = ToDashStyle(penStyle.DashStyle);
				}

				var p = ToGcPen(pen, penStyle);
				NativeGraphics.DrawLine(System.Convert.ToSingle(x1), System.Convert.ToSingle(y1), System.Convert.ToSingle(x2), System.Convert.ToSingle(y2), p);
			}
			EndTransform();
		}

		/// <summary>
		/// Builds its pen the same way as InternalDrawLine, then strokes the ellipse within the
		/// bounds.
		/// </summary>
		protected override void InternalDrawEllipse(C1.Interop.Rect bounds, System.Drawing.Color color, double lineWidth, C1.Document.Util.PenStyle penStyle)
		{
			BeginTransform();
			using (var pen = new System.Drawing.Pen(color, (float)lineWidth))
			{
				if (penStyle.DashPattern != null)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					pen.DashPattern = penStyle.DashPattern;
				}
				else
				{
					pen.DashStyle = ToDashStyle(penStyle.DashStyle);
				}
				var p = ToGcPen(pen, penStyle);
				NativeGraphics.DrawEllipse(bounds.ToRectangleF(), p);
			}
			EndTransform();
		}

		/// <summary>
		/// Builds its pen the same way as InternalDrawLine, then strokes the rectangle outline.
		/// </summary>
		protected override void InternalDrawRectangle(C1.Interop.Rect bounds, System.Drawing.Color color, double lineWidth, C1.Document.Util.PenStyle penStyle)
		{
			BeginTransform();
			using (var pen = new System.Drawing.Pen(color, (float)lineWidth))
			{
				if (penStyle.DashPattern != null)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					pen.DashPattern = penStyle.DashPattern;
				}
				else
				{
					pen.DashStyle = ToDashStyle(penStyle.DashStyle);
				}
				var p = ToGcPen(pen, penStyle);
				NativeGraphics.DrawRectangle(bounds.ToRectangleF(), p);
			}
			EndTransform();
		}

		/// <summary>
		/// The path must be a PdfPath made by CreatePath, because its drawing path is stroked
		/// directly.
		/// </summary>
		protected override void InternalDrawPath(C1.Document.Util.IPath path, System.Drawing.Color color, double lineWidth, C1.Document.Util.PenStyle penStyle)
		{
			BeginTransform();
			using (System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)lineWidth))
			{
				if (penStyle.DashPattern != null)
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					pen.DashPattern = penStyle.DashPattern;
				}
				else
				{
					pen.DashStyle = ToDashStyle(penStyle.DashStyle);
				}
				var p = ToGcPen(pen, penStyle);
				NativeGraphics.DrawPath((path as PdfPath)._gcIPath, p);
			}
			EndTransform();
		}

		/// <summary>
		/// Copies _matrix onto the surface before drawing. With the identity matrix the surface
		/// transform is left as it is.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void BeginTransform()
		{
			if (this._matrix != Matrix3x2.Identity)
			{
				NativeGraphics.Transform = new System.Numerics.Matrix3x2(_matrix.M11, _matrix.M12, _matrix.M21, _matrix.M22, _matrix.M31, _matrix.M32);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void EndTransform()
		{
			if (this._matrix != Matrix3x2.Identity)
			{
			}
		}

		/// <summary>
		/// While this is nonzero, the Transform setter ignores any matrix other than the identity.
		/// The identity resets it to zero and is applied.
		/// </summary>
		private float _rotateAngle;

		/// <summary>
		/// The path clip is pushed using the path's drawing form, so it follows the same shape that
		/// fills and strokes use.
		/// </summary>
		protected override void InternalSetClip(IClipRegion clipRegion)
		{
			if (clipRegion is PathClipRegion)
			{
				PathClipRegion pathClipRegion = (PathClipRegion)clipRegion;
				var path = pathClipRegion.Path;
				// Each pushed clip is stored under its region, so that InternalRemoveClip can
				// dispose that same clip. Setting the same region again before it is removed
				// throws, because Dictionary.Add rejects duplicate keys.
				_dic.Add(clipRegion, NativeGraphics.PushClip(path._gcIPath));
				var pts = new PointF[path.Points.Length];
				for (int i = 0; i < pts.Length; i++)
				{
					var pt = path.Points[i];
					pts[i] = new PointF(pt.X, pt.Y);
				}
				if (this._matrix != Matrix3x2.Identity)
				{
					using (var matrix = new System.Drawing.Drawing2D.Matrix(_matrix.M11, _matrix.M12, _matrix.M21, _matrix.M22, _matrix.M31, _matrix.M32))
					{
						matrix.TransformPoints(pts);
					}
				}
			}
			else if (clipRegion is RectClipRegion)
			{
				RectClipRegion rectClipRegion = (RectClipRegion)clipRegion;
				var bounds = rectClipRegion.Bounds;
				// The pushed rectangle is rebuilt from the corners: its width is top-right minus
				// top-left and its height is bottom-left minus top-left, which gives the bounds'
				// own position and size.
				var types = new byte[] { 0, 1, 1, 1, 129 };
				var points = new PointF[5];
				points[0] = bounds.TopLeft.ToPointF();
				points[1] = bounds.TopRight.ToPointF();
				points[2] = bounds.BottomRight.ToPointF();
				points[3] = bounds.BottomLeft.ToPointF();
				points[4] = bounds.TopLeft.ToPointF();
				_dic.Add(clipRegion, NativeGraphics.PushClip(new RectangleF(points[0].X, points[0].Y, points[1].X - points[0].X, points[3].Y - points[0].Y)));
			}
		}

		protected override void InternalRemoveClip(IClipRegion clipRegion)
		{
			// This throws KeyNotFoundException for a region that was never set through
			// InternalSetClip. The entry is removed, so the same region can be set again.
			_dic[clipRegion].Dispose();
			_dic.Remove(clipRegion);
		}

		/// <summary>
		/// The image must derive from NativeImage, as the images from InternalCreateImage do. The
		/// current matrix is applied before it draws itself into dstRect.
		/// </summary>
		protected override void InternalDrawImage(INativeImage image, C1.Interop.Rect dstRect)
		{
			BeginTransform();
			var nativeImage = (NativeImage)image;
			nativeImage.Draw(NativeGraphics, dstRect);
			EndTransform();
		}

		/// <summary>
		/// Each new image is kept in _bitmaps so that Dispose can release its image.
		/// </summary>
		[CLSCompliant(false)]
		protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
		{
			var ret = new PdfBitmap(image);
			_bitmaps.Add(ret);
			return ret;
		}

		/// <summary>
		/// Images of this kind are not supported and throw NotSupportedException.
		/// </summary>
		[CLSCompliant(false)]
		protected override INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Finds a font subset for the run's font face. If that subset is invalid, it looks one up
		/// again by name, bold and italic, and keeps the first one when the lookup returns null.
		/// The name passed in, when not empty, overrides the family name.
		/// </summary>
		protected override void DrawGlyphs(C1.Interop.Point pt, C1.Util.DX.DirectWrite.GlyphRun glyphRun,
			C1.Util.DX.DirectWrite.GlyphRunDescription glyphRunDescription, System.Drawing.Color color, C1.Util.DX.DirectWrite.MeasuringMode measuringMode, string fontName)
		{
			var subset = DXFontSubSet.GetFontSubSet(glyphRun.FontFace, false);
			if (subset.IsInvalid)
			{
				var fontBold = subset.FontBold;
				var fontItalic = subset.FontItalic;
				var newSubSet = FontSubSet.GetFontSubSet(subset.FontName, fontBold, fontItalic);
				if (newSubSet != null)
					subset = newSubSet;
			}
			var text = glyphRunDescription.Text;
			var indices = glyphRun.Indices;
			var advances = glyphRun.Advances;
			var faceName = string.IsNullOrEmpty(fontName) ? subset.FontFamilyName : fontName;
			var emSize = glyphRun.FontSize;
			var bold = subset.FontBold || subset.CoreFontBold ? true : false;
			var italic = subset.FontItalic || subset.CoreFontItalic ? true : false;
			var panose = subset.Panose;
			var isSideways = glyphRun.IsSideways;
			var offsets = glyphRun.Offsets;
			if (offsets != null && offsets.Length > 0)
			{
				var off = offsets[offsets.Length - 1];
			}
			// As in DrawGlyphRun, glyphs are drawn in em units, flipped vertically and placed at pt,
			// under the current matrix (the identity when none is set).
			var matrix = System.Numerics.Matrix3x2.CreateScale(emSize, -emSize) * System.Numerics.Matrix3x2.CreateTranslation((float)pt.X, (float)pt.Y)
				* (this._matrix == Matrix3x2.Identity ? System.Numerics.Matrix3x2.Identity : new System.Numerics.Matrix3x2(_matrix.M11, _matrix.M12, _matrix.M21, _matrix.M22, _matrix.M31, _matrix.M32));
			// Glyph indices become ushort, and advances are divided by the em size to match the
			// em-unit matrix. For example, an advance of 9 at a size of 18 gives 0.5.
			var glyphIndices = new List<ushort>();
			foreach (var i in indices)
			{
				glyphIndices.Add((ushort)i);
			}
			var emAdvances = advances == null ? null : new float[advances.Length];
			for (int i = 0; emAdvances != null && i < emAdvances.Length; i++)
			{
				emAdvances[i] = advances[i] / emSize;
			}
			// The font is built from the subset's font data only on a cache miss, then stored
			// under its file name.
			if (!this._fontFaces.TryGetValue(subset.FontFileName, out var fontface))
			{
				fontface = GrapeCity.Documents.Text.Font.FromArray(new FontBuilder().GetFontData(subset), false);
				this._fontFaces[subset.FontFileName] = fontface;
			}
			NativeGraphics.DrawGlyphs(fontface, glyphIndices.ToArray(), emAdvances, null, indices.Length, color, matrix);
		}

		/// <summary>
		/// Draws a run of glyphs whose indices and advances are read from unmanaged buffers holding
		/// glyphCount entries each. text must have at least glyphCount characters, because one
		/// character is taken for each glyph.
		/// </summary>
		public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
			IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr charMap, System.Drawing.Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
		{
			// The lock on the FontSubSet type serializes the subset lookup and the FontKey change
			// below across threads.
			lock (typeof(FontSubSet))
			{
				FontSubSet subset = DXFontSubSet.GetFontSubSet(((IC1TextRange)format).GetFontFace(), true);
				bool italic = (format.DWFontStyle == C1FontStyle.Italic || format.DWFontStyle == C1FontStyle.Oblique);
				bool bold = false;
				// Only Medium, SemiBold, Bold and ExtraBold count as bold. Italic and Oblique
				// count as italic. When these differ from the subset's flags, the subset gets a
				// new FontKey.
				switch (format.DWFontWeight)
				{
					case C1FontWeight.Medium:
					case C1FontWeight.SemiBold:
					case C1FontWeight.Bold:
					case C1FontWeight.ExtraBold:
						bold = true;
						break;
				}
				if ((italic != subset.FontItalic) || (bold != subset.FontBold))
				{
					subset.FontKey = new C1.Util.FontKey(subset.FontName, bold, italic);
				}
				var indices = new short[glyphCount];
				Marshal.Copy(glyphIndices, indices, 0, glyphCount);
				var advances = new float[glyphCount];
				Marshal.Copy(glyphAdvances, advances, 0, glyphCount);
				var origin = new C1.Interop.Point(baselineOriginX, baselineOriginY);
				var brush = new System.Drawing.SolidBrush(foreColor);
				var _angle = textLayout.TextAngle;
				var _isSideways = format.IsSideways;
				// The condition amounts to BidiLevel being 1. For such a run, the origin moves
				// back along the current angle by the total advance. For example, advances summing
				// to 30 at an angle of 0 move the origin 30 to the left. Angle is read as degrees
				// here.
				if (format.BidiLevel > 0 && format.BidiLevel == 1 && advances != null)
				{
					float sum = 0;
					for (int i = 0; i < advances.Length; i++)
					{
						sum += advances[i];
					}
					var angle = (float)this.Angle;
					origin.X -= sum * Math.Cos(angle * RadiansPerDegree);
					origin.Y -= sum * Math.Sin(angle * RadiansPerDegree);
				}
				if (this._matrix != Matrix3x2.Identity && _angle != 0)
				{
					var angle = _angle * Math.PI / 180;
					var s = Math.Sin(angle);
					var c = Math.Cos(angle);

					double offsetx = (double)(origin.X * (1 - c) + origin.Y * s);
					double offsety = (double)(origin.Y * (1 - c) - origin.X * s);
					var t = new System.Numerics.Matrix3x2((float)c, (float)-s, (float)s, (float)c, (float)offsetx, (float)offsety);
				}
				// Glyphs are drawn in em units, flipped vertically and placed at the origin (moved
				// back above for a right-to-left run). That is why each advance is divided by the em
				// size below. For example, an advance of 6 at a size of 12 becomes 0.5.
				var transformMatrix = System.Numerics.Matrix3x2.CreateScale(format.FontEmSize, -format.FontEmSize) * System.Numerics.Matrix3x2.CreateTranslation((float)origin.X, (float)origin.Y);
				var glyphIndices1 = new List<ushort>();
				var strings = new List<string>();
				var index = 0;
				foreach (var i in indices)
				{
					glyphIndices1.Add((ushort)i);
					strings.Add(text[index].ToString());
					if (advances != null && index < advances.Length)
					{
						advances[index] = advances[index] / format.FontEmSize;
					}
					index++;
				}
				// The font is cached by file name, the same as in DrawGlyphs.
				GrapeCity.Documents.Text.Font fontface = null;
				if (this._fontFaces.ContainsKey(subset.FontFileName))
				{
					fontface = this._fontFaces[subset.FontFileName];
				}
				else
				{
					fontface = GrapeCity.Documents.Text.Font.FromArray(new FontBuilder().GetFontData(subset), false);
					this._fontFaces[subset.FontFileName] = fontface;
				}
				subset = null;
				System.Numerics.Matrix3x2.Invert(transformMatrix, out var t1);
				// The em-unit matrix is combined with the surface's current transform, so the run
				// follows whatever transform is active.
				NativeGraphics.DrawGlyphs(fontface, glyphIndices1.ToArray(), advances, strings.ToArray(), glyphCount, brush.Color, transformMatrix * NativeGraphics.Transform);
			}
		}

		/// <summary>
		/// Fills with a solid color, using the drawing form of a path made by CreatePath.
		/// </summary>
		public override void FillPath(System.Drawing.Color color, C1.Document.Util.IPath path)
		{
			BeginTransform();
			{
				PdfPath pdfPath = (PdfPath)path;
				NativeGraphics.FillPath(pdfPath._gcIPath, new GrapeCity.Documents.Drawing.SolidBrush(color));
			}
			EndTransform();
		}

		/// <summary>
		/// Stores the scales that ToScaledRectangle applies.
		/// </summary>
		public void PageScale(double sx, double sy)
		{
			this._xScale = sx;
			this._yScale = sy;
		}

		/// <summary>
		/// Clears both the stored matrix and the surface transform, so later BeginTransform calls
		/// change nothing until a new matrix is set.
		/// </summary>
		public void Reset()
		{
			this._matrix = Matrix3x2.Identity;
			NativeGraphics.Transform = System.Numerics.Matrix3x2.Identity;
		}

		/// <summary>
		/// Only a PdfPath from CreatePath works here, because InternalSetClip casts the path when
		/// the clip is applied.
		/// </summary>
		public override IClipRegion CreateClipRegion(C1.Document.Util.IPath graphicsPath)
		{

			return new PathClipRegion(graphicsPath);
		}

		public override IClipRegion CreateClipRegion(C1.Interop.Rect bounds)
		{
			return new RectClipRegion(bounds);
		}

		/// <summary>
		/// NativeGraphics must be set already, because the new path creates its drawing path on it.
		/// </summary>
		public override C1.Document.Util.IPath CreatePath()
		{
			return new PdfPath(NativeGraphics);
		}

		public override void FillEllipse(System.Drawing.Color color, C1.Interop.Rect bounds)
		{
			BeginTransform();
			{
				NativeGraphics.FillEllipse(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(color));
			}
			EndTransform();
		}

		public override void FillRectangle(System.Drawing.Color color, C1.Interop.Rect bounds)
		{
			BeginTransform();
			{
				NativeGraphics.FillRectangle(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(color));
			}
			EndTransform();
		}

		/// <summary>
		/// The getter rebuilds the stored matrix as a C1 matrix. The setter narrows the values to
		/// float and, unless _rotateAngle blocks it, stores the matrix and applies it to the
		/// surface at once.
		/// </summary>
		public override C1.Interop.Matrix Transform
		{
			get
			{
				var matrix = this._matrix;
				return new C1.Interop.Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
			}
			set
			{
				var matrix = new Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
				if (this._rotateAngle != 0 && matrix == Matrix3x2.Identity)
				{
					this._rotateAngle = 0;
				}
				if (this._rotateAngle == 0)
				{
					this._matrix = matrix;
					NativeGraphics.Transform = new System.Numerics.Matrix3x2(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
				}
			}
		}

		private double _xScale;

		private double _yScale;

		private List<INativeImage> _bitmaps;

		private Matrix3x2 _matrix;

		public override void WriteBookmark(string bookmark, C1.Interop.Rect bounds)
		{
		}

		public override void WriteHyperlink(C1.Document.C1Hyperlink hyperlink, C1.Interop.Rect bounds)
		{
			if (hyperlink.LinkTarget is C1.Document.C1LinkTarget)
			{
				var bookmark = ((C1.Document.C1LinkTarget)hyperlink.LinkTarget).Bookmark;
			}
			else if (hyperlink.LinkTarget is C1LinkTargetFile)
			{
				var lt = (C1LinkTargetFile)hyperlink.LinkTarget;
				var f = lt.FileName;
				if (lt.Directory == null)
				{
					if (lt.Command.ToLower().Contains("open"))
					{
					}
				}
			}
		}

		/// <summary>
		/// Angle between the x axis and the image of (1, 0) under _matrix. For a 90° rotation, (1,
		/// 0) maps to (0, 1). DrawGlyphRun reads the value in degrees.
		/// </summary>
		internal double Angle
		{
			get
			{
				Point2F pt1 = new Point2F(1, 0);
				Point2F pt2 = Matrix3x2.TransformPoint(ref _matrix, pt1);
				return Vector2.AngleBetween(new Vector2(1, 0), new Vector2(pt2.X, pt2.Y));
			}
		}

		/// <summary>
		/// Copies the color and width. The dash style always comes from penStyle, and the custom
		/// dash pattern is copied only when penStyle has one.
		/// </summary>
		private GrapeCity.Documents.Drawing.Pen ToGcPen(System.Drawing.Pen pen, C1.Document.Util.PenStyle penStyle)
		{
			var pen1 = new GrapeCity.Documents.Drawing.Pen(pen.Color,pen.Width);
			pen1.DashStyle = ToGcDashStyle(penStyle.DashStyle);
			if (penStyle.DashPattern != null)
			{
				pen1.DashPattern = pen.DashPattern;
			}
			return pen1;
		}
		/// <summary>
		/// Base for images this class can draw. InternalDrawImage casts to it and calls Draw with
		/// the surface and the destination rectangle.
		/// </summary>
		private abstract class NativeImage : INativeImage, IDisposable
		{
			public abstract C1.Interop.Size GetSize();

			public abstract void Dispose();

			public abstract void Draw(GcGraphics graphics, C1.Interop.Rect dstRect);
		}
	}
}
