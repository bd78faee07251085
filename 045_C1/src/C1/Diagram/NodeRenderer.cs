/*
 * Sizes and draws diagram nodes. CreateStyle merges the diagram's provider style, its "Node" style
 * and either the "Selected" style or the node's own style. Measure and Render both use it to get a
 * content style and a title style, and then lay out the title and content labels through
 * LabelRenderer. Render draws the node shape from the layout curve first and then places the
 * labels inside the node rectangle.
 */
namespace C1.Diagram
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using C1.Chart;
	using Microsoft.Msagl.Core.Geometry;
	using Microsoft.Msagl.Core.Geometry.Curves;
	using Microsoft.Msagl.Core.Layout;

	/// <summary>
	/// Contains information about node rendering process.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class NodeRenderer
	{
		/// <summary>
		/// The default label render margin value in pixels.
		/// </summary>
		public static double DefaultMargin = 8.0;

		/// <summary>
		/// Passing "Title" asks the node for its title style; otherwise the content style is used.
		/// A selected node uses the diagram's "Selected" style instead of its own. That style is
		/// combined with "Node", and the provider style is combined last.
		/// </summary>
		static _Style CreateStyle( INode node, IDiagram diagram, string label = null )
		{
			var providerStyle = ( ( IStyleProvider )diagram ).GetStyle();

			var style = ( ( IStyleProvider )diagram ).GetStyle( "Node" );

			var sel = false;

			// A negative SelectedIndex means no selection; otherwise the node counts as selected
			// when its position in GetNodes() equals that index.
			var index = ( ( IChartBase )diagram ).SelectedIndex;
			if ( index >= 0 )
			{
				sel = ( index == diagram.GetNodes().IndexOf( node ) );
			}

			var style2 = sel ? ( ( IStyleProvider )diagram ).GetStyle( "Selected" ) : node.GetStyle( label );
			if ( style2 == null )
				style2 = style;
			else
			{
				if ( style != null )
					style2 = style2.Combine( style, true );
			}

			style2 = ( style2 != null ) ? style2.Combine( providerStyle, false ) : providerStyle;
			return style2;
		}

		/// <summary>
		/// Returns node size.
		/// </summary>
		/// <param name="engine">Render engine.</param>
		/// <param name="node">Node to measure.</param>
		/// <param name="diagram">Parent diagram.</param>
		/// <returns>Size in pixels</returns>
		public static _Size Measure( IRenderEngine engine, INode node, IDiagram diagram )
		{
			// A node's own ISizeProvider wins only when it returns a positive width and height; a
			// zero or negative result falls back to label measuring.
			var providerSize = node as ISizeProvider;
			if ( providerSize != null )
			{
				var size = providerSize.Measure( engine );
				if ( ( size.Width > 0.0 ) && ( size.Height > 0.0 ) )
					return size;
			}

			var style1 = CreateStyle( node, diagram );
			var style2 = CreateStyle( node, diagram, "Title" );

			var (cw2, ch2) = LabelRenderer.Measure( engine, node.Title, style2 );
			// In Title appearance the content is not measured, so only the title sets the size.
			var (cw1, ch1) = ( node.Appearance != NodeAppearance.Title ? LabelRenderer.Measure( engine, node.Content, style1 ) : (0, 0) );
			// Title 60x16 and content 80x30 give w = 80+16 = 96 and h = 16+16+30+8 = 70; with no
			// content height the node is 96 by 32.
			var w = Math.Max( cw2, cw1 ) + 2 * DefaultMargin;
			var h = ch2 + 2 * DefaultMargin;
			if ( ch1 > 0.0 )
			{
				h += ch1 + DefaultMargin;
			}
			return new _Size( w, h );
		}

		/// <summary>
		/// Renders node.
		/// </summary>
		/// <param name="engine">Render engine.</param>
		/// <param name="node">Node.</param>
		/// <param name="diagram">Parent diagram.</param>
		/// <param name="rect">Node rectangle.</param>
		/// <param name="curve">Render curve.</param>
		/// <param name="legendItem">Legend item index.</param>
		public static void Render( IRenderEngine engine, INode node, IDiagram diagram, _Rect rect, ICurve curve, int legendItem )
		{
			var style1 = CreateStyle( node, diagram );
			var style2 = CreateStyle( node, diagram, "Title" );

			engine.SetStroke( style1.Stroke );
			engine.SetStrokeThickness( style1.StrokeThickness );
			engine.SetStrokePattern( style1.StrokePattern );


			var rdr = diagram;

			// A non-negative legend item replaces the style fill with that palette colour at the
			// diagram's Alpha opacity.
			object fill = ( legendItem >= 0 ) ?
				engine.SetOpacity( rdr.GetColor( legendItem ), diagram.Alpha ) :
				style1.Fill;

			engine.SetFill( fill );
			// A zero stroke thickness removes the outline entirely instead of drawing a hairline.
			if ( style1.StrokeThickness == 0.0 )
				engine.SetStroke( null );

			var shape = node.ActualShape;
			// None and Default draw no shape, so only the labels appear.
			if ( ( shape != Shape.None ) && ( shape != Shape.Default ) )
			{
				if ( shape == Shape.Rectangle )
				{
					var bounds = curve.BoundingBox;
					engine.DrawRect( bounds.Left, bounds.Bottom, bounds.Width, bounds.Height );
				}
				else if ( ( shape == Shape.Ellipse ) || ( shape == Shape.Circle ) )
				{
					var bounds = curve.BoundingBox;
					engine.DrawEllipse( bounds.Center.X, bounds.Center.Y, 0.5 * bounds.Width, 0.5 * bounds.Height );
				}
				else if ( ((shape == Shape.Diamond) || (shape == Shape.Rhombus) || (shape == Shape.House)) &&
					curve is Curve c )
				{
					// The polygon uses each segment's start point, so every segment must be a
					// LineSegment; the cast throws otherwise.
					var count = c.Segments.Count;

					var xs = new double[ count ];
					var ys = new double[ count ];

					for ( var i = 0; i < count; i++ )
					{
						var l = ( LineSegment )( object )c.Segments[ i ];
						xs[ i ] = l.Start.X;
						ys[ i ] = l.Start.Y;
					}

					engine.DrawPolygon( xs, ys );
				}
				else
				{
					CurveDrawer.DrawCurve( engine, curve, false );
				}
			}
			
			// Only the top margin is used; it offsets the title from the top and also separates
			// the title from the content.
			var (_, top, _, _) = node.Margin;
			var center = rect.Center;

			var (cw2, ch2) = LabelRenderer.Measure( engine, node.Title, style2 );
			var (cw1, ch1) = ( node.Appearance != NodeAppearance.Title ? LabelRenderer.Measure( engine, node.Content, style1 ) : (0, 0) );
			// With content present, the title sits at rect.Top+top and the content at
			// rect.Top+2*top+ch2, both centred horizontally. Otherwise the title is centred in the
			// whole rectangle.
			if ( ( cw1 > 0.0 ) && ( ch1 > 0.0 ) )
			{
				LabelRenderer.Render( engine, node.Title, style2, new _Rect( rect.Center.X - 0.5 * cw2, rect.Top + top, cw2, ch2 ) );
				LabelRenderer.Render( engine, node.Content, style1, new _Rect( rect.Center.X - 0.5 * cw1, rect.Top + top + top + ch2, cw1, ch1 ) );
			}
			else
			{
				LabelRenderer.Render( engine, node.Title, style2, new _Rect( center.X - 0.5 * cw2, center.Y - 0.5 * ch2, cw2, ch2 ) );
			}
		}
	}
}
