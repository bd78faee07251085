/*
 * Draws a geometric shape inside a report field, with an outline described by a Line and an
 * interior filled by the C1Brush held in m_lineColor. The field subscribes to PropertyChanged on
 * its shape, line and brush. Line and brush changes reset the cached style, while shape changes
 * only raise the field's own change notification. At render time InternalBuildBrick creates a
 * RenderShape whose style inherits from a lazily built ShapeStyleKey style. InternalRefreshBrick
 * rebuilds that style if it was reset and hands the brick a clone of the shape. The nested props
 * table reads and writes the three properties under the names Shape, Line and ShapeBackground.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using C1.Document;
using C1.Document.Serialization;
using C1.Interop;
using C1.Report.Rendering;
using C1.Report.Serialization;

namespace C1.Report
{
	public class ShapeField : FieldBase
	{
		#region static props table

		/// <summary>
		/// Maps each serialized property name to a writer delegate and a reader delegate; all
		/// fields share the one static instance in s_propsTable.
		/// </summary>
		private class ShapeFieldPropsTable : PropsTable<ShapeField>
		{
			private const string SERIALIZE_PROP1 = "Shape";
			private const string SERIALIZE_PROP2 = "Line";
			private const string SERIALIZE_PROP3 = "ShapeBackground";

			public ShapeFieldPropsTable()
			{
				RegisterProp(
					SERIALIZE_PROP1,
					delegate(C1WriterBase w, ShapeField o)
					{
						// A null shape is not written, so after reading it stays null.
						if(o.ShouldSerializeShape())
							w.WriteObject(SERIALIZE_PROP1, o.m_shape, false, true);
					},
					delegate(C1ReaderBase r, ShapeField o)
					{
						// Assigning through the Shape property rather than m_shape attaches the
						// change handler; a stored object that is not a ShapeBase yields null.
						o.Shape = r.ReadObject(null, null) as ShapeBase;
					}
				);
				RegisterProp(
					SERIALIZE_PROP2,
					delegate(C1WriterBase w, ShapeField o)
					{
						// The line is written only when it differs from the solid, one-point,
						// black default, and the wrapper's props table reports those same
						// defaults.
						if(o.ShouldSerializeLine())
							w.WriteObject(SERIALIZE_PROP2, new ShapeLineSerializer { Line = o.m_line }, false, false);
					},
					delegate(C1ReaderBase r, ShapeField o)
					{
						// Reading fills the existing m_line in place, so the handler attached in
						// the constructor stays connected.
						r.ReadObject(new ShapeLineSerializer { Line = o.m_line }, null);
					}
				);
				RegisterProp(
					SERIALIZE_PROP3,
					delegate(C1WriterBase w, ShapeField o)
					{
						w.WriteBrush(SERIALIZE_PROP3, o.m_lineColor, VisualReportObject.TransparentColor);
					},
					delegate(C1ReaderBase r, ShapeField o)
					{
						// The brush is read by reference into m_lineColor, with
						// OnShapeLinePropChanged2 passed along as its change handler.
						r.ReadBrush(ref o.m_lineColor, o.OnShapeLinePropChanged2);
					}
				);
			}
		}

		// lineserializer

		private class ShapeLineSerializer : Serialization.C1ReportSerializer.LineSerializer
		{
			internal override Line.PropsTable GetPropsTable()
			{
				return s_propsTable;
			}

			private static readonly ShapeLinePropsTable s_propsTable = new ShapeLinePropsTable();

			/// <summary>
			/// Replaces the generic Line defaults with this field's DefLineStyle, DefLineWidth and
			/// DefLineColor.
			/// </summary>
			public class ShapeLinePropsTable : Line.PropsTable
			{
				public override Document.DashStyle GetDefStyle()
				{
					return DefLineStyle;
				}

				public override double GetDefWidth()
				{
					return DefLineWidth;
				}

				public override Color GetDefColor()
				{
					return DefLineColor;
				}
			}
		}

		#endregion

		#region style key

		/// <summary>
		/// Cache key for the shape style: the base key plus the outline line and the fill brush.
		/// </summary>
		private class ShapeStyleKey : StyleKey
		{
			public Line StyleLine;
			public C1Brush StyleBrush;

			public override void BuildStyle(C1.Document.Style style)
			{
				base.BuildStyle(style);
				// The key's line and brush are swapped for their Clone() results, and those are
				// what the style receives.
				StyleLine = (Line)StyleLine.Clone();
				StyleBrush = (C1Brush)StyleBrush.Clone();
				style.ShapeLine = StyleLine;

				var sb = StyleBrush as C1SolidBrush;
				// A solid brush is reduced to a plain fill color; any other brush type goes to the
				// style as a fill brush.
				if(sb == null)
				{
					style.ShapeFillBrush = StyleBrush;
					return;
				}
				style.ShapeFillColor = sb.Color;
			}

			public override bool Equals(object obj)
			{
				var other = obj as ShapeStyleKey;
				if(other == null)
					return false;

				// Line and brush are compared with Line.Compare and VisualPrimitive.Compare rather
				// than reference equality, so two fields with matching settings can produce equal
				// keys.
				return base.Equals(obj) &&
					StyleLine.Compare(other.StyleLine) &&
					VisualPrimitive.Compare(StyleBrush, other.StyleBrush);
			}

			public override int GetHashCode()
			{
				// XORs the base hash with the hashes of the line and brush, the same parts that
				// Equals checks.
				return base.GetHashCode() ^ StyleLine.GetHashCodeInt() ^ StyleBrush.GetHashCodeInt();
			}
		}

		#endregion

		#region static & const

		private const DashStyle DefLineStyle = DashStyle.Solid;
		private static readonly Color DefShapeColor = C1Colors.Transparent;
		/// <summary>
		/// One point expressed in document units, used as the default outline width.
		/// </summary>
		private static readonly double DefLineWidth = Unit.Convert(1d, UnitTypeEnum.Point, UnitTypeEnum.Document);
		private static readonly Color DefLineColor = C1Colors.Black;

		private static readonly ShapeFieldPropsTable s_propsTable = new ShapeFieldPropsTable();

		#endregion

		#region private

		private ShapeBase m_shape;
		private Line m_line;
		/// <summary>
		/// Holds the fill brush exposed as ShapeBackground and, for solid brushes, ShapeBackColor.
		/// </summary>
		private C1Brush m_lineColor;

		#endregion

		#region ctor

		public ShapeField()
		{
			// The default outline is solid, one point and black; the fill starts as a transparent
			// solid brush.
			m_line = new Line(DefLineWidth, DefLineColor, DefLineStyle);
			m_line.PropertyChanged += OnShapeLinePropChanged;

			m_lineColor = new C1SolidBrush(DefShapeColor);
			m_lineColor.PropertyChanged += OnShapeLinePropChanged2;
		}

		#endregion

		#region Events handling

		private void OnShapeLinePropChanged(object sender, PropertyChangedEventArgs arg)
		{
			ResetStyle();
			OnPropertyChanged();
		}

		/// <summary>
		/// Shape edits leave the cached style alone, since that style is built only from line and
		/// brush; the shape reaches the brick as a clone on refresh.
		/// </summary>
		private void OnShapePropChanged2(object sender, PropertyChangedEventArgs arg)
		{
			OnPropertyChanged();
		}

		private void OnShapeLinePropChanged2(object sender, PropertyChangedEventArgs arg)
		{
			ResetStyle();
			OnPropertyChanged();
		}

		#endregion

		#region serialization support

		private bool ShouldSerializeShapeBackground()
		{
			if(m_lineColor == null)
				return false;

			// always serialize extended brushes
			var sb = m_lineColor as C1SolidBrush;
			if(sb == null)
				return true;

			// A solid brush counts as worth saving only when its color differs from transparent.
			return !C1Colors.AreColorsEqual(sb.Color, DefShapeColor);
		}

		private void ResetShapeBackground()
		{
			ShapeBackground = new C1SolidBrush(DefShapeColor);
		}

		private bool ShouldSerializeLine()
		{
			return Line.Style != DefLineStyle ||
				Line.Width != DefLineWidth ||
				!C1Colors.AreColorsEqual(Line.Color, DefLineColor);
		}

		private void ResetLine()
		{
			// Each assignment may raise the line's PropertyChanged, and each such event resets the
			// style.
			Line.Style = DefLineStyle;
			Line.Color = DefLineColor;
			Line.Width = DefLineWidth;
		}

		private bool ShouldSerializeShape()
		{
			return m_shape != null;
		}

		private void ResetShape()
		{
			Shape = null;
		}

		#endregion

		#region protected

		protected override IC1PropsTable GetPropsTable()
		{
			return s_propsTable;
		}

		protected override AutoSizeBehavior GetDefAutoHeight()
		{
			// Neither dimension auto-sizes by default.
			return AutoSizeBehavior.None;
		}

		protected override AutoSizeBehavior GetDefAutoWidth()
		{
			return AutoSizeBehavior.None;
		}

		/// <summary>
		/// Builds the key from the base settings plus the current line and brush, then lets the
		/// style cache produce m_StyleCache.Style.
		/// </summary>
		private void InitStyle()
		{
			ShapeStyleKey key = new ShapeStyleKey();
			BuildStyleKey(key);
			key.StyleLine = Line;
			key.StyleBrush = ShapeBackground;
			m_StyleCache.BuildStyle(key);
		}

		protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
		{
			ShapeBrick brick = new ShapeBrick(this);

			// The render shape gets no geometry here; a clone of Shape is assigned in
			// InternalRefreshBrick.
			brick.m_shapeObject = new RenderShape();
			brick.m_shapeFragment = new RenderShapeFragment(brick.m_shapeObject);

			subSectionBrick.RenderObject.ChildObjects.Add(brick.m_shapeObject);
			subSectionBrick.RenderFragment.ChildFragments.Add(brick.m_shapeFragment);

			brick.SplitHorzBehavior = SplitHorzBehavior;
			// A shape is never split vertically; horizontal splitting follows the field's own
			// setting.
			brick.SplitVertBehavior = SplitBehavior.Never;

			// The style is built once and reused until it is reset after a line or brush change.
			if(m_StyleCache.Style == null)
				InitStyle();
			brick.m_shapeObject.Style.Parents = m_StyleCache.Style;

			brick.Bounds = m_RenderBounds;
			return brick;
		}

		protected override void InternalRefreshBrick(FieldBrickBase brick)
		{
			// A null style means it was reset after the brick was built, so the brick's render
			// object is reparented to the rebuilt style.
			if(m_StyleCache.Style == null)
			{
				InitStyle();
				brick.RenderObject.Style.Parents = m_StyleCache.Style;
			}

			// clone shape !!!
			if(Shape != null)
				((ShapeBrick)brick).m_shapeObject.Shape = (ShapeBase)Shape.Clone();
		}

		protected override double GetContentAutoHeight(double width)
		{
			// Content size is the current client size, so auto-sizing does not change a shape
			// field's dimensions.
			return GetClientHeight();
		}

		protected override double GetContentAutoWidth(double height)
		{
			return GetClientWidth();
		}

		protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
		{
			autoWidth = GetClientWidth();
			autoHeight = GetClientHeight();
		}

		#endregion

		#region public

		#region Shape object

		[DefaultValue(ShapeType.Rectangle)]
		[Browsable(false)]
		public ShapeType ShapeType
		{
			get
			{
				return m_shape != null
				? m_shape.ShapeType
				: ShapeType.Rectangle;
			}
			set
			{
				// Setting the current type does nothing; for example, Rectangle with no shape
				// leaves Shape null rather than creating one.
				if(ShapeType == value)
					return;

				// Replaces the whole shape object, so settings made on the previous shape do not
				// carry over.
				Shape = ShapeBase.CreateShape(value);
			}
		}

		[
		C1Category("Appearance"),
		C1Description("ShapeField.Shape", "The geometric properties of the shape drawn by this field."),
		RefreshProperties(RefreshProperties.All),
		]
		public ShapeBase Shape
		{
			get
			{
				return m_shape;
			}
			set
			{
				// Null is accepted and clears the shape; the handler moves from the old shape to
				// the new one, so only the current shape reports changes.
				if(m_shape == value)
					return;

				if(m_shape != null)
					m_shape.PropertyChanged -= OnShapePropChanged2;

				m_shape = value;

				if(m_shape != null)
					m_shape.PropertyChanged += OnShapePropChanged2;

				OnPropertyChanged();
			}
		}

		#endregion // Shape object

		#region Line

		[
		C1Category("Appearance"),
		C1Description("ShapeField.Line", "Determines the style of lines used to draw the shape."),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Line Line
		{
			get
			{
				return m_line;
			}
			set
			{
				// Null is rejected because the handlers, serialization and the style key all
				// dereference the line.
				if(value == null)
					throw new ArgumentException();

				if(m_line == value)
					return;

				m_line.PropertyChanged -= OnShapeLinePropChanged;

				m_line = value;

				m_line.PropertyChanged += OnShapeLinePropChanged;

				ResetStyle();
				OnPropertyChanged();
			}
		}

		#endregion // Line

		#region ShapeBackColor

		public Color ShapeBackColor
		{
			get
			{
				// A non-solid brush has no single color, so the transparent default is reported.
				var sb = ShapeBackground as C1SolidBrush;

				return sb != null
					? sb.Color
					: DefShapeColor;
			}

			set
			{
				var sb = ShapeBackground as C1SolidBrush;

				// A non-solid brush is replaced by a new solid one; an existing solid brush is
				// recolored in place, and its PropertyChanged handler is what resets the style.
				if(sb == null)
					ShapeBackground = new C1SolidBrush(value);
				else
					sb.Color = value;
			}
		}

		#endregion

		#region ShapeBackground

		[C1Category("Appearance")]
		[C1Description("ShapeField.ShapeBackground", "The brush used to fill the internal areas of the shape.")]
		public C1Brush ShapeBackground
		{
			get { return m_lineColor; }
			set
			{
				// As with Line, null is rejected; the handler moves to the new brush and the style
				// is reset.
				if(value == null)
					throw new ArgumentException();

				if(m_lineColor == value)
					return;

				m_lineColor.PropertyChanged -= OnShapeLinePropChanged2;

				m_lineColor = value;

				m_lineColor.PropertyChanged += OnShapeLinePropChanged2;

				ResetStyle();
				OnPropertyChanged();
			}
		}

		#endregion

		public override void AssignFrom(ReportObject source, bool assignName)
		{
			base.AssignFrom(source, assignName);

			var s = source as ShapeField;
			if(s == null)
				return;

			// ShapeBase.Assign receives the handler along with the reference to m_shape.
			ShapeBase.Assign(ref m_shape, s.m_shape, OnShapePropChanged2);
			// The line is updated in place, keeping its subscription; the brush is cloned so the
			// two fields hold separate brushes, and it goes through the setter so the handler
			// moves and the style resets.
			m_line.AssignFrom(s.m_line);

			ShapeBackground = (C1Brush)s.m_lineColor.Clone();
		}

		#endregion
	}
}
