/*
 * Parses RTF or plain text into a word document and measures or draws it inside a box given in
 * twips. Callers normalize text with CheckRtf, load it with SetRtf, then call DrawOrMeasure.
 * Measuring goes through PerformDrawOrMeasure, which caches the last size per width. Drawing
 * renders the document to SVG and paints it onto a GcGraphics surface. GetRtfMetafileInt runs the
 * whole sequence and returns a bitmap sized from the bounds and the caller's DPI.
 */
using System;
using System.Drawing;
using C1.Util;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Text;

namespace C1.Document.Util
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class C1RichText : IDisposable
	{
		/// <summary>
		/// Extra twips added to the height when drawing; at 96 DPI this is one pixel, since a pixel
		/// there is 15 twips.
		/// </summary>
		private const int c_MeasureDelta = 15;

		private string _rtf;
		private C1.Word.C1WordDocument _doc;
		/// <summary>
		/// Twip size from the last measurement, reused while the width stays the same; a zero
		/// height marks it as not yet measured.
		/// </summary>
		private SizeF _measuredSize;
		private double _width;

		public const int InfiniteHeightTw = 1000000;
		public const int InfiniteWidthTw = 1000000;

		/// <summary>
		/// Text counts as RTF only when it starts with the RTF header and its last character above
		/// the space code is a closing brace, so "{\rtf1 x}\r\n" passes while null, empty or
		/// whitespace-only text fails.
		/// </summary>
		public static bool ValidRtf(string rtf)
		{
			if (string.IsNullOrEmpty(rtf))
			{
				return false;
			}
			int trimmedEnd = rtf.Length - 1;
			while ((trimmedEnd >= 0) && (rtf[trimmedEnd] <= ' '))
			{
				trimmedEnd--;
			}
			return rtf.StartsWith(@"{\rtf") && (trimmedEnd >= 0) && (rtf[trimmedEnd] == '}');
		}

		public static void CheckRtf(ref string rtf)
		{
			if (ValidRtf(rtf)) return;

			// Now if we don't have \rtf at the beginning we just set the rich text and let user format it by code
			if (!string.IsNullOrEmpty(rtf))
			{
				// newline goes as a paragraph by default, we need a new line in it, so replace it with a special tab sequence
				rtf = rtf.Replace("\r\n", @"\line ");
				// Pairs were replaced first, so a CRLF yields one line break rather than two.
				rtf = rtf.Replace("\n", @"\line ");
				rtf = rtf.Replace("\r", @"\line ");
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				for (int i = 0; i < rtf.Length; i++)
				{
					var a = rtf[i];
					if (a > '}') sb.AppendFormat(@"\u{0}?", (int)a);
					else sb.Append(a);
				}
				rtf = sb.ToString();
			}
			// Plain text is wrapped in a minimal RTF group; null input becomes an empty group.
			rtf = @"{\rtf1 " + rtf + "}";
		}

		public void SetRtf(string rtf)
		{
			_rtf = rtf;
			_doc = new C1.Word.C1WordDocument();
			_doc.ParseRtfText(rtf);
		}

		public string GetRtf()
		{
			return _rtf;
		}

		public void SetFont(C1.Util.Font font)
		{
		}

		public void SetForeColor(Color color)
		{
		}

		public bool DetectUrls { get; set; }

		public MeasureInfo DrawOrMeasure(object drawGraphics, double width, double height, int startIndex, int length, bool measureOnly)
		{
			// Drawing gets a box taller than measuring by c_MeasureDelta twips.
			if (!measureOnly) height += c_MeasureDelta;

			SizeF measuredSize = SizeF.Empty;
			int fittedCharsCount = 0;
			bool allCharsFitted = false;
			if (measureOnly)
			{
				// Only measuring fills the size and fit values; on the drawing path they keep
				// their defaults, so the returned bounds are zero and AllCharsFitted is false.
				PerformDrawOrMeasure(width, height, startIndex, length, !measureOnly, ref measuredSize, ref fittedCharsCount, ref allCharsFitted);
			}
			else
			{
				float w = (float)C1.Document.Unit.Convert(width, C1.Document.UnitTypeEnum.Twips, 96);
				float h = (float)C1.Document.Unit.Convert(height, C1.Document.UnitTypeEnum.Twips, 96);
				RectangleF rect = new RectangleF(0, 0, w, h);
				GcGraphics graphics = drawGraphics as GcGraphics;

				var render = new C1.Util.SvgGraphicsRendering(rect.Width, rect.Height);
				float ypos = 0;
				ypos = _doc.Render(render, rect, ypos);

				var doc = render.ToDocument();
				graphics.FillRectangle(rect, Color.White);
				graphics.DrawSvg(doc, rect, 1);

			}
			MeasureInfo measureInfo = new MeasureInfo();
			measureInfo.BoundsRectTw.X = 0;
			measureInfo.BoundsRectTw.Y = 0;
			measureInfo.BoundsRectTw.Width = (double)measuredSize.Width;
			measureInfo.BoundsRectTw.Height = (double)measuredSize.Height;
			measureInfo.FittedCharsCount = fittedCharsCount;
			measureInfo.AllCharsFitted = allCharsFitted;
			return measureInfo;
		}

		protected void PerformDrawOrMeasure(double width, double height, int startIndex, int length, bool performDrawing,
			ref SizeF measuredSize, ref int fittedCharsCount, ref bool allCharsFitted)
		{
			allCharsFitted = true;

			// Re-measures when the height is unbounded, nothing is cached yet or the width
			// changed; otherwise the cached twip size is reused.
			if (double.IsInfinity(height) || _measuredSize.Height == 0.0f || width != _width)
			{
				SizeF sizeInPixels = _doc.MeasureDocument((float)C1.Document.Unit.Convert(width, UnitTypeEnum.Twips, UnitTypeEnum.Pixel));
				measuredSize.Width = (float)C1.Document.Unit.Convert(sizeInPixels.Width, UnitTypeEnum.Pixel, UnitTypeEnum.Twips);
				measuredSize.Height = (float)C1.Document.Unit.Convert(sizeInPixels.Height, UnitTypeEnum.Pixel, UnitTypeEnum.Twips);
				_measuredSize = measuredSize;
				_width = width;
			}
			else
			{
				measuredSize = _measuredSize;
			}

			if (!double.IsInfinity(height))
			{
				// Content taller than the available height is clipped to it, and AllCharsFitted
				// turns false.
				if (measuredSize.Height > (float)height)
				{
					allCharsFitted = false;
					measuredSize.Height = (float)height;
				}
			}

			// This count is the (clipped) height converted to pixels.
			fittedCharsCount = (int)C1.Document.Unit.Convert(measuredSize.Height, UnitTypeEnum.Twips, UnitTypeEnum.Pixel);
		}

		public static IImage GetRtfMetafile(object measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls)
		{
			return GetRtfMetafileInt(measurmentGraphics, rtf, firstCharIndex, length, bounds, detectUrls, false);
		}

		internal static IImage GetRtfMetafileInt(object measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, bool allowBitmap = false)
		{
			float hdcDpiX = 96, hdcDpiY = 96;
			var g = measurmentGraphics as C1Graphics;
			if (g != null)
			{
				hdcDpiX = (float)g.DpiX;
				hdcDpiY = (float)g.DpiY;
			}

			Rectangle newBounds = new Rectangle();
			// Twip bounds become device pixels at the caller's DPI, rounded to nearest; e.g. 1440
			// by 720 twips at 96 DPI give 96 by 48 pixels.
			newBounds.Width = (int)(C1.Document.Unit.Convert(bounds.Width, UnitTypeEnum.Twips, hdcDpiX) + 0.5);
			newBounds.Height = (int)(C1.Document.Unit.Convert(bounds.Height, UnitTypeEnum.Twips, hdcDpiY) + 0.5);

			newBounds.Height++;

			// The bitmap gets a two-pixel margin per axis, so the example becomes 98 by 51 after
			// the extra height row.
			Rectangle metaBounds = newBounds;
			metaBounds.Width += 2;
			metaBounds.Height += 2;

			GcBitmap gcBitmap = new GcBitmap(metaBounds.Width, metaBounds.Height, false, 96, 96, false);
			using (GcGraphics gcGraphics = gcBitmap.CreateGraphics())
			{
				using (C1RichText rd = new C1RichText())
				{
					rd.DetectUrls = detectUrls;
					CheckRtf(ref rtf);
					rd.SetRtf(rtf);

					C1.Interop.Rect newBounds2D;
					newBounds2D.X = (int)(C1.Document.Unit.Convert(1, hdcDpiX, UnitTypeEnum.Twips) + 0.5);
					newBounds2D.Y = (int)(C1.Document.Unit.Convert(1, hdcDpiY, UnitTypeEnum.Twips) + 0.5);
					// The pixel size is turned back into twips for drawing, so 96 by 49 pixels
					// become 1440 by 735 twips, to which DrawOrMeasure adds c_MeasureDelta.
					newBounds2D.Width = (int)(C1.Document.Unit.Convert(newBounds.Width, hdcDpiX, UnitTypeEnum.Twips) + 0.5);
					newBounds2D.Height = (int)(C1.Document.Unit.Convert(newBounds.Height, hdcDpiY, UnitTypeEnum.Twips) + 0.5);

					rd.DrawOrMeasure(gcGraphics, newBounds2D.Width, newBounds2D.Height, firstCharIndex, length, false);
				}
			}
			// The caller owns the returned bitmap; the graphics and rich text object are disposed
			// here.
			return gcBitmap;
		}

		public void Dispose()
		{
			_doc?.Dispose();
		}

		public struct MeasureInfo
		{
			public C1.Interop.Rect BoundsRectTw;
			public int FittedCharsCount;
			public bool AllCharsFitted;
		}
	}
}
