/*
 * Measures and draws a diagram label that pairs a text with an optional image. Measure returns the
 * combined size for a horizontal or vertical arrangement; Render splits the given rectangle into
 * an image area and a text area, then places each one inside its area according to its own
 * ContentAlignment. The label's font must be set on the engine before any text is measured, which
 * both entry points do first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using C1.Chart;

namespace C1.Diagram
{
	/// <summary>
	/// Contains information about label rendering process.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class LabelRenderer
	{
		/// <summary>
		/// The default label render margin value in pixels.
		/// </summary>
		public static double DefaultMargin = 8.0;

		/// <summary>
		/// Returns label size.
		/// </summary>
		/// <param name="engine">Render engine.</param>
		/// <param name="label">Label.</param>
		/// <param name="style">Label style.</param>
		/// <returns>Size.</returns>
		public static (double, double) Measure( IRenderEngine engine, ILabel label, _Style style )
		{
			// The font is set before measuring because MeasureString uses the engine's current
			// font.
			engine.SetFont( style.Font );

			var textSize = engine.MeasureString( label.Text );

			// get the image size
			var (imageWidth, imageHeight) = label.ImageSize;

			// calculate the overal size of the label
			double width = 0;
			double height = 0;
			// Vertical stacks the image and text, so widths take the maximum and heights add up.
			// For example, text 40x12 and image 16x16 give 40 by 12+16+8 = 36, while horizontal
			// gives 40+16+8 = 64 by 16.
			if ( label.Direction == Direction.Vertical )
			{
				width = Math.Max( textSize.Width, imageWidth );
				height = textSize.Height + imageHeight + DefaultMargin;
			}
			else
			{
				width = textSize.Width + imageWidth + DefaultMargin;
				height = Math.Max( textSize.Height, imageHeight );
			}

			return ( width, height );
		}

		/// <summary>
		/// Renders label.
		/// </summary>
		/// <param name="engine">Render engine.</param>
		/// <param name="label">Label.</param>
		/// <param name="style">Label style.</param>
		/// <param name="rect">Label rectangle.</param>
		public static void Render( IRenderEngine engine, ILabel label, _Style style, _Rect rect )
		{
			// Text is drawn with the fill brush, so setting it to the stroke colour paints the
			// text in the style's stroke colour.
			engine.SetFill( style.Stroke );
			engine.SetStrokeThickness( style.StrokeThickness );
			engine.SetFont( style.Font );

			var textSize = engine.MeasureString( label.Text );

			// get the image size
			var (imageWidth, imageHeight) = label.ImageSize;

			// calculate the image and text area
			var ( image, text ) = CalcLabelRects( rect, label, imageWidth, imageHeight );

			// The image is drawn only when both of its dimensions are positive.
			if ( imageWidth > 0.0 && imageHeight > 0.0 )
			{
				DrawImage( engine, label, image );
			}

			// Empty or null text skips drawing, so an image-only label still renders.
			if ( !String.IsNullOrEmpty( label.Text ) )
			{
				DrawText( engine, label, text );
			}
		}

		/// <summary>
		/// Splits rect along the label direction. In the horizontal case, with rect Left 0 and
		/// Width 100 and an image 16 wide, ImageText gives image Left 0 and text Left 24, Width 76;
		/// TextImage gives image Left 84 and text Left 0, Width 100-16-8 = 76.
		/// </summary>
		static (_Rect, _Rect) CalcLabelRects( _Rect rect, ILabel label, double imageWidth, double imageHeight )
		{
			_Rect image = new _Rect();
			_Rect text = new _Rect();

			image.Width = imageWidth;
			image.Height = imageHeight;

			if ( label.Direction == Direction.Horizontal )
			{
				// the title is defined by horizontal direction
				image.Top = rect.Top;
				// The image area takes the full rect height; it is only the region the image is
				// aligned within, not its drawn size.
				image.Height = rect.Height;
				text.Top = rect.Top;
				text.Height = rect.Height;

				// The margin between image and text applies only when there is an image width, so
				// a text-only label uses the whole width.
				var spacing = ( imageWidth > 0.0 ) ? DefaultMargin : 0.0;
				if ( label.Order == LabelOrder.ImageText )
				{
					image.Left = rect.Left;
					text.Left = image.Right + spacing;
					text.Width = rect.Right - text.Left;
				}
				else
				{
					image.Left = rect.Right - image.Width;
					text.Left = rect.Left;
					text.Width = rect.Width - image.Width - spacing;
				}
			}
			else
			{
				image.Left = rect.Left;
				// In the vertical case both areas span the full width, and only the height is
				// shared between them.
				image.Width = rect.Width;
				text.Left = rect.Left;
				text.Width = rect.Width;

				var spacing = ( imageHeight > 0.0 ) ? DefaultMargin : 0.0;
				text.Height = rect.Height - image.Height - spacing;

				if ( label.Order == LabelOrder.ImageText )
				{
					image.Top = rect.Top;
					text.Top = image.Bottom + spacing;
				}
				else
				{
					// TextImage puts the image at the bottom and the text from the top, using the
					// same text height.
					image.Top = rect.Bottom - image.Height;
					text.Top = rect.Top;
				}
			}

			return ( image, text );
		}

		/// <summary>
		/// Draws the image at label.ImageSize, positioned inside the area by ImageAlignment; the
		/// area's size does not scale it.
		/// </summary>
		static void DrawImage( IRenderEngine engine, ILabel label, _Rect rect )
		{
			// get the image size
			var (imageWidth, imageHeight) = label.ImageSize;

			(var x, var y) = CalcPosition( label.ImageAlignment, rect, imageWidth, imageHeight );
			engine.DrawImage( label.Image, x, y, imageWidth, imageHeight );
		}

		/// <summary>
		/// Measures again using the font set by Render so the alignment uses the real text extent.
		/// </summary>
		static void DrawText( IRenderEngine engine, ILabel label, _Rect rect )
		{
			var textSize = engine.MeasureString( label.Text );

			(var x, var y) = CalcPosition( label.TextAlignment, rect, textSize.Width, textSize.Height );
			engine.DrawString( label.Text, new _Point( x, y ) );
		}

		/// <summary>
		/// Finds the top-left corner of a w by h box aligned in rect. For MiddleCenter with rect
		/// Left 10, Width 100, Top 0, Height 20 and a 40x12 box, x = 10+30 = 40 and y = 4. A value
		/// outside the nine listed cases leaves that coordinate at 0.
		/// </summary>
		static(double, double) CalcPosition( ContentAlignment algn, _Rect rect, double w, double h )
		{
			double x = 0.0, y = 0.0;

			switch ( algn )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					x = rect.Left;
					break;

				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x = rect.Left + 0.5 * ( rect.Width - w );
					break;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					x = rect.Right - w;
					break;
			}

			switch ( algn )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					y = rect.Top;
					break;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					y = rect.Top + 0.5 * ( rect.Height - h );
					break;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					y = rect.Bottom - h;
					break;
			}

			return ( x, y );
		}
	}
}
