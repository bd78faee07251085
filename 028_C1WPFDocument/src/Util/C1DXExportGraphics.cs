/*
 * Serves as an abstract base for export graphics that draws document content for another output,
 * and the constructor chooses between three text back ends. If DirectWrite is available and not
 * avoided, a DirectWrite graphics object is used. If it is unavailable, a measurement context is
 * used, and if DirectWrite is avoided, a plain export layout is used. Glyph runs are reduced to a
 * font name, size, weight, italic flag, advances and bidi level, then passed to DrawText. RTF is
 * turned into an EMF or PNG image and drawn stretched. Brushes are mapped to GrapeCity brushes or
 * rasterized on a temporary DirectWrite graphics. Dispose releases the owned DirectWrite graphics.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using C1.Document;
using C1.Document.Util;
using C1.Win.C1Document;
using C1.Util;
using C1.Util.DX.DirectWrite;
using C1.Interop;
using C1.C1Document;
using C1.Util.DX;
using C1.Win.C1RichTextEditor;
using System.Windows.Documents;
using GrapeCity.Documents.Drawing;
using IImage = GrapeCity.Documents.Drawing.IImage;
using Pen = GrapeCity.Documents.Drawing.Pen;
using Brush = GrapeCity.Documents.Drawing.Brush;
using SolidBrush = GrapeCity.Documents.Drawing.SolidBrush;

namespace C1.WPF.Document.Util
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract partial class C1DXExportGraphics : C1Graphics, IC1DXTextLayoutOwner
	{
		/// <summary>
		/// Created only on the DirectWrite path; this class owns it and releases it in Dispose.
		/// </summary>
		private protected C1DXGraphics m_DXGraphics;
		/// <summary>
		/// Set only when DirectWrite is unavailable and not avoided; Factory falls back to it when
		/// m_DXGraphics is null.
		/// </summary>
		IC1DXTextLayoutOwner _textLayoutOwner;
        bool _avoidDX = false;
        public C1DXExportGraphics() : this(false) { }
        bool _useDXGraphics = true;
        internal C1DXExportGraphics(bool avoidDX)
        {
            // DirectWrite is used only if it is available and the caller did not ask to avoid it,
            // so an avoided request never creates any DirectWrite object.
            _useDXGraphics = Utils.IsDXAvailable() && avoidDX == false;
            _avoidDX = avoidDX;
            if (_useDXGraphics == false)
            {
                if (avoidDX)
                {
                    _textLayoutOwner = null;
                    // The export layout gets DpiX, which this class fixes at 96.
                    m_TextLayout = new C1ExportTextLayout(DpiX);
                }
                else
                {
                    // The context is kept as the layout owner so that Factory can still be
                    // obtained from it later.
                    var tempContext = new C1DXTextMeasurementContext();
                    _textLayoutOwner = tempContext;
                    m_TextLayout = tempContext.TextLayout;
                }
                return;
            }
			m_DXGraphics = new C1DXGraphics();
			m_TextLayout = m_DXGraphics.TextLayout;
		}

        /// <summary>
        /// Scales each coordinate by toDpi/fromDpi; for example, X = 96 at 96 dpi converted to 72
        /// dpi gives 72.
        /// </summary>
        protected C1.Interop.Rect Convert(C1.Interop.Rect value, double fromDpiX, double fromDpiY, double toDpiX, double toDpiY)
        {
            return new C1.Interop.Rect(value.X / fromDpiX * toDpiX, value.Y / fromDpiY * toDpiY,
                value.Width / fromDpiX * toDpiX, value.Height / fromDpiY * toDpiY);
        }

		/// <summary>
		/// Starts at the parent, not at rf itself, and walks upward. It returns the first
		/// non-transparent back color, or else the color of a non-transparent solid brush. A
		/// non-solid brush ends the search with Transparent, while a transparent solid brush lets
		/// the walk continue.
		/// </summary>
		protected System.Drawing.Color GetBackColor(RenderFragment rf)
        {
			while (rf.ParentFragment != null)
			{
				rf = rf.ParentFragment;
				Style style = rf.RenderObject.Style;

				var color = style.BackColor;
				if (!C1Colors.IsTransparent(color))
				{
					return color;
				}

				var brush = style.Brush;
				if (brush != null)
				{
					var solidBrush = brush as C1SolidBrush;
					if (solidBrush == null)
						return C1Colors.Transparent;
					else if (!C1Colors.IsTransparent(solidBrush.Color))
						return solidBrush.Color;
				}
			}

			return C1Colors.Transparent;
        }

		/// <summary>
		/// Tries an EMF metafile first and falls back to PNG only when the metafile call throws
		/// ExternalException; realSize comes from whichever call succeeded, and null bytes yield a
		/// null image.
		/// </summary>
		protected C1Image GetRtfImage(System.Drawing.Graphics measurementGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, out C1.Interop.Size realSize)
        {
			byte[] bytes;
			try
			{
				bytes = C1RichText.GetRtfMetafileBytes(measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out realSize);
				return bytes != null ? new C1Image(bytes, C1ImageFormat.Emf) : null;
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				bytes = C1RichText.GetRtfImageBytes(measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out realSize);
				return bytes != null ? new C1Image(bytes, C1ImageFormat.Png) : null;
			}
        }

        /// <summary>
        /// Brushes that match none of the specific types become a solid brush of their
        /// IC1Background color; a brush that does not implement that interface makes the cast fail.
        /// </summary>
        internal Brush ConvertToGcDocsBrush(C1Brush brush)
        {
			if (brush is C1SolidBrush solidBrush)
            {
				return new SolidBrush(solidBrush.Color);
			}
			if (brush is C1LinearBrush linerbrush)
			{
				// The linear brush keeps its start and end points, while the gradient brush below
				// is converted with its two colors only.
				return new LinearGradientBrush(linerbrush.Color1, linerbrush.StartPoint.ToPointF(), linerbrush.Color2, linerbrush.EndPoint.ToPointF());
			}
			if(brush is C1GradientBrush gradientBrush)
			{
				return new LinearGradientBrush(gradientBrush.Color1, gradientBrush.Color2);
			}
			if(brush is C1RadialBrush radialBrush)
			{
				return new RadialGradientBrush(radialBrush.Color1, radialBrush.Color2, radialBrush.Center.ToPointF());
			}
			return new SolidBrush(((IC1Background)brush).GetColor());
		}
		/// <summary>
		/// Rasterizes the brush by filling a rectangle of the full size at the given dpi on a
		/// temporary DirectWrite graphics, which is disposed after EndGetImage returns the image.
		/// </summary>
		[CLSCompliant(false)]
		protected IImage GetBrushImage(C1Brush brush, C1.Interop.Point dpi, C1.Interop.Size size)
        {
			using (var dxGraphics = new C1DXGraphics())
			{
				dxGraphics.BeginGetImage(size, dpi);

				dxGraphics.FillRectangle(brush, new C1.Interop.Rect(Utils.ZeroPoint, size));

				return dxGraphics.EndGetImage(false);
			}
		}

		/// <summary>
		/// The base class is disposed first; the owned DirectWrite graphics is released only on an
		/// explicit dispose and then nulled so that a repeated call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
			base.Dispose(disposing);

            if (disposing && m_DXGraphics != null)
            {
                m_DXGraphics.Dispose();
                m_DXGraphics = null;
            }
        }

		/// <summary>
		/// Packs four characters with the first in the lowest byte; for example, "head" becomes
		/// 0x64616568.
		/// </summary>
		internal static int MakeOpenTypeTag(string tag)
		{
			if (tag.Length != 4)
				throw new ArgumentException();

			return MakeOpenTypeTag(tag[0], tag[1], tag[2], tag[3]);
		}

		internal static int MakeOpenTypeTag(char a, char b, char c, char d)
		{
			return (((int)d) << 24) | (((int)c) << 16) | (((int)b) << 8) | ((int)a);
		}

		#region Text

		/// <summary>
		/// Looks up the cached font subset for the run's face. The weights Medium, SemiBold, Bold
		/// and ExtraBold count as bold, and weights lighter or heavier than these do not.
		/// </summary>
		public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
           IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap,
		   Color foreColor, IC1TextRangeBase range, C1TextLayout textLayout, string text)
		{
			var tr = range;
			var fontSubSet = DXFontSubSet.GetFontSubSet(((IC1TextRange)tr).GetFontFace(), false);

			bool italic = tr.DWFontStyle == C1FontStyle.Italic || tr.DWFontStyle == C1FontStyle.Oblique;
			bool bold = false;

			C1FontWeight fontWeight = tr.DWFontWeight;
			if (fontWeight == C1FontWeight.Medium || fontWeight == C1FontWeight.SemiBold ||
				fontWeight == C1FontWeight.Bold || fontWeight == C1FontWeight.ExtraBold)
				bold = true;

			// When the range's style differs from the subset's, this replaces the FontKey on the
			// cached subset object, which other lookups of the same face share.
			if (italic != fontSubSet.FontItalic || bold != fontSubSet.FontBold)
				fontSubSet.FontKey = new FontKey(fontSubSet.FontName, bold, italic);

			var advances = new float[glyphCount];
			// glyphAdvances must point to at least glyphCount native floats.
			Marshal.Copy(glyphAdvances, advances, 0, glyphCount);

			var pt = new C1.Interop.Point(baselineOriginX, baselineOriginY);
			var decor = C1TextDecoration.None;
			var fontName = fontSubSet.FontFamilyName;

			var fontSize = tr.FontEmSize;
			var weight = tr.DWFontWeight;
			var stretch = tr.DWFontStretch;
			// Italic comes from the subset's flags while weight and stretch come from the range,
			// so the two may disagree.
			var fontItalic = fontSubSet.FontItalic || fontSubSet.CoreFontItalic;
			var panose = fontSubSet.Panose;
			var isSideways = tr.IsSideways;

			// No decoration and a zero offset are passed for glyph runs.
			DrawText(pt, text, fontName, fontSize, weight, stretch, fontItalic, decor, foreColor, advances, panose, isSideways, tr.BidiLevel, 0);
		}

		/// <summary>
		/// A non-empty fontName overrides the subset's family name. Weight becomes only Bold or
		/// Normal from the subset flags, and stretch is always Normal.
		/// </summary>
		protected virtual void DrawGlyphs(C1.Interop.Point pt, GlyphRun glyphRun, GlyphRunDescription glyphRunDescription, Color color,
			MeasuringMode measuringMode, string fontName)
		{
			var fontSubSet = DXFontSubSet.GetFontSubSet(glyphRun.FontFace, false);
			var text = glyphRunDescription.Text;
			var advances = glyphRun.Advances;
			C1TextDecoration decor = 0;
			fontName = string.IsNullOrEmpty(fontName) ? fontSubSet.FontFamilyName : fontName;

			var fontSize = glyphRun.FontSize;
			var fontWeight = fontSubSet.FontBold || fontSubSet.CoreFontBold ? C1FontWeight.Bold : C1FontWeight.Normal;
			C1FontStretch fontStretch = C1FontStretch.Normal;
			var fontItalic = fontSubSet.FontItalic || fontSubSet.CoreFontItalic;
			var panose = fontSubSet.Panose;
			var isSideways = glyphRun.IsSideways;

			// Uses the AdvanceOffset of the last glyph offset, or 0 when the run has no offsets.
			var offset = glyphRun.Offsets != null && glyphRun.Offsets.Length > 0 ? glyphRun.Offsets[glyphRun.Offsets.Length - 1].AdvanceOffset : 0;

			DrawText(pt, text, fontName, fontSize, fontWeight, fontStretch, fontItalic, decor, color, advances, panose, isSideways, glyphRun.BidiLevel, offset);
		}

		#endregion

		#region Images

		/// <summary>
		/// The image's real size replaces the requested size, then the width and height are scaled
		/// by the system resolution factors with the origin unchanged; for example, 100x50 at a 1.5
		/// scale is drawn as 150x75.
		/// </summary>
		public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, Color backColor)
		{
			var image = GetRtfImage((System.Drawing.Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out var realSize);
			bounds.Size = realSize;
			if (image != null)
			{
				var (systemScaleX, systemScaleY) = Utils.GetSystemResolutionScaleFactors();
				var bounds2 = new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width * systemScaleX, bounds.Height * systemScaleY);
				this.DrawImage(image, bounds2, null, C1.Document.ImageAlign.StretchImage);
			}
		}
        #endregion

        /// <summary>
        /// A DirectWrite layout owned by this object is returned even when DirectWrite is
        /// unavailable, in which case Factory comes from the measurement context; only an avoided
        /// request gets the export layout.
        /// </summary>
        public override C1TextLayout CreateTextLayout()
		{
            if(_avoidDX == false)
            {
				return new C1DXTextLayout(this);
			}
            return new C1ExportTextLayout(DpiX);
		}

        #region Properties

        /// <summary>
        /// Both resolutions are fixed at 96 regardless of the target.
        /// </summary>
        public override double DpiX
        {
			get { return 96d; }
		}

		public override double DpiY
        {
			get { return 96d; }
		}

		/// <summary>
		/// Null when DirectWrite is avoided; otherwise the factory of the graphics object, or of
		/// the measurement context when there is no graphics object.
		/// </summary>
		public Factory Factory => _avoidDX ? null :
			(m_DXGraphics != null ? m_DXGraphics.DWFactory : _textLayoutOwner.Factory);

		Factory IC1DXTextLayoutOwner.Factory => Factory;
        string IC1DXTextLayoutOwner.DefaultFont => "Arial";

        string[] IC1DXTextLayoutOwner.FallbackFonts => C1DXTextMeasurementContext.FallbackFonts;

        #endregion
    }
}
