/*
 * Lays out and renders formatted text with DirectWrite. MeasureAutoSize joins the text of all
 * format ranges into one UTF-16 buffer and runs the text analyzer through the TextAnalysisSource1
 * and TextAnalysisSink1 callbacks, which split _ranges by bidi level, script and orientation. It
 * then resolves fonts and glyphs through FontCache with fallback, places glyphs and breaks lines,
 * rescaling fonts to fit when auto size is on. MeasureLayout then places each line's center along
 * the flow direction, and Draw, HitTest, GetCaretCoords, GetSplitPosition and BuildSelection work
 * on those lines in a frame rotated by the normalized angle. The character and glyph buffers,
 * _ranges and Lines are shared state that later calls only read, so MeasureAutoSize must run
 * before MeasureLayout, and both before drawing or hit testing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Util.DX;
using C1.Util.DX.DirectWrite;
using Font = C1.Util.DX.DirectWrite.Font;
using FontFamily = C1.Util.DX.DirectWrite.FontFamily;
using Matrix = C1.Interop.Matrix;
using Point = C1.Interop.Point;
using Rect = C1.Interop.Rect;

namespace C1.WPF.Document.Util
{
	// C1DXTextLayout does not depend neither on Drawing.Graphics nor on Drawing.Bitmap
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial class C1DXTextLayout : C1TextLayout
	{
		private const int c_DefTextLength = 500;

		/// <summary>
		/// Shared by all instances; GetRealFont asks it to turn a Win32 family name into a
		/// DirectWrite family name and attributes when the name is not itself a DirectWrite family.
		/// </summary>
		private static FontNamesTable s_FontNamesTable;

		//DX
		public readonly IC1DXTextLayoutOwner Owner;

		/// <summary>
		/// System font collection used to look up families by name; it is also handed to the font
		/// fallback MapCharacters call.
		/// </summary>
		private FontCollection _systemFontCollection;
		/// <summary>
		/// When null, missing glyphs are resolved by trying Owner.FallbackFonts in
		/// ResolveGlyphsCommon; otherwise DirectWrite font fallback maps characters in
		/// ResolveGlyphsDirectWrite.
		/// </summary>
		private FontFallback _fontFallback;
		private TextAnalyzer1 _textAnalyzer;
		/// <summary>
		/// Callback objects whose Ptr is passed to the analyzer: the source reads _text and
		/// TextRanges, the sink splits _ranges and fills _lineBreakpoints.
		/// </summary>
		private TextAnalysisSource1 _textAnalysisSource;
		private TextAnalysisSink1 _textAnalysisSink;
		/// <summary>
		/// Resolves each format's font once and owns the faces that ranges borrow.
		/// </summary>
		private FontCache _fontCache;

		/// <summary>
		/// UTF-16 copy of all range texts placed back to back; every text position used in this
		/// class indexes this buffer.
		/// </summary>
		private MemBlock _text;
		/// <summary>
		/// One LineBreakpoint per character, written by the sink during AnalyzeLineBreakpoints and
		/// read when justifying by spaces.
		/// </summary>
		private MemBlock _lineBreakpoints;
		/// <summary>
		/// Per-character glyph offsets relative to the start of the character's range, as written
		/// by GetGlyphs; NextPos and PrevPos walk clusters with it.
		/// </summary>
		private MemBlock _clusterMap;
		private MemBlock _textProps;
		/// <summary>
		/// Per-glyph buffers indexed by absolute glyph position: a range's glyphs occupy GlyphStart
		/// up to GlyphStart + GlyphCount.
		/// </summary>
		private MemBlock _glyphIndices;
		private MemBlock _glyphProps;
		private MemBlock _glyphAdvances;
		private MemBlock _glyphOffsets;
		/// <summary>
		/// Scratch buffer holding the justification opportunities of one line at a time.
		/// </summary>
		private MemBlock _lineJustificationOpportunities;

		/// <summary>
		/// Text angle, plus 270 for vertical writing, reduced to 0 up to 360; _cos and _sin hold
		/// its cosine and sine for every rotation below.
		/// </summary>
		private double _normalizedAngle;
		private double _cos;
		private double _sin;
		/// <summary>
		/// Total glyphs used by all ranges; NextPos returns it as the glyph index past the last
		/// range.
		/// </summary>
		private int _glyphCount;
		/// <summary>
		/// Runs of uniform format, highlight, bidi level, script and font, in text order with no
		/// gaps.
		/// </summary>
		private List<Range> _ranges;
		/// <summary>
		/// Available extent across the lines (the axis along which lines stack) and along each
		/// line, taken from MaxWidth or MaxHeight by flow direction; null means unbounded.
		/// </summary>
		private double? _linesSize;
		private double? _textSize;
		/// <summary>
		/// Extent inside which each line is aligned and justified; line positions are measured from
		/// its middle.
		/// </summary>
		private double _textAlignSize;
		/// <summary>
		/// Extra extent by which the rotated boxes of the first and last lines stick out past the
		/// stacked line band.
		/// </summary>
		private double _firstLineRotateOffset;
		private double _lastLineRotateOffset;
		/// <summary>
		/// Sum of rotated line heights, spacing applied to all but the last line.
		/// </summary>
		private double _linesRotatedHeightSum;
		/// <summary>
		/// Widest line plus its indent, used when no text size is given and for auto font sizing.
		/// </summary>
		private double _maxTextRightBound;

		//--------------------------------------------
		// Internal classes

		private struct Cluster
		{
			/// <summary>
			/// Text and glyph position plus the index of the range holding it; NextPos and PrevPos
			/// move it one cluster at a time across range boundaries.
			/// </summary>
			public TextPos Pos;
			public int RangeIndex;

			public override string ToString()
			{
				return string.Format("{0}, RangeIndex={1}", Pos, RangeIndex);
			}
		}

		private class C1TextRangeComparer : IComparer<C1TextRange>
		{
			public static readonly C1TextRangeComparer Instance = new C1TextRangeComparer();

			public int Compare(C1TextRange x, C1TextRange y)
			{
				// Orders selection ranges by start so BuildSelection hands them over in text
				// order.
				return x.StartPosition - y.StartPosition;
			}
		}

		private class FallbackFontInfo
		{
			/// <summary>
			/// Candidate fallback face with the count of glyph 0 it produced for the range and its
			/// PANOSE distance from the requested face.
			/// </summary>
			public FontFaceInfo FontFaceInfo;
			public int MissedCharCount;
			public int PanoseCompare;
		}

		private class FallbackFontInfoCompare : IComparer<FallbackFontInfo>
		{
			public static readonly FallbackFontInfoCompare Instance = new FallbackFontInfoCompare();

			public int Compare(FallbackFontInfo x, FallbackFontInfo y)
			{
				// Fewer missing glyphs win; ties go to the face whose PANOSE values are closest.
				int result = x.MissedCharCount - y.MissedCharCount;
				if (result != 0)
					return result;
				return x.PanoseCompare - y.PanoseCompare;
			}
		}

		internal class FontFaceInfo : IDisposable
		{
			/// <summary>
			/// Face with metrics, tab width and space glyph computed once; FontCache owns it and
			/// disposes it.
			/// </summary>
			public FontFace1 FontFace;       // DX'd class
			//
			public FontMetrics Metrics;
			public Panose Panose;
			public short SpaceGlyphIndex;
			public float TabWidth;
			public string DWFontFamilyName; // not GDI-compatible 
			public C1FontWeight DWFontWeight;
			public C1FontStyle DWFontStyle;
			public C1FontStretch DWFontStretch;

			public void Dispose()
			{
				if (FontFace != null)
				{
					FontFace.Dispose();
					FontFace = null;
				}
			}
		}

		internal class FontItem
		{
			/// <summary>
			/// Font resolved for a format: the face info plus the GDI family name and style derived
			/// for it.
			/// </summary>
			public FontFaceInfo FontFaceInfo;
			//
			public string GdiFontName;
			public System.Drawing.FontStyle GdiFontStyle;
		}

		private struct FontKey : IEquatable<FontKey>
		{
			/// <summary>
			/// Key for FontCache; Data is compared by reference, so two keys match only when they
			/// hold the same byte array instance, and the hash uses only that array's length.
			/// </summary>
			public readonly string Name;
			public readonly C1FontWeight Weight;
			public readonly C1FontStyle Style;
			public readonly C1FontStretch Stretch;
			public readonly byte[] Data;

			public FontKey(string name, C1FontWeight weight, C1FontStyle style, C1FontStretch stretch, byte[] data = null)
			{
				Name = name;
				Weight = weight;
				Style = style;
				Stretch = stretch;
				Data = data;
			}

			public bool Equals(FontKey other)
			{
				return Name == other.Name && Weight == other.Weight && Style == other.Style && Stretch == other.Stretch && Data == other.Data;
			}

			public override bool Equals(object obj)
			{
				if (!(obj is FontKey))
					return false;
				return Equals((FontKey)obj);
			}

			public override int GetHashCode()
			{
				return (Name == null ? 0 : Name.GetHashCode()) ^ (int)Weight ^ (int)Style ^ (int)Stretch ^ (Data == null ? 0 : Data.Length);
			}
		}

		private struct GdiFontInfo : IEquatable<GdiFontInfo>
		{
			/// <summary>
			/// Equality key made of a GDI family name and style.
			/// </summary>
			public readonly string Name;
			public readonly System.Drawing.FontStyle Style;

			public GdiFontInfo(string name, System.Drawing.FontStyle style)
			{
				Name = name;
				Style = style;
			}

			public bool Equals(GdiFontInfo other)
			{
				return Name == other.Name && Style == other.Style;
			}

			public override bool Equals(object obj)
			{
				if (!(obj is GdiFontInfo))
					return false;
				return Equals((GdiFontInfo)obj);
			}

			public override int GetHashCode()
			{
				return Name.GetHashCode() ^ (int)Style;
			}
		}

		private class FontNamesTable
		{
			private class DWFontInfo
			{
				/// <summary>
				/// Attributes are nullable: null means faces listed under the same Win32 name
				/// disagree on that attribute.
				/// </summary>
				public string DWFontFamilyName;
				public string GdiFontName;
				public C1FontWeight? Weight;
				public C1FontStretch? Stretch;
				public C1FontStyle? Style;
			}

			private Dictionary<string, DWFontInfo> _DWFontInfoByGdiFontName;

			/// <summary>
			/// Enumerates every face of every family, reads its Win32 family name in the en-US
			/// locale and records, per name, the DirectWrite family name of the first face met.
			/// Faces without an en-US Win32 name are skipped.
			/// </summary>
			public FontNamesTable(FontCollection fc)
			{
				_DWFontInfoByGdiFontName = new Dictionary<string, DWFontInfo>();
				int fntFamilyCount = fc.GetFontFamilyCount();
				for (int fi = 0; fi < fntFamilyCount; fi++)
				{
					using (var ff = fc.GetFontFamily(fi))
					{
						int fnCount = ff.GetFontCount();
						for (int fni = 0; fni < fnCount; fni++)
						{
							using (Font fn = ff.GetFont(fni))
							{
								LocalizedStrings ls = null;
								if (fn.GetInformationalStrings(InformationalStringId.Win32FamilyNames, ref ls))
								{
									int lnIndex = 0;
									if (ls.FindLocaleName("en-US", ref lnIndex))
									{
										C1FontWeight fontWeight = fn.GetWeight();
										C1FontStyle fontStyle = fn.GetStyle();
										C1FontStretch fontStretch = fn.GetStretch();
										string name = ls.GetString(lnIndex);
										DWFontInfo dwfi;
										// The first face seen for this Win32 name fixes the
										// DirectWrite family name and the starting attributes.
										if (!_DWFontInfoByGdiFontName.TryGetValue(name, out dwfi))
										{
											dwfi = new DWFontInfo();
											using (var lsf = ff.GetFamilyNames())
												dwfi.DWFontFamilyName = lsf.GetString(0);
											dwfi.GdiFontName = name;
											dwfi.Stretch = fontStretch;
											dwfi.Style = fontStyle;
											dwfi.Weight = fontWeight;
											_DWFontInfoByGdiFontName.Add(name, dwfi);
										}
										else
										{
											// A later face that differs in an attribute clears it,
											// so the lookup keeps the caller's value for that
											// attribute.
											if (dwfi.Stretch.HasValue && dwfi.Stretch.Value != fontStretch)
												dwfi.Stretch = null;
											if (dwfi.Style.HasValue && dwfi.Style.Value != fontStyle)
												dwfi.Style = null;
											if (dwfi.Weight.HasValue && dwfi.Weight.Value != fontWeight)
												dwfi.Weight = null;
										}
									}
									ls.Dispose();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Rewrites the name in place from a Win32 family name to its DirectWrite family name
			/// and overrides only attributes that all faces under that name share. Returns false,
			/// leaving every argument unchanged, when the name is unknown.
			/// </summary>
			public bool TryGetDWFontAttrsByGdiFontName(ref string fontFamilyName, ref C1FontWeight weight, ref C1FontStyle style, ref C1FontStretch stretch)
			{
				DWFontInfo dwfi;
				if (!_DWFontInfoByGdiFontName.TryGetValue(fontFamilyName, out dwfi))
					return false;
				fontFamilyName = dwfi.DWFontFamilyName;
				if (dwfi.Stretch.HasValue)
					stretch = dwfi.Stretch.Value;
				if (dwfi.Style.HasValue)
					style = dwfi.Style.Value;
				if (dwfi.Weight.HasValue)
					weight = dwfi.Weight.Value;
				return true;
			}

			public string GetGdiFontName(FontKey fk)
			{
				return null;
			}
		}

		/// <summary>
		/// Resolves format fonts to faces and caches them: _fontFaces per exact face key, _items
		/// per requested key. Faces in _fontFaces are disposed with the cache, so ranges that point
		/// at them only borrow them.
		/// </summary>
		private class FontCache : IDisposable
		{
			public C1DXTextLayout Owner;

			private FontLoader _fontLoader;
			private Factory1 _dwFactory;

			private FontFamily _defaultFontFamily;
			private string _defaultFontFamilyName;

			private Dictionary<FontKey, FontFaceInfo> _fontFaces = new Dictionary<FontKey, FontFaceInfo>();
			private Dictionary<FontKey, FontItem> _items = new Dictionary<FontKey, FontItem>();

			/// <summary>
			/// Builds a FontFaceInfo from a matched DirectWrite font. The attributes stored are the
			/// ones passed in, not read back from the matched font. The temporary FontFace is
			/// released once FontFace1 has been queried from it.
			/// </summary>
			private FontFaceInfo CreateFontFaceInfo(Font font, string dwFontFamilyName, C1FontWeight dwFontWeight, C1FontStyle dwFontStyle, C1FontStretch dwFontStretch)
			{
				FontFaceInfo fi = new FontFaceInfo();
				using (FontFace ff = font.CreateFontFace())
					fi.FontFace = ff.QueryInterface<FontFace1>();
				fi.DWFontFamilyName = dwFontFamilyName;
				fi.DWFontWeight = dwFontWeight;
				fi.DWFontStyle = dwFontStyle;
				fi.DWFontStretch = dwFontStretch;
				fi.FontFace.GetMetrics(ref fi.Metrics);
				GetTabWidthAndSpaceGlyphIndex(fi.FontFace, fi.Metrics.DesignUnitsPerEm, out fi.TabWidth, out fi.SpaceGlyphIndex);
				using (var f = font.QueryInterface<Font1>())
					f.GetPanose(ref fi.Panose);
				return fi;
			}

			private FontItem GetDefaultFontItem(C1FontWeight weight, C1FontStyle style, C1FontStretch stretch)
			{
				// Default family resolved once: the owner's DefaultFont if the system collection
				// has it, otherwise the first family in the collection, named by its first
				// localized name.
				if (_defaultFontFamily == null)
				{
					int index;
					if (Owner._systemFontCollection.FindFamilyName(Owner.Owner.DefaultFont, out index))
					{
						_defaultFontFamily = Owner._systemFontCollection.GetFontFamily(index);
						_defaultFontFamilyName = Owner.Owner.DefaultFont;
					}
					else
					{
						_defaultFontFamily = Owner._systemFontCollection.GetFontFamily(0);
						using (var ls = _defaultFontFamily.GetFamilyNames())
							_defaultFontFamilyName = ls.GetString(0);
					}
				}
				FontKey fk = new FontKey(_defaultFontFamilyName, weight, style, stretch);
				FontItem fi;
				if (_items.TryGetValue(fk, out fi))
					return fi;
				FontFaceInfo ffi;
				// A face may already exist under this key from an earlier call even when the item
				// does not.
				_fontFaces.TryGetValue(fk, out ffi);
				if (ffi == null)
				{
					using (var f = _defaultFontFamily.GetFirstMatchingFont(weight, stretch, style))
						ffi = CreateFontFaceInfo(f, _defaultFontFamilyName, weight, style, stretch);
					_fontFaces.Add(fk, ffi);
				}
				//
				fi = new FontItem();
				fi.FontFaceInfo = ffi;
				C1DXTextLayout.GetGdiFontAttributes(ffi.DWFontFamilyName, ffi.DWFontWeight, ffi.DWFontStyle, ffi.DWFontStretch, out fi.GdiFontName, out fi.GdiFontStyle);
				_items.Add(fk, fi);
				return fi;
			}

			/// <summary>
			/// First tries the name as a DirectWrite family; failing that, treats it as a Win32
			/// family name, translates it through s_FontNamesTable and tries again. Returns null
			/// when neither works, so GetFont falls back to the default font. Items built here are
			/// not put in _items; GetFont adds them under the requested key.
			/// </summary>
			private FontItem GetRealFont(string name, C1FontWeight weight, C1FontStyle style, C1FontStretch stretch)
			{
				FontItem fi;
				FontFaceInfo ffi = this.GetFontFaceInfo(name, weight, style, stretch);
				if (ffi != null)
				{
					fi = new FontItem();
					fi.FontFaceInfo = ffi;
					GetGdiFontAttributes(name, weight, style, stretch, out fi.GdiFontName, out fi.GdiFontStyle);
					return fi;
				}
				string gdiFontName = name;
				C1FontWeight dwFontWeight = weight;
				C1FontStretch dwFontStretch = stretch;
				C1FontStyle dwFontStyle = style;
				if (!s_FontNamesTable.TryGetDWFontAttrsByGdiFontName(ref gdiFontName, ref dwFontWeight, ref dwFontStyle, ref dwFontStretch))
					return null;
				ffi = GetFontFaceInfo(gdiFontName, dwFontWeight, dwFontStyle, dwFontStretch);
				if (ffi == null)
					return null;
				fi = new FontItem();
				fi.FontFaceInfo = ffi;
				fi.GdiFontName = name;
				// The GDI name stays the requested Win32 name, and the style comes from the
				// requested weight and style rather than the translated ones.
				fi.GdiFontStyle = C1DXTextLayout.GetGdiFontStyle(weight, style);
				return fi;
			}

			/// <summary>
			/// Releases the default family, loader and isolated factory, then every cached face;
			/// ranges that borrowed those faces must not be drawn afterwards.
			/// </summary>
			public void Dispose()
			{
				if (_defaultFontFamily != null)
				{
					_defaultFontFamily.Dispose();
					_defaultFontFamily = null;
				}
				if (_fontLoader != null)
				{
					_fontLoader.Dispose();
					_fontLoader = null;
				}
				if (_dwFactory != null)
				{
					_dwFactory.Dispose();
					_dwFactory = null;
				}
				foreach (var kvp in _fontFaces)
					if (kvp.Value != null)
						kvp.Value.Dispose();
				_fontFaces.Clear();
				_items.Clear();
			}

			/// <summary>
			/// Resolution order: cached item, default font for an empty name, embedded font data,
			/// system family or Win32 name, then the default font. Whichever path produced it, the
			/// result is cached under the requested key including Data, so a name that failed is
			/// not looked up again.
			/// </summary>
			public FontItem GetFont(string name, C1FontWeight weight, C1FontStyle style, C1FontStretch stretch, byte[] data)
			{
				FontItem fi;
				FontKey k = new FontKey(name, weight, style, stretch, data);
				if (_items.TryGetValue(k, out fi))
					return fi;
				if (string.IsNullOrEmpty(name))
					fi = GetDefaultFontItem(weight, style, stretch);
				else
				{
					if (data != null && data.Length > 0)
						fi = GetEmbeddedFont(name, weight, style, stretch, data);
					if (fi == null)
						fi = GetRealFont(name, weight, style, stretch);
					if (fi == null)
						fi = GetDefaultFontItem(weight, style, stretch);
				}
				_items.Add(k, fi);
				return fi;
			}

			/// <summary>
			/// Loads a face from raw font data through a FontLoader on a DirectWrite factory of
			/// isolated type, both created on first need. Any exception makes it return null so
			/// GetFont goes on with system fonts.
			/// </summary>
			private FontItem GetEmbeddedFont(string name, C1FontWeight weight, C1FontStyle style, C1FontStretch stretch, byte[] fontData)
			{
				try
				{
					if (fontData.Length > 0)
					{
						if (_fontLoader == null)
						{
							if (_dwFactory == null)
								_dwFactory = Factory1.Create(FactoryType.Isolated);
							_fontLoader = new FontLoader(_dwFactory);
						}
						var fontFace = _fontLoader.LoadFontFace(fontData);
						FontFaceInfo ffi = new FontFaceInfo()
						{
							FontFace = fontFace.QueryInterface<FontFace1>(),
							DWFontFamilyName = name,
							DWFontWeight = weight,
							DWFontStyle = style,
							DWFontStretch = stretch,
						};
						fontFace.Dispose();
						// Stored in _fontFaces under a key holding the data array, so the cache
						// disposes the face; indexer assignment replaces an earlier entry with the
						// same key.
						_fontFaces[new FontKey(name, weight, style, stretch, fontData)] = ffi;
						ffi.FontFace.GetMetrics(ref ffi.Metrics);
						GetTabWidthAndSpaceGlyphIndex(ffi.FontFace, ffi.Metrics.DesignUnitsPerEm, out ffi.TabWidth, out ffi.SpaceGlyphIndex);
						return new FontItem()
						{
							FontFaceInfo = ffi,
							GdiFontName = name,
							GdiFontStyle = C1DXTextLayout.GetGdiFontStyle(weight, style),
						};
					}
				}
				catch { }
				return null;
			}

			/// <summary>
			/// Returns the cached or newly created face for an exact DirectWrite family name and
			/// attributes, or null when the system collection has no such family; null results are
			/// not cached, so a later call searches again.
			/// </summary>
			public FontFaceInfo GetFontFaceInfo(string name, C1FontWeight weight, C1FontStyle style, C1FontStretch stretch)
			{
				FontKey fk = new FontKey(name, weight, style, stretch);
				FontFaceInfo ffi;
				if (_fontFaces.TryGetValue(fk, out ffi))
					return ffi;
				int index;
				if (Owner._systemFontCollection.FindFamilyName(name, out index))
				{
					using (var ff = Owner._systemFontCollection.GetFontFamily(index))
					using (var f = ff.GetFirstMatchingFont(weight, stretch, style))
					{
						ffi = CreateFontFaceInfo(f, name, weight, style, stretch);
						_fontFaces.Add(fk, ffi);
						return ffi;
					}
				}
				return ffi;
			}
		}

		//============================================

		private abstract class DWCallback : CallbackBase
		{
			public const int S_OK = 0;
			public const int E_FAIL = unchecked((int)0x80004005);

			/// <summary>
			/// Layout whose text and ranges the callback reads or edits; every callback method goes
			/// through it.
			/// </summary>
			public C1DXTextLayout Owner;
			public IntPtr Ptr;   // pointer to the shadow of this callback

			/// <summary>
			/// Called before each analyzer pass so cached range indices start again at the first
			/// range.
			/// </summary>
			public virtual void Reset()
			{ }
		}

		/// <summary>
		/// Feeds the analyzer from the owner's text buffer and format ranges. _textRangeIndex
		/// caches a position in TextRanges and _rangeIndex one in _ranges, so each call starts its
		/// search where the previous one ended and walks backward or forward from there.
		/// </summary>
		private class TextAnalysisSource1 : DWCallback, TextAnalysisQuickSource1
		{
			private int _textRangeIndex;
			private int _rangeIndex;

			public TextAnalysisSource1()
			{
				Ptr = TextAnalysisQuickSource1Shadow.ToIntPtr(this);
			}

			public override void Reset()
			{
				base.Reset();

				_textRangeIndex = 0;
				_rangeIndex = 0;
			}

			public int GetNumberSubstitution(int textPosition, out int textLength, out IntPtr numberSubstitution)
			{
				// We do not support number substitution.
				numberSubstitution = IntPtr.Zero;
				// Reports the rest of the text as one span with no substitution.
				textLength = Owner.TextLength - textPosition;
				return S_OK;
			}

			public ReadingDirection GetParagraphReadingDirection()
			{
				return Owner.RightToLeft ? ReadingDirection.RightToLeft : ReadingDirection.LeftToRight;
			}

			/// <summary>
			/// Pointer arithmetic is in bytes, two per UTF-16 character, so position 5 is 10 bytes
			/// past the buffer start. The whole remainder is offered; positions at or past the end
			/// give an empty span.
			/// </summary>
			public int GetTextAtPosition(int textPosition, out IntPtr textString, out int textLength)
			{
				if (textPosition >= Owner.TextLength)
				{
					textString = IntPtr.Zero;
					textLength = 0;
				}
				else
				{
					unsafe
					{
						textString = Owner._text.Ptr + textPosition * 2;
						textLength = Owner.TextLength - textPosition;
					}
				}
				return S_OK;
			}

			/// <summary>
			/// Returns all text before the position, starting at the buffer start; position 0 or
			/// one past the end gives nothing.
			/// </summary>
			public int GetTextBeforePosition(int textPosition, out IntPtr textString, out int textLength)
			{
				if (textPosition == 0 || textPosition > Owner.TextLength)
				{
					textString = IntPtr.Zero;
					textLength = 0;
				}
				else
				{
					textString = Owner._text.Ptr;
					textLength = textPosition;
				}
				return S_OK;
			}

			/// <summary>
			/// Moves _textRangeIndex to the format range containing the position and fails with
			/// E_FAIL if none does. The reported length covers the rest of that range plus
			/// following ranges whose Culture compares equal with ==. Example: ranges "ab" and "cd"
			/// share a culture and "ef" has another; at position 1 the length is 1 + 2 = 3.
			/// </summary>
			public int GetLocaleName(int textPosition, out int textLength, out IntPtr localeName)
			{
				var tr = (C1TextLayoutRange2)Owner.TextRanges[_textRangeIndex];
				if (textPosition < tr.TextStart)
				{
					int index;
					for (index = _textRangeIndex - 1; index >= 0; index--)
						if (((C1TextLayoutRange2)Owner.TextRanges[index]).ContainsTextPosition(textPosition))
							break;
					if (index < 0)
					{
						textLength = 0;
						localeName = IntPtr.Zero;
						return E_FAIL;
					}
					else
						_textRangeIndex = index;
				}
				else if (textPosition >= tr.TextStart + tr.Text.Length)
				{
					int index;
					for (index = _textRangeIndex + 1; index < Owner.TextRanges.Count; index++)
						if (((C1TextLayoutRange2)Owner.TextRanges[index]).ContainsTextPosition(textPosition))
							break;
					if (index >= Owner.TextRanges.Count)
					{
						textLength = 0;
						localeName = IntPtr.Zero;
						return E_FAIL;
					}
					else
						_textRangeIndex = index;
				}

				// Calculate text length: sum of lengths of all the ranges with the same culture goes one after another
				tr = (C1TextLayoutRange2)Owner.TextRanges[_textRangeIndex];
				textLength = tr.TextStart + tr.Text.Length - textPosition;
				var cu = tr.Format.Culture;
				for (int i = _textRangeIndex + 1; i < Owner.TextRanges.Count && Owner.TextRanges[i].Format.Culture == cu; i++)
					textLength += Owner.TextRanges[i].Text.Length;
				localeName = tr.LocaleName;
				return S_OK;
			}

			/// <summary>
			/// Same search over _ranges, which by now carry bidi levels; the span extends over
			/// following ranges with the same BidiLevel, and every span gets the default
			/// orientation.
			/// </summary>
			public int GetVerticalGlyphOrientation(int textPosition, out int textLength, out VerticalGlyphOrientation glyphOrientation, out byte bidiLevel)
			{
				C1DXTextLayout.Range tr = Owner._ranges[_rangeIndex];
				if (textPosition < tr.TextStart)
				{
					int index;
					for (index = _rangeIndex - 1; index >= 0; index--)
						if (Owner._ranges[index].ContainsTextPosition(textPosition))
							break;
					if (index < 0)
					{
						textLength = 0;
						glyphOrientation = VerticalGlyphOrientation.Default;
						bidiLevel = 0;
						return E_FAIL;
					}
					else
						_rangeIndex = index;
				}
				else if (textPosition >= tr.TextStart + tr.TextLength)
				{
					int index;
					for (index = _rangeIndex + 1; index < Owner._ranges.Count; index++)
						if (Owner._ranges[index].ContainsTextPosition(textPosition))
							break;
					if (index >= Owner._ranges.Count)
					{
						textLength = 0;
						glyphOrientation = VerticalGlyphOrientation.Default;
						bidiLevel = 0;
						return E_FAIL;
					}
					else
						_rangeIndex = index;
				}

				// Calculate text length: sum of lengths of all the ranges with the same bidi level goes one after another
				tr = Owner._ranges[_rangeIndex];
				textLength = tr.TextStart + tr.TextLength - textPosition;
				glyphOrientation = VerticalGlyphOrientation.Default;
				var bl = tr.BidiLevel;
				for (int i = _rangeIndex + 1; i < Owner._ranges.Count && Owner._ranges[i].BidiLevel == bl; i++)
					textLength += Owner._ranges[i].TextLength;
				bidiLevel = tr.BidiLevel;
				return S_OK;
			}
		}

		/// <summary>
		/// Receives analyzer results and stores them on _ranges, splitting ranges so each result
		/// boundary lands on a range boundary; _rangeIndex is the range being written.
		/// </summary>
		private class TextAnalysisSink1 : DWCallback, TextAnalysisQuickSink1
		{
			private int _rangeIndex;

			public TextAnalysisSink1()
			{
				this.Ptr = TextAnalysisQuickSink1Shadow.ToIntPtr(this);
			}

			/// <summary>
			/// Steps _rangeIndex backward or forward until that range contains the position; it
			/// stays put when the current range already does.
			/// </summary>
			private void SetCurrentRange(int textPosition)
			{
				var tr = Owner._ranges[_rangeIndex];
				if (textPosition < tr.TextStart)
				{
					_rangeIndex--;
					while (_rangeIndex >= 0 && !Owner._ranges[_rangeIndex].ContainsTextPosition(textPosition))
						_rangeIndex--;
				}
				else if (textPosition >= tr.TextStart + tr.TextLength)
				{
					_rangeIndex++;
					while (_rangeIndex < Owner._ranges.Count && !Owner._ranges[_rangeIndex].ContainsTextPosition(textPosition))
						_rangeIndex++;
				}
			}

			/// <summary>
			/// Cuts the current range at an absolute position into a head kept in place and a
			/// memberwise clone inserted after it, and makes the clone current; color stacks stay
			/// shared by both pieces. A position at or before the range start does nothing.
			/// Example: range 10..19 split at 14 gives 10..13 and 14..19, with 14..19 current.
			/// </summary>
			private void SplitCurrentRange(int splitPosition)
			{
				int rangeStart = Owner._ranges[_rangeIndex].TextStart;
				if (splitPosition <= rangeStart)
					return;

				var trCur = Owner._ranges[_rangeIndex];
				var trNew = trCur.Clone();

				int index = splitPosition - rangeStart;
				trNew.TextStart += index;
				trNew.TextLength -= index;
				trCur.TextLength = index;

				_rangeIndex++;
				Owner._ranges.Insert(_rangeIndex, trNew);
			}

			/// <summary>
			/// Returns the current range trimmed to at most textLength characters, splitting any
			/// excess into a new current range, or advances past it when it fits whole; textLength
			/// drops by the count taken.
			/// </summary>
			private Range FetchNextRange(ref int textLength)
			{
				var tr = Owner._ranges[_rangeIndex];
				int count = Owner._ranges[_rangeIndex].TextLength;
				if (textLength < count)
				{
					count = textLength;
					int start = Owner._ranges[_rangeIndex].TextStart;
					SplitCurrentRange(start + count);
				}
				else
					_rangeIndex++;
				textLength -= count;
				return tr;
			}

			public override void Reset()
			{
				base.Reset();

				_rangeIndex = 0;
			}

			/// <summary>
			/// Each Set method aligns a range boundary with textPosition, then hands out ranges
			/// until textLength is used up. Example: ranges 0..9 and 10..19, result for position 5
			/// and length 10: 0..9 splits into 0..4 and 5..9, 5..9 takes the result, 10..19 splits
			/// into 10..14 and 15..19, and 10..14 takes it.
			/// </summary>
			public unsafe int SetScriptAnalysis(int textPosition, int textLength, IntPtr scriptAnalysis)
			{
				SetCurrentRange(textPosition);
				SplitCurrentRange(textPosition);
				while (textLength > 0)
				{
					var tr = FetchNextRange(ref textLength);
					// Copies the ScriptAnalysis struct from the native pointer into each range.
					tr.Script = *((ScriptAnalysis*)scriptAnalysis.ToPointer());
				}
				return S_OK;
			}

			public int SetBidiLevel(int textPosition, int textLength, byte explicitLevel, byte resolvedLevel)
			{
				SetCurrentRange(textPosition);
				SplitCurrentRange(textPosition);
				while (textLength > 0)
				{
					var tr = FetchNextRange(ref textLength);
					// Odd resolved levels are right to left, so level 1 or 3 marks the range
					// reversed.
					tr.BidiLevel = resolvedLevel;
					tr.IsReversed = (resolvedLevel & 1) != 0;
				}
				return S_OK;
			}

			public int SetGlyphOrientation(int textPosition, int textLength, GlyphOrientationAngle glyphOrientationAngle, byte adjustedBidiLevel, Bool isSideways, Bool isRightToLeft)
			{
				// Values from vertical orientation analysis replace the reversal and bidi level
				// set by the bidi pass.
				SetCurrentRange(textPosition);
				SplitCurrentRange(textPosition);
				while (textLength > 0)
				{
					var tr = FetchNextRange(ref textLength);
					tr.GlyphOrientation = glyphOrientationAngle;
					tr.IsSideways = (bool)isSideways;
					tr.IsReversed = (bool)isRightToLeft;
					tr.BidiLevel = adjustedBidiLevel;
				}
				return S_OK;
			}

			public int SetLineBreakpoints(int textPosition, int textLength, IntPtr lineBreakpoints)
			{
				// Copies breakpoints into the per-character buffer at the same text offset;
				// ItemSize is the byte size of one entry.
				if (textLength > 0)
					DXUtil.CopyMemory(Owner._lineBreakpoints.Ptr + Owner._lineBreakpoints.ItemSize * textPosition, lineBreakpoints, Owner._lineBreakpoints.ItemSize * textLength);
				return S_OK;
			}
		}

		//-------------------------------------------------------------------

		internal class ColorStack : List<System.Drawing.Color>
		{
			/// <summary>
			/// Keeps the colors to paint over a run in order: invisible colors are ignored and an
			/// opaque one discards everything before it, so the first entry is opaque only when an
			/// opaque color was mixed in. Drawing relies on that to skip the format's own color
			/// when it is covered.
			/// </summary>
			public void MixWith(System.Drawing.Color color)
			{
				if (!C1Colors.IsVisible(color))
					return;
				if (C1Colors.IsOpaque(color))
					this.Clear();
				this.Add(color);
			}
		}

		/// <summary>
		/// One run of text with uniform format, highlight, bidi level, script, orientation and
		/// font. TextStart and TextLength index _text; GlyphStart and GlyphCount index the glyph
		/// buffers. FontFace is disposed only when DisposeFontFace is set, which
		/// ResolveGlyphsDirectWrite does for faces it creates; other faces belong to FontCache.
		/// </summary>
		internal class Range : IDisposable, IC1TextRange
		{
			public C1TextLayoutRange2 TextRange;
			public int TextStart;
			public int TextLength;
			public byte BidiLevel;
			//
			public ScriptAnalysis Script;
			public GlyphOrientationAngle GlyphOrientation;
			public bool IsReversed;
			public bool IsSideways;
			public bool IsNumberSubstituted;
			//
			public int GlyphStart;
			public int GlyphCount;
			//
			public ColorStack BackColorStack;
			public ColorStack ForeColorStack;

			public float FontEmSize;
			public bool DisposeFontFace;
			public FontFace1 FontFace;
			public FontMetrics FontMetrics;
			public string DWFontFamilyName;
			public C1FontStyle DWFontStyle;
			public C1FontWeight DWFontWeight;
			public C1FontStretch DWFontStretch;
			public float TabWidth;
			//
			public short SpaceGlyphIndex;
			public string GdiFontName;
			public System.Drawing.FontStyle GdiFontStyle;

			public void Dispose()
			{
				if (FontFace != null)
				{
					if (DisposeFontFace)
						FontFace.Dispose();
					FontFace = null;
				}
			}

			#region Work methods

			public bool ContainsTextPosition(int textPosition)
			{
				return textPosition >= TextStart && textPosition < TextStart + TextLength;
			}

			/// <summary>
			/// Shallow copy: the clone shares TextRange, FontFace and the color stacks, so
			/// CloneColorStacks is needed before mixing different highlights into the pieces.
			/// </summary>
			public Range Clone()
			{
				return (Range)this.MemberwiseClone();
			}

			public void CloneColorStacks()
			{
				if (BackColorStack != null)
				{
					ColorStack cs = new ColorStack();
					cs.AddRange(BackColorStack);
					BackColorStack = cs;
				}
				if (ForeColorStack != null)
				{
					ColorStack cs = new ColorStack();
					cs.AddRange(ForeColorStack);
					ForeColorStack = cs;
				}
			}

			/// <summary>
			/// Creates the stacks on first use and mixes the highlight's back and fore colors into
			/// them.
			/// </summary>
			public void MixWith(C1HighlightAttrs attrs)
			{
				if (BackColorStack == null)
					BackColorStack = new ColorStack();
				BackColorStack.MixWith(attrs.BackColor);
				if (ForeColorStack == null)
					ForeColorStack = new ColorStack();
				ForeColorStack.MixWith(attrs.ForeColor);
			}

			/// <summary>
			/// Converts design units to DIPs as units * FontEmSize / DesignUnitsPerEm. Example:
			/// ascent 1854 and line gap 67 at 2048 units per em and em size 16 give (1854 + 67) *
			/// 16 / 2048, about 15.01.
			/// </summary>
			public double GetFontAscentPlusLineGap()
			{
				return (FontMetrics.Ascent + FontMetrics.LineGap) * FontEmSize / FontMetrics.DesignUnitsPerEm;
			}

			public double GetFontAscent()
			{
				return FontMetrics.Ascent * FontEmSize / FontMetrics.DesignUnitsPerEm;
			}

			public double GetFontDescent()
			{
				return FontMetrics.Descent * FontEmSize / FontMetrics.DesignUnitsPerEm;
			}

			public double GetFontHeight()
			{
				return (FontMetrics.Ascent + FontMetrics.Descent + FontMetrics.LineGap) * FontEmSize / FontMetrics.DesignUnitsPerEm;
			}

			#endregion

			public int TextEnd { get { return TextStart + TextLength; } }
			/// <summary>
			/// Odd bidi levels are right to left.
			/// </summary>
			public bool RightToLeft { get { return (BidiLevel & 1) != 0; } }

			/// <summary>
			/// The explicit interface members below expose font and bidi data to the graphics
			/// object when it draws glyph runs for this range.
			/// </summary>
			IntPtr IC1TextRange.GetFontFacePtr()
			{
				return FontFace.NativePointer;
			}

			FontFace IC1TextRange.GetFontFace()
			{
				return FontFace;
			}

			float IC1TextRangeBase.FontEmSize { get { return FontEmSize; } }
			bool IC1TextRangeBase.IsSideways { get { return IsSideways; } }
			byte IC1TextRangeBase.BidiLevel { get { return BidiLevel; } }
			C1FontStyle IC1TextRangeBase.DWFontStyle { get { return DWFontStyle; } }
			C1FontWeight IC1TextRangeBase.DWFontWeight { get { return DWFontWeight; } }
			C1FontStretch IC1TextRangeBase.DWFontStretch { get { return DWFontStretch; } }
			string IC1TextRangeBase.DWFontFamilyName { get { return DWFontFamilyName; } }

			/// <summary>
			/// The baseline offset reported to callers is ascent plus line gap.
			/// </summary>
			double IC1TextRangeBase.GetBaseLineOffset()
			{
				return GetFontAscentPlusLineGap();
			}

			string IC1TextRangeBase.GdiFontName { get { return GdiFontName; } }
			System.Drawing.FontStyle IC1TextRange.GdiFontStyle { get { return GdiFontStyle; } }
		}

		/// <summary>
		/// Line with layout data: the range span, rotated height, center in layout coordinates,
		/// start offset from the align box's left edge, and baseline from the line top.
		/// LayoutCalculated guards CalcLineLayout because justification adds to glyph advances and
		/// must not run twice.
		/// </summary>
		private class Line2 : Line
		{
			public int StartRangeIndex;
			public int EndRangeIndex;
			public double RotatedHeight;
			public double TextIndent;
			public double CenterX;
			public double CenterY;
			public double StartOffset;
			public double BaseLine;
			public bool LayoutCalculated;
		}

		/// <summary>
		/// Writes a line center; the two implementations choose whether the align coordinate is Y,
		/// for lines stacked vertically, or X.
		/// </summary>
		private delegate void SetLineCenterDelegate(Line2 line, double alignCoord, double otherCoord);

		/// <summary>
		/// Code point looked up to find each font's space glyph.
		/// </summary>
		static readonly int[] s_Space = new int[] { 0x0020 /*Space*/ };
		/// <summary>
		/// Zero expansion and compression with no residual, given to the glyphs of NoVisual ranges
		/// so justification leaves them unchanged.
		/// </summary>
		static readonly JustificationOpportunity NoJustificationOpportunity = new JustificationOpportunity()
		{
			ExpansionMinimum = 0,
			ExpansionMaximum = 0,
			CompressionMaximum = 0,
			ExpansionPriority = 0,
			CompressionPriority = 0,
			AllowResidualCompression = false,
			AllowResidualExpansion = false,
			ApplyToLeadingEdge = false,
			ApplyToTrailingEdge = false
		};

		//-------------------------------------------------------------------

		protected override C1TextLayoutRange CreateTextRange(string text, IC1TextFormat format)
		{
			// Null text becomes empty so every range has a length.
			return new C1TextLayoutRange2(text ?? string.Empty, format);
		}

		protected virtual void FillRectangle(C1Graphics graphics, System.Drawing.Color color, Rect bounds)
		{
			// Bounds are in DIPs (1/96 inch) and are scaled to device units; at 144 DPI an X of 10
			// becomes 15.
			bounds.X = bounds.X * graphics.DpiX / 96d;
			bounds.Y = bounds.Y * graphics.DpiY / 96d;
			bounds.Width = bounds.Width * graphics.DpiX / 96d;
			bounds.Height = bounds.Height * graphics.DpiY / 96d;
			graphics.FillRectangle(color, bounds);
		}

		protected virtual void FillRectangle(C1Graphics graphics, C1Brush brush, Rect bounds)
		{
			bounds.X = bounds.X * graphics.DpiX / 96d;
			bounds.Y = bounds.Y * graphics.DpiY / 96d;
			bounds.Width = bounds.Width * graphics.DpiX / 96d;
			bounds.Height = bounds.Height * graphics.DpiY / 96d;
			graphics.FillRectangle(brush, bounds);
		}

		protected virtual void DrawLine(C1Graphics graphics, double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, C1.Document.DashStyle lineStyle)
		{
			x1 = x1 * graphics.DpiX / 96d;
			y1 = y1 * graphics.DpiY / 96d;
			x2 = x2 * graphics.DpiX / 96d;
			y2 = y2 * graphics.DpiY / 96d;
			// Line width scales with vertical DPI only.
			lineWidth = lineWidth * graphics.DpiY / 96d;
			graphics.DrawLine(x1, y1, x2, y2, lineColor, lineWidth, lineStyle);
		}

		/// <summary>
		/// Fills advances and offsets for every range from its glyphs, face and em size, then
		/// adjusts control characters and character pitch. Across ranges it tracks lineWidth and
		/// the next tab stop, a multiple of TabWidth * 2, to size tabs. DoAutoFontSize calls it
		/// again after em sizes change.
		/// </summary>
		private unsafe void BuildGlyphPlacements()
		{
			float* advances = (float*)_glyphAdvances.Ptr;
			char* text = (char*)_text.Ptr;
			short* glyphIndices = (short*)_glyphIndices.Ptr;
			float lineWidth = 0;
			float nextTabStop = 0;
			for (int ri = 0; ri < _ranges.Count; ri++)
			{
				Range r = _ranges[ri];
				if (r.TextLength <= 0)
					continue;
				// The first non-empty range sets the initial tab stop from its own tab width.
				if (nextTabStop == 0)
					nextTabStop = r.TabWidth * 2;
				int textStart = r.TextStart;
				int glyphStart = r.GlyphStart;
				IntPtr fontFacePtr = r.FontFace.NativePointer;
				// GDI-compatible placement uses a pixels-per-DIP of 1, no transform and GDI
				// natural metrics.
				if (GdiCompatible)
					_textAnalyzer.GetGdiCompatibleGlyphPlacements(_text + textStart, _clusterMap + textStart, _textProps + textStart, r.TextLength,
						_glyphIndices + glyphStart, _glyphProps + glyphStart, r.GlyphCount, fontFacePtr, r.FontEmSize, 1f, null, (Bool)true,
						(Bool)r.IsSideways, (Bool)r.IsReversed, r.Script, r.TextRange.LocaleName, IntPtr.Zero, IntPtr.Zero, 0,
						_glyphAdvances + glyphStart, _glyphOffsets + glyphStart);
				else
					_textAnalyzer.GetGlyphPlacements(_text + textStart, _clusterMap + textStart, _textProps + textStart, r.TextLength,
						_glyphIndices + glyphStart, _glyphProps + glyphStart, r.GlyphCount, fontFacePtr, r.FontEmSize,
						(Bool)r.IsSideways, (Bool)r.IsReversed, r.Script, r.TextRange.LocaleName, IntPtr.Zero, IntPtr.Zero, 0,
						_glyphAdvances + glyphStart, _glyphOffsets + glyphStart);

				// NoVisual ranges, such as control characters, get zero advances; their clusters
				// are then walked one by one so tabs and newlines can be handled.
				if ((r.Script.Shapes & ScriptShapes.NoVisual) != 0)
				{
					for (int i = 0; i < r.GlyphCount; i++)
						advances[glyphStart + i] = 0;
					Cluster cluster = new Cluster() { Pos = new TextPos() { TextIndex = r.TextStart, GlyphIndex = r.GlyphStart }, RangeIndex = ri };
					do
					{
						Cluster prev = cluster;
						NextPos(ref cluster);
						// Only single-character clusters are examined.
						if (cluster.Pos.TextIndex - prev.Pos.TextIndex == 1)
						{
							char ch = text[prev.Pos.TextIndex];
							// A tab becomes visible: the range loses its NoVisual flag, its glyph
							// becomes the space glyph and its advance reaches the next stop.
							// Example: TabWidth 16 gives stops 32, 64 and so on; at lineWidth 40
							// the stop is 64, so the advance is 24.
							if (ch == '\t')
							{
								r.Script.Shapes &= ~ScriptShapes.NoVisual;
								advances[prev.Pos.GlyphIndex] += nextTabStop - lineWidth;
								glyphIndices[prev.Pos.GlyphIndex] = r.SpaceGlyphIndex;
							}
							else if (ch == '\n')
							{
								// A newline restarts the line width and the tab stops.
								lineWidth = 0;
								nextTabStop = r.TabWidth * 2;
							}
						}
						lineWidth += advances[prev.Pos.GlyphIndex];
						// The stop moves past the new width; a width exactly on a stop moves it to
						// the next one.
						while (nextTabStop <= lineWidth)
							nextTabStop += r.TabWidth * 2;
					}
					while (cluster.RangeIndex == ri);
				}
				else
				{
					// Visible ranges only add their total width and push the tab stop past it.
					float rangeWidth = 0;
					for (int i = 0; i < r.GlyphCount; i++)
						rangeWidth += advances[glyphStart + i];
					lineWidth += rangeWidth;
					while (nextTabStop < lineWidth)
						nextTabStop += r.TabWidth * 2;
				}
			}

			if (FC.EQ(CharPitch, 0))
				return;
			// Character pitch adds space after each cluster: NextPos moves to the next cluster's
			// first glyph, so GlyphIndex - 1 is the last glyph of the cluster just passed. With
			// pitch 2 each cluster's last glyph grows by 2.
			Cluster c = new Cluster() { Pos = new TextPos() { TextIndex = 0, GlyphIndex = 0 }, RangeIndex = 0 };
			float charPitch = (float)CharPitch;
			do
			{
				NextPos(ref c);
				advances[c.Pos.GlyphIndex - 1] += charPitch;
			}
			while (c.Pos.TextIndex < TextLength);
		}

		/// <summary>
		/// Scales every range's em size by target over measured extent, then recomputes placements,
		/// line metrics, rotated sums and the align size; line breaks are kept. With both limits
		/// and no wrap the smaller ratio is used. Returns false and changes nothing when there is
		/// no limit, the fit mode forbids the direction or the scale is within 0.0001 of 1.
		/// Example: lines size 100 measured at 125 gives 0.8, allowed under ShrinkOnly.
		/// </summary>
		private bool DoAutoFontSize(ref double maxLineHeight, ref double linesSize)
		{
			float scale;
			if (_linesSize.HasValue && _textSize.HasValue)
			{
				if (WordWrap)
					scale = (float)(_linesSize.Value / linesSize);
				else
					scale = (float)Math.Min(_textSize.Value / _maxTextRightBound, _linesSize.Value / linesSize);
			}
			else if (_linesSize.HasValue)
				scale = (float)(_linesSize.Value / linesSize);
			else if (_textSize.HasValue)
				scale = (float)(_textSize.Value / _maxTextRightBound);
			else
				return false;

			if (scale > 1 && TextFitMode == TextFitMode.ShrinkOnly)
				return false;
			if (scale < 1 && TextFitMode == TextFitMode.GrowOnly)
				return false;
			if (Math.Abs(scale - 1) < 0.0001)
				return false;

			foreach (Range r in _ranges)
				r.FontEmSize *= scale;
			BuildGlyphPlacements();
			_maxTextRightBound = 0;
			maxLineHeight = 0;
			foreach (Line2 line in Lines)
				CalcLineMetrics(line, ref _maxTextRightBound, ref maxLineHeight);
			CalcLinesRotatedHeightSumAndRotateOffsets(0, Lines.Count, out _linesRotatedHeightSum, out _firstLineRotateOffset, out _lastLineRotateOffset);
			linesSize = _linesRotatedHeightSum + _firstLineRotateOffset + _lastLineRotateOffset;
			// Lines are aligned within the larger of the text limit and the widest line.
			_textAlignSize = _textSize.HasValue ? Math.Max(_textSize.Value, _maxTextRightBound) : _maxTextRightBound;
			return true;
		}

		/// <summary>
		/// Maps a point from a line's local frame, centered on the line, into layout coordinates.
		/// At 90 degrees cos is 0 and sin is 1, so (x, y) becomes (centerX + y, centerY - x).
		/// </summary>
		private void RotatePoint(double centerX, double centerY, double x, double y, ref Point rp)
		{
			rp.X = x * _cos + y * _sin + centerX;
			rp.Y = y * _cos - x * _sin + centerY;
		}

		/// <summary>
		/// Rotates the four corners separately, so the result can be a tilted quadrilateral.
		/// </summary>
		private void RotateRect(double centerX, double centerY, ref Rect r, ref C1TextBlockCoords tbc)
		{
			RotatePoint(centerX, centerY, r.Left, r.Top, ref tbc.TL);
			RotatePoint(centerX, centerY, r.Right, r.Top, ref tbc.TR);
			RotatePoint(centerX, centerY, r.Right, r.Bottom, ref tbc.BR);
			RotatePoint(centerX, centerY, r.Left, r.Bottom, ref tbc.BL);
		}

		/// <summary>
		/// Moves to the previous cluster's start. From a range start it steps into the previous
		/// range, using its GlyphCount as the glyph offset of its end; before the first range both
		/// indices become -1. GlyphIndex drops by the cluster-map difference, and a cluster
		/// reaching back to the range start takes the range's GlyphStart.
		/// </summary>
		private unsafe void PrevPos(ref Cluster cluster)
		{
			short* clusterMap = (short*)_clusterMap.Ptr;
			int nextGlyph;
			if (cluster.Pos.TextIndex == _ranges[cluster.RangeIndex].TextStart)
			{
				cluster.RangeIndex--;
				if (cluster.RangeIndex < 0)
				{
					cluster.Pos.TextIndex = -1;
					cluster.Pos.GlyphIndex = -1;
					return;
				}
				nextGlyph = _ranges[cluster.RangeIndex].GlyphCount;
			}
			else
				nextGlyph = clusterMap[cluster.Pos.TextIndex];

			int rangeStart = _ranges[cluster.RangeIndex].TextStart;
			cluster.Pos.TextIndex--;
			short glyph = clusterMap[cluster.Pos.TextIndex];
			while (cluster.Pos.TextIndex > rangeStart)
			{
				if (clusterMap[cluster.Pos.TextIndex - 1] != glyph)
				{
					cluster.Pos.GlyphIndex -= nextGlyph - glyph;
					return;
				}
				cluster.Pos.TextIndex--;
			}
			cluster.Pos.GlyphIndex = _ranges[cluster.RangeIndex].GlyphStart;
		}

		/// <summary>
		/// Moves to the next cluster: skips characters with the same cluster-map value and adds the
		/// difference of values to GlyphIndex. Example: map 0, 0, 1, 3 from glyph g: the next
		/// cluster starts at character 2 and glyph g + 1, the one after at character 3 and g + 3.
		/// At the range end it moves to the next range's GlyphStart, or to _glyphCount after the
		/// last range.
		/// </summary>
		private unsafe void NextPos(ref Cluster cluster)
		{
			short* clusterMap = (short*)_clusterMap.Ptr;
			short glyph = clusterMap[cluster.Pos.TextIndex];
			int rangeEnd = _ranges[cluster.RangeIndex].TextEnd;
			cluster.Pos.TextIndex++;
			while (cluster.Pos.TextIndex < rangeEnd)
			{
				short nextGlyph = clusterMap[cluster.Pos.TextIndex];
				if (nextGlyph != glyph)
				{
					cluster.Pos.GlyphIndex += nextGlyph - glyph;
					return;
				}
				cluster.Pos.TextIndex++;
			}
			cluster.RangeIndex++;
			if (cluster.RangeIndex >= _ranges.Count)
				cluster.Pos.GlyphIndex = _glyphCount;
			else
				cluster.Pos.GlyphIndex = _ranges[cluster.RangeIndex].GlyphStart;
		}

		/// <summary>
		/// Height is the largest ascent plus line gap plus the largest descent over the line's
		/// ranges, and the baseline is the largest ascent. Width sums advances up to the trailing
		/// spaces, or up to the hard break when trailing spaces are measured. RotatedHeight is
		/// height over |cos| or |sin|: 20 at 60 degrees bottom to top gives 40. The caller's
		/// running maxima are raised too.
		/// </summary>
		private unsafe void CalcLineMetrics(Line2 line, ref double maxTextRightBound, ref double maxLineHeight)
		{
			double ascentPlusLineGap = 0;
			double ascent = 0;
			double descent = 0;
			for (int i = line.StartRangeIndex; i <= line.EndRangeIndex; i++)
			{
				Range r = _ranges[i];
				ascent = Math.Max(ascent, r.GetFontAscent());
				ascentPlusLineGap = Math.Max(ascentPlusLineGap, r.GetFontAscentPlusLineGap());
				descent = Math.Max(descent, r.GetFontDescent());
			}
			line.Height = ascentPlusLineGap + descent;
			line.BaseLine = ascent;

			float* advances = (float*)_glyphAdvances.Ptr;
			int glyphEnd = MeasureTrailingSpaces ? line.BeforeHardBreak.GlyphIndex : line.BeforeTralingSpaces.GlyphIndex;
			line.Width = 0;
			for (int i = line.Start.GlyphIndex; i < glyphEnd; i++)
				line.Width += advances[i];

			maxLineHeight = Math.Max(maxLineHeight, line.Height);
			if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
				line.RotatedHeight = Math.Abs(line.Height / _cos);
			else
				line.RotatedHeight = Math.Abs(line.Height / _sin);
			maxTextRightBound = Math.Max(maxTextRightBound, line.Width + line.TextIndent);
		}

		/// <summary>
		/// Disposing a range releases only font faces made by DirectWrite fallback.
		/// </summary>
		public void ClearRanges()
		{
			foreach (Range r in _ranges)
				r.Dispose();
			_ranges.Clear();
		}

		/// <summary>
		/// Shapes textLength characters from textStart into the glyph buffers at glyphStart,
		/// writing cluster map and text props per character. The first try allows 1.5 glyphs per
		/// character plus 16, capped by the space left: 10 characters allow 31. If too small, the
		/// four glyph buffers grow to glyphStart + actualGlyphCount, totalGlyphCount is updated and
		/// the call repeats. An invalid-argument result for over 32000 characters is retried on the
		/// first 32000. Any remaining failure goes to CheckError.
		/// </summary>
		private void GetGlyphs(Range r, int textStart, int textLength, int glyphStart, IntPtr fontFacePtr, ref int totalGlyphCount, out int actualGlyphCount)
		{
			int maxGlyphCount = Math.Min(totalGlyphCount - glyphStart, textLength * 3 / 2 + 16);
			HResult hr = _textAnalyzer.GetGlyphs(_text + textStart, textLength, fontFacePtr, r.IsSideways, r.IsReversed, r.Script, r.TextRange.LocaleName,
				IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, maxGlyphCount, _clusterMap + textStart, _textProps + textStart,
				_glyphIndices + glyphStart, _glyphProps + glyphStart, out actualGlyphCount);
			if (hr == HResult.InsufficientBuffer)
			{
				totalGlyphCount = glyphStart + actualGlyphCount;
				_glyphIndices.CheckLength(totalGlyphCount);
				_glyphProps.CheckLength(totalGlyphCount);
				_glyphAdvances.CheckLength(totalGlyphCount);
				_glyphOffsets.CheckLength(totalGlyphCount);
				hr = _textAnalyzer.GetGlyphs(_text + textStart, textLength, fontFacePtr, r.IsSideways, r.IsReversed, r.Script, r.TextRange.LocaleName,
					IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, totalGlyphCount - glyphStart, _clusterMap + textStart, _textProps + textStart,
					_glyphIndices + glyphStart, _glyphProps + glyphStart, out actualGlyphCount);
			}
			else if (hr == HResult.InvalidArg && textLength > 32000)
			{
				hr = _textAnalyzer.GetGlyphs(_text + textStart, 32000, fontFacePtr, r.IsSideways, r.IsReversed, r.Script, r.TextRange.LocaleName,
					IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, maxGlyphCount, _clusterMap + textStart, _textProps + textStart,
					_glyphIndices + glyphStart, _glyphProps + glyphStart, out actualGlyphCount);
			}
			hr.CheckError();
		}

		/// <summary>
		/// Fallback without DirectWrite fallback: shapes the whole range with each
		/// Owner.FallbackFonts family found in the requested weight, style and stretch, and keeps a
		/// face unless its count of glyph 0 equals the range's character count. The best candidate
		/// wins; with none, the original font stays. The range is shaped again with the chosen face
		/// because the last trial left another font's glyphs in the buffer.
		/// </summary>
		private unsafe void ResolveGlyphsCommon(FontItem fi, Range r, ref int totalGlyphCount, ref int glyphStart)
		{
			int glyphCount;
			FontFaceInfo ffi;
			C1FontWeight weight = fi.FontFaceInfo.DWFontWeight;
			C1FontStyle style = fi.FontFaceInfo.DWFontStyle;
			C1FontStretch stretch = fi.FontFaceInfo.DWFontStretch;
			short* glyphIndices = (short*)_glyphIndices.Ptr;
			List<FallbackFontInfo> candidates = new List<FallbackFontInfo>();
			foreach (string fontName in Owner.FallbackFonts)
			{
				ffi = _fontCache.GetFontFaceInfo(fontName, weight, style, stretch);
				if (ffi == null)
					continue;
				GetGlyphs(r, r.TextStart, r.TextLength, glyphStart, ffi.FontFace.NativePointer, ref totalGlyphCount, out glyphCount);
				// Reread after GetGlyphs because it can grow the buffer through CheckLength.
				glyphIndices = (short*)_glyphIndices.Ptr;
				int missedCount = 0;
				for (int i = 0; i < glyphCount; i++)
					if (glyphIndices[glyphStart + i] == 0)
						missedCount++;
				if (missedCount != r.TextLength)
				{
					Panose basePanose = fi.FontFaceInfo.Panose;
					// Family kind difference shifted 16 bits left plus the summed differences of
					// the other values, so family kind dominates; kinds 2 and 3 alone give 65536.
					int panoseCompare = Math.Abs(ffi.Panose.FamilyKind - basePanose.FamilyKind) << 16;
					if (basePanose.Values != null)
						for (int i = 0; i < ffi.Panose.Values.Length && i < basePanose.Values.Length; i++)
							panoseCompare += Math.Abs(ffi.Panose.Values[i] - basePanose.Values[i]);
					candidates.Add(new FallbackFontInfo()
					{
						FontFaceInfo = ffi,
						MissedCharCount = missedCount,
						PanoseCompare = panoseCompare
					});
				}
			}
			if (candidates.Count > 0)
			{
				candidates.Sort(FallbackFontInfoCompare.Instance);
				ffi = candidates[0].FontFaceInfo;
				GetGdiFontAttributes(ffi.DWFontFamilyName, ffi.DWFontWeight, ffi.DWFontStyle, ffi.DWFontStretch, out r.GdiFontName, out r.GdiFontStyle);
			}
			else
			{
				ffi = fi.FontFaceInfo;
				r.GdiFontName = fi.GdiFontName;
				r.GdiFontStyle = fi.GdiFontStyle;
			}
			GetGlyphs(r, r.TextStart, r.TextLength, glyphStart, ffi.FontFace.NativePointer, ref totalGlyphCount, out glyphCount);
			r.FontFace = ffi.FontFace;
			// The face belongs to FontCache, so the range must not dispose it.
			r.DisposeFontFace = false;
			r.DWFontFamilyName = ffi.DWFontFamilyName;
			r.DWFontWeight = ffi.DWFontWeight;
			r.DWFontStyle = ffi.DWFontStyle;
			r.DWFontStretch = ffi.DWFontStretch;
			r.TabWidth = ffi.TabWidth;
			r.SpaceGlyphIndex = ffi.SpaceGlyphIndex;
			// Em size is taken from the format's point size, dropping any earlier scale.
			r.FontEmSize = r.TextRange.FontEmSize;
			r.GlyphStart = glyphStart;
			r.GlyphCount = glyphCount;
			if (GdiCompatible)
				r.FontMetrics = r.FontFace.GetGdiCompatibleMetrics(r.FontEmSize, 1f, null);
			else
				r.FontMetrics = ffi.Metrics;
			glyphStart += glyphCount;
		}

		/// <summary>
		/// Splits the range by what DirectWrite fallback can map: each MapCharacters call covers
		/// mappedLength characters with one font or none. With no font the requested face is kept;
		/// otherwise a new face is created, owned by the range, and em size is multiplied by the
		/// returned scale. Each piece is shaped, and the rest becomes a new Range inserted after
		/// it, moving ri so the caller's loop skips the new pieces.
		/// </summary>
		private void ResolveGlyphsDirectWrite(FontItem fi, Range r, ref int ri, ref int totalGlyphCount, ref int glyphStart)
		{
			int mappedLength = 0;
			float scale = 0;
			int textStart = r.TextStart;
			int textLength = r.TextLength;
			float fontEmSize = r.TextRange.FontEmSize;
			do
			{
				Font font = _fontFallback.MapCharacters(_textAnalysisSource.Ptr, textStart, textLength, _systemFontCollection,
					fi.FontFaceInfo.DWFontFamilyName, fi.FontFaceInfo.DWFontWeight, fi.FontFaceInfo.DWFontStyle, fi.FontFaceInfo.DWFontStretch,
					ref mappedLength, ref scale);
				// The current range shrinks to the span just mapped.
				r.TextLength = mappedLength;
				if (font == null)
				{
					r.FontFace = fi.FontFaceInfo.FontFace;
					r.DisposeFontFace = false;
					r.FontEmSize = fontEmSize;
					r.DWFontFamilyName = fi.FontFaceInfo.DWFontFamilyName;
					r.DWFontWeight = fi.FontFaceInfo.DWFontWeight;
					r.DWFontStyle = fi.FontFaceInfo.DWFontStyle;
					r.DWFontStretch = fi.FontFaceInfo.DWFontStretch;
					r.GdiFontName = fi.GdiFontName;
					r.GdiFontStyle = fi.GdiFontStyle;
				}
				else
				{
					using (FontFace ff = font.CreateFontFace())
						r.FontFace = ff.QueryInterface<FontFace1>();
					using (FontFamily family = font.GetFontFamily())
					using (LocalizedStrings names = family.GetFamilyNames())
						r.DWFontFamilyName = names.GetString(0);
					r.DWFontWeight = font.GetWeight();
					r.DWFontStyle = font.GetStyle();
					r.DWFontStretch = font.GetStretch();
					r.DisposeFontFace = true;
					r.FontEmSize = fontEmSize * scale;
					font.Dispose();
					GetGdiFontAttributes(r.DWFontFamilyName, r.DWFontWeight, r.DWFontStyle, r.DWFontStretch, out r.GdiFontName, out r.GdiFontStyle);
				}
				if (GdiCompatible)
					r.FontMetrics = r.FontFace.GetGdiCompatibleMetrics(r.FontEmSize, 1f, null);
				else
					r.FontFace.GetMetrics(ref r.FontMetrics);
				GetTabWidthAndSpaceGlyphIndex(r.FontFace, r.FontMetrics.DesignUnitsPerEm, out r.TabWidth, out r.SpaceGlyphIndex);
				int glyphCount;
				GetGlyphs(r, textStart, mappedLength, glyphStart, r.FontFace.NativePointer, ref totalGlyphCount, out glyphCount);
				glyphStart += glyphCount;
				r.GlyphCount = glyphCount;
				textLength -= mappedLength;
				textStart += mappedLength;
				if (textLength > 0)
				{
					// The new piece copies analysis results and shares color stacks; its font
					// fields are filled on the next loop pass.
					Range nr = new Range();
					nr.BackColorStack = r.BackColorStack;
					nr.ForeColorStack = r.ForeColorStack;
					nr.TextRange = r.TextRange;
					nr.TextStart = textStart;
					nr.TextLength = textLength;
					nr.BidiLevel = r.BidiLevel;
					nr.Script = r.Script;
					nr.GlyphOrientation = r.GlyphOrientation;
					nr.IsReversed = r.IsReversed;
					nr.IsSideways = r.IsSideways;
					nr.IsNumberSubstituted = r.IsNumberSubstituted;
					nr.GlyphStart = glyphStart;
					ri++;
					_ranges.Insert(ri, nr);
					r = nr;
				}
			}
			while (textLength > 0);
		}

		/// <summary>
		/// Shapes each range with its format's font and records glyph start and count; ranges with
		/// visible shaping and any glyph 0 go through fallback. Buffers start at 1.5 glyphs per
		/// character plus 16 and GetGlyphs grows them; _glyphCount ends as the total glyphs used.
		/// </summary>
		private unsafe void BuildGlyphIndices()
		{
			int totalGlyphCount = TextLength * 3 / 2 + 16;
			_glyphIndices.CheckLength(totalGlyphCount);
			_glyphProps.CheckLength(totalGlyphCount);
			short* glyphIndices = (short*)_glyphIndices.Ptr;
			int glyphStart = 0;
			for (int ri = 0; ri < _ranges.Count; ri++)
			{
				Range r = _ranges[ri];
				if (r.TextLength <= 0)
					continue;
				FontItem fi = r.TextRange.GetFont(this);
				IntPtr fontFacePtr = fi.FontFaceInfo.FontFace.NativePointer;
				r.GlyphStart = glyphStart;
				int glyphCount;
				GetGlyphs(r, r.TextStart, r.TextLength, glyphStart, fontFacePtr, ref totalGlyphCount, out glyphCount);
				glyphIndices = (short*)_glyphIndices.Ptr;
				// NoVisual ranges are never checked; glyph index 0 marks a character the font
				// lacks.
				bool hasMissingGlyphs = (r.Script.Shapes & ScriptShapes.NoVisual) == 0;
				if (hasMissingGlyphs)
				{
					int i = 0;
					while (i < glyphCount && glyphIndices[glyphStart + i] != 0)
						i++;
					hasMissingGlyphs = i < glyphCount;
				}
				if (hasMissingGlyphs)
				{
					if (_fontFallback == null)
						ResolveGlyphsCommon(fi, r, ref totalGlyphCount, ref glyphStart);
					else
						ResolveGlyphsDirectWrite(fi, r, ref ri, ref totalGlyphCount, ref glyphStart);
				}
				else
				{
					r.GlyphCount = glyphCount;
					r.FontEmSize = r.TextRange.FontEmSize;
					r.FontFace = fi.FontFaceInfo.FontFace;
					r.DisposeFontFace = false;
					r.DWFontFamilyName = fi.FontFaceInfo.DWFontFamilyName;
					r.DWFontWeight = fi.FontFaceInfo.DWFontWeight;
					r.DWFontStyle = fi.FontFaceInfo.DWFontStyle;
					r.DWFontStretch = fi.FontFaceInfo.DWFontStretch;
					r.TabWidth = fi.FontFaceInfo.TabWidth;
					r.GdiFontName = fi.GdiFontName;
					r.GdiFontStyle = fi.GdiFontStyle;
					r.SpaceGlyphIndex = fi.FontFaceInfo.SpaceGlyphIndex;
					glyphStart += glyphCount;
					if (GdiCompatible)
						r.FontMetrics = fi.FontFaceInfo.FontFace.GetGdiCompatibleMetrics(r.FontEmSize, 1f, null);
					else
						r.FontMetrics = fi.FontFaceInfo.Metrics;
				}
			}
			_glyphCount = glyphStart;
		}

		private void SetLineCenterVert(Line2 line, double alignCoord, double otherCoord)
		{
			line.CenterY = alignCoord;
			line.CenterX = otherCoord;
		}

		private void SetLineCenterHorz(Line2 line, double alignCoord, double otherCoord)
		{
			line.CenterX = alignCoord;
			line.CenterY = otherCoord;
		}

		/// <summary>
		/// Places line centers along the stacking axis inside alignSize; direction 1 stacks forward
		/// and -1 backward. Top starts from the first offset, Bottom measures from the far side and
		/// Center splits the leftover evenly. Each center sits half a RotatedHeight past pos, then
		/// pos moves by RotatedHeight * LineSpacing. Example: Top, direction 1, zero offsets,
		/// heights 20, spacing 1.5: centers at 10 and 40.
		/// </summary>
		private void SetLinesCenters(AlignVertEnum align, double otherCoord, double alignSize, int direction, SetLineCenterDelegate setLineCenter)
		{
			double pos;
			if (align == AlignVertEnum.Center)
			{
				double offset = (alignSize - (_firstLineRotateOffset + _lastLineRotateOffset) - _linesRotatedHeightSum) / 2;
				if (direction == 1)
					pos = offset + _firstLineRotateOffset;
				else
					pos = offset + _linesRotatedHeightSum + _firstLineRotateOffset;
			}
			else if (align == AlignVertEnum.Bottom)
			{
				if (direction == 1)
					pos = alignSize - _linesRotatedHeightSum - _lastLineRotateOffset;
				else
					pos = alignSize - _firstLineRotateOffset;
			}
			else
			{
				if (direction == 1)
					pos = _firstLineRotateOffset;
				else
					pos = _linesRotatedHeightSum + _lastLineRotateOffset;
			}

			if (align != AlignVertEnum.Justify)
			{
				foreach (Line2 line in Lines)
				{
					setLineCenter(line, pos + direction * line.RotatedHeight / 2, otherCoord);
					pos += direction * line.RotatedHeight * LineSpacing;
				}
			}
			else
			{
				// Justify spreads the leftover space as equal gaps between lines.
				double gap = (alignSize - (_firstLineRotateOffset + _lastLineRotateOffset) - _linesRotatedHeightSum) / (Lines.Count - 1);
				foreach (Line2 line in Lines)
				{
					setLineCenter(line, pos + direction * line.RotatedHeight / 2, otherCoord);
					pos += direction * (line.RotatedHeight * LineSpacing + gap);
				}
			}
		}

		/// <summary>
		/// Stretches a line to _textAlignSize minus its indent. GDI-compatible mode or
		/// ForceSpacesForJustify adds equal width to whitespace clusters of visible ranges: 30
		/// spare DIPs over 6 spaces add 5 each. Otherwise DirectWrite justification opportunities
		/// are gathered per run and JustifyGlyphAdvances rewrites advances and offsets in place,
		/// after which Width is summed again.
		/// </summary>
		private unsafe void Justify(Line2 line)
		{
			TextPos end = MeasureTrailingSpaces ? line.BeforeHardBreak : line.BeforeTralingSpaces;
			// Lines with no glyphs or no characters before the end are left alone.
			if (line.Start.GlyphIndex == end.GlyphIndex || line.Start.TextIndex == end.TextIndex)
				return;

			Cluster cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			Cluster next = cur;
			if (GdiCompatible || ForceSpacesForJustify)
			{
				LineBreakpoint* breakpoints = (LineBreakpoint*)_lineBreakpoints.Ptr;
				int spaceCount = 0;
				for (; cur.Pos.TextIndex < end.TextIndex; cur = next)
				{
					NextPos(ref next);
					if ((_ranges[cur.RangeIndex].Script.Shapes & ScriptShapes.NoVisual) == 0 && breakpoints[cur.Pos.TextIndex].IsWhitespace)
						spaceCount++;
				}
				if (spaceCount <= 0)
					return;
				float* advances = (float*)_glyphAdvances.Ptr;
				float delta = (float)((_textAlignSize - line.Width - line.TextIndent) / spaceCount);
				cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
				next = cur;
				for (; cur.Pos.TextIndex < end.TextIndex; cur = next)
				{
					NextPos(ref next);
					if ((_ranges[cur.RangeIndex].Script.Shapes & ScriptShapes.NoVisual) == 0 && breakpoints[cur.Pos.TextIndex].IsWhitespace)
						advances[cur.Pos.GlyphIndex] += delta;
				}
				line.Width = _textAlignSize - line.TextIndent;
				return;
			}

			// Sized to the glyphs of this line up to its end.
			_lineJustificationOpportunities.CheckLength(end.GlyphIndex - line.Start.GlyphIndex);
			JustificationOpportunity* opportunities = (JustificationOpportunity*)_lineJustificationOpportunities.Ptr;
			int count = 0;
			for (; cur.Pos.TextIndex < end.TextIndex; cur = next)
			{
				Range r = _ranges[cur.RangeIndex];
				// Each step covers the rest of one range within the line, so opportunities are
				// requested per run.
				do
					NextPos(ref next);
				while (cur.RangeIndex == next.RangeIndex && next.Pos.TextIndex < end.TextIndex);
				int glyphCount = next.Pos.GlyphIndex - cur.Pos.GlyphIndex;
				if ((r.Script.Shapes & ScriptShapes.NoVisual) == 0)
				{
					_textAnalyzer.GetJustificationOpportunities(r.FontFace.NativePointer, r.FontEmSize, r.Script,
						next.Pos.TextIndex - cur.Pos.TextIndex, glyphCount, _text + cur.Pos.TextIndex, _clusterMap + cur.Pos.TextIndex,
						_glyphProps + cur.Pos.GlyphIndex, (IntPtr)(opportunities + count));
					count += glyphCount;
				}
				else
				{
					for (int i = 0; i < glyphCount; i++)
					{
						opportunities[count] = NoJustificationOpportunity;
						count++;
					}
				}
			}
			_textAnalyzer.JustifyGlyphAdvances((float)(_textAlignSize - line.TextIndent), cur.Pos.GlyphIndex - line.Start.GlyphIndex,
				(IntPtr)_lineJustificationOpportunities, _glyphAdvances + line.Start.GlyphIndex, _glyphOffsets + line.Start.GlyphIndex,
				_glyphAdvances + line.Start.GlyphIndex, _glyphOffsets + line.Start.GlyphIndex);
			float* justifiedAdvances = (float*)_glyphAdvances.Ptr;
			double width = 0;
			for (int i = line.Start.GlyphIndex; i < end.GlyphIndex; i++)
				width += justifiedAdvances[i];
			line.Width = width;
		}

		/// <summary>
		/// Spreads extra space equally over visible glyphs. Counting stops before the cluster that
		/// reaches textEnd, so that cluster gets nothing and no space trails the line. Example:
		/// size 200, width 180 and 10 counted glyphs add 2 to each.
		/// </summary>
		private unsafe void JustifyChars(Line2 line, double size)
		{
			int textEnd = MeasureTrailingSpaces ? line.BeforeHardBreak.TextIndex : line.BeforeTralingSpaces.TextIndex;
			Cluster cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			Cluster next = cur;
			int glyphCount = 0;
			while (true)
			{
				NextPos(ref next);
				if (next.Pos.TextIndex >= textEnd)
					break;
				if ((_ranges[cur.RangeIndex].Script.Shapes & ScriptShapes.NoVisual) == 0)
					glyphCount += next.Pos.GlyphIndex - cur.Pos.GlyphIndex;
				cur = next;
			}
			if (glyphCount <= 0)
				return;

			float* advances = (float*)_glyphAdvances.Ptr;
			float delta = (float)((size - line.Width - line.TextIndent) / glyphCount);
			textEnd = cur.Pos.TextIndex;
			cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			next = cur;
			for (; cur.Pos.TextIndex < textEnd; cur = next)
			{
				NextPos(ref next);
				if ((_ranges[cur.RangeIndex].Script.Shapes & ScriptShapes.NoVisual) == 0)
					for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
						advances[i] += delta;
			}
			line.Width = _textAlignSize - line.TextIndent;
		}

		/// <summary>
		/// Computes the line's start offset once, justifying first where needed. Stretch fit with a
		/// text size justifies every line by characters; Justify and JustifyChars apply only to
		/// lines shorter than the align size with no hard break, and not to the last line unless
		/// JustifyLastLine. Under RightToLeft left and right swap. Center example: align size 300,
		/// indent 10, width 200 gives 10 + (300 - 10 - 200) / 2 = 55.
		/// </summary>
		private void CalcLineLayout(Line2 line, int lineIndex)
		{
			if (line.LayoutCalculated)
				return;

			AlignHorzEnum align = TextAlign;
			if (TextFitMode == TextFitMode.Stretch && _textSize.HasValue)
			{
				JustifyChars(line, _textSize.Value);
				align = AlignHorzEnum.Left;
			}
			else if (align == AlignHorzEnum.Justify || align == AlignHorzEnum.JustifyChars)
			{
				if (line.Width + line.TextIndent < _textAlignSize && !line.HardBreak && (lineIndex < Lines.Count - 1 || JustifyLastLine))
				{
					if (TextAlign == AlignHorzEnum.Justify)
						Justify(line);
					else if (TextAlign == AlignHorzEnum.JustifyChars)
						JustifyChars(line, _textAlignSize);
				}
				align = AlignHorzEnum.Left;
			}

			if (RightToLeft)
			{
				if (align == AlignHorzEnum.Left)
					align = AlignHorzEnum.Right;
				else if (align == AlignHorzEnum.Right)
					align = AlignHorzEnum.Left;
			}

			if (align == AlignHorzEnum.Center)
				line.StartOffset = line.TextIndent + (_textAlignSize - line.TextIndent - line.Width) / 2;
			else if (align == AlignHorzEnum.Right)
				line.StartOffset = _textAlignSize - line.Width;
			else
				line.StartOffset = line.TextIndent;
			line.LayoutCalculated = true;
		}

		/// <summary>
		/// Draws the line in the format color unless an opaque highlight color leads the stack,
		/// then once more in each stack color.
		/// </summary>
		private void DrawStrikeoutOrUnderline(C1Graphics graphics, double x, double y, double width, double lineWidth, System.Drawing.Color color, ColorStack colorStack)
		{
			if (C1Colors.IsVisible(color))
			{
				if (colorStack == null || colorStack.Count <= 0 || !C1Colors.IsOpaque(colorStack[0]))
					DrawLine(graphics, x, y, x + width, y, color, lineWidth, C1.Document.DashStyle.Solid);
			}
			if (colorStack != null)
			{
				foreach (System.Drawing.Color stackColor in colorStack)
					DrawLine(graphics, x, y, x + width, y, stackColor, lineWidth, C1.Document.DashStyle.Solid);
			}
		}

		/// <summary>
		/// Draws one line's runs in visual order. With a transform the origin moves to the line
		/// center and is rotated, so posX starts at StartOffset minus half the align size and top
		/// at minus half the height; otherwise x and y are added unrotated. RightToLeft paragraphs
		/// start at the right end and move left.
		/// </summary>
		private unsafe void DrawTextLine(C1Graphics graphics, Line2 line, int lineIndex, double x, double y, bool useTransform, ref Matrix graphicsTransform)
		{
			CalcLineLayout(line, lineIndex);
			if (FC.LEQ(line.Width, 0))
				return;

			char* text = (char*)_text.Ptr;
			float* advances = (float*)_glyphAdvances.Ptr;
			short* glyphIndices = (short*)_glyphIndices.Ptr;
			short* clusterMap = (short*)_clusterMap.Ptr;
			GlyphOffset* glyphOffsets = (GlyphOffset*)_glyphOffsets.Ptr;

			double posX = line.StartOffset;
			double top;
			if (useTransform)
			{
				Matrix m = C1Graphics.GetRotatedMatrix(_cos, -_sin, 0, 0);
				m.OffsetX = (x + line.CenterX) * graphics.DpiX / 96d;
				m.OffsetY = (y + line.CenterY) * graphics.DpiY / 96d;
				graphics.Transform = m.Multiply(graphicsTransform);
				posX -= _textAlignSize / 2;
				top = -line.Height / 2;
			}
			else
			{
				posX += x;
				top = y + line.CenterY - line.Height / 2;
			}

			int lineDir;
			if (RightToLeft)
			{
				posX += line.Width;
				lineDir = -1;
			}
			else
				lineDir = 1;

			Cluster cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			int textEnd = MeasureTrailingSpaces ? line.BeforeHardBreak.TextIndex : line.BeforeTralingSpaces.TextIndex;
			Rect rect = new Rect();
			rect.Y = top;
			rect.Height = line.Height;
			while (cur.Pos.TextIndex < textEnd)
			{
				Range r = _ranges[cur.RangeIndex];
				bool rtl = r.RightToLeft;
				int dir = rtl ? -1 : 1;
				Cluster next = cur;
				int lastRangeIndex;
				double runWidth = 0;
				// A run against the paragraph direction is drawn from its far end: posX jumps by
				// the run width, the ranges step back across it, and after the run posX jumps
				// forward again. Example: left-to-right line at 100 with a 50-wide right-to-left
				// run: jump to 150, draw back to 100, then move to 150.
				if (rtl != RightToLeft)
				{
					do
					{
						lastRangeIndex = next.RangeIndex;
						NextPos(ref next);
					}
					while (next.Pos.TextIndex < textEnd && _ranges[next.RangeIndex].RightToLeft == rtl);
					for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
						runWidth += advances[i];
					next = cur;
					posX -= runWidth * dir;
				}
				else
					lastRangeIndex = cur.RangeIndex;

				while (cur.Pos.TextIndex < textEnd && cur.RangeIndex <= lastRangeIndex)
				{
					do
						NextPos(ref next);
					while (next.Pos.TextIndex < textEnd && next.RangeIndex == cur.RangeIndex);

					r = _ranges[cur.RangeIndex];
					if (r.Script.Shapes != ScriptShapes.NoVisual)
					{
						IC1TextFormat format = r.TextRange.Format;
						double lastFitWidth = 0;
						double width = 0;
						for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
						{
							width += advances[i];
							// Tracks the width still left of Width minus 4/3 of the font size, the
							// same points-to-DIP ratio as FontEmSize; the ellipsis is drawn from
							// there.
							if (width < Width - 4f * format.FontSize / 3f)
								lastFitWidth = width;
						}
						rect.X = posX;
						if (rtl)
							rect.X -= width;
						rect.Width = width;

						if (C1Colors.IsVisible(format.BackColor) || format.Brush != null)
						{
							// The format's background is skipped when an opaque highlight color
							// leads the stack.
							if (r.BackColorStack == null || r.BackColorStack.Count <= 0 || !C1Colors.IsOpaque(r.BackColorStack[0]))
							{
								if (C1Colors.IsVisible(format.BackColor))
									FillRectangle(graphics, format.BackColor, rect);
								else
									FillRectangle(graphics, format.Brush, rect);
							}
						}
						if (r.BackColorStack != null)
						{
							foreach (System.Drawing.Color backColor in r.BackColorStack)
								FillRectangle(graphics, backColor, rect);
						}

						System.Drawing.Color foreColor = format.ForeColor;
						if (C1Colors.IsVisible(foreColor) || r.ForeColorStack != null && r.ForeColorStack.Count > 0)
						{
							// Sideways glyphs in vertical text get their own rotation only when
							// UseTransformForSidewaysText is false; the origin is the run start, a
							// font height below the top plus half the spare line height, and the
							// angle is the normalized angle minus 270 degrees.
							bool rotateSideways = WritingMode != WritingMode.Horizontal && r.IsSideways && !UseTransformForSidewaysText;
							double glyphX, glyphY;
							Matrix savedTransform;
							if (rotateSideways)
							{
								savedTransform = graphics.Transform;
								double fontHeight = r.GetFontHeight();
								Point origin = savedTransform.Transform(posX * graphics.DpiX / 96d, (top + fontHeight + (line.Height - fontHeight) / 2) * graphics.DpiY / 96d);
								double angle = (_normalizedAngle - 270) * Math.PI / 180;
								Matrix m = C1Graphics.GetRotatedMatrix(Math.Cos(angle), -Math.Sin(angle), 0, 0);
								m.OffsetX = origin.X;
								m.OffsetY = origin.Y;
								graphics.Transform = m.Multiply(graphicsTransform);
								glyphX = 0;
								glyphY = 0;
							}
							else
							{
								savedTransform = Matrix.Identity;
								// Sideways glyphs are centered on the line; others sit on the
								// baseline.
								if (r.IsSideways)
									glyphY = top + line.Height / 2;
								else
									glyphY = top + line.BaseLine;
								glyphX = posX;
							}

							string runText = new string(text, cur.Pos.TextIndex, next.Pos.TextIndex - cur.Pos.TextIndex);
							int glyphCount = next.Pos.GlyphIndex - cur.Pos.GlyphIndex;
							IntPtr glyphIndicesPtr = (IntPtr)(glyphIndices + cur.Pos.GlyphIndex);
							IntPtr advancesPtr = (IntPtr)(advances + cur.Pos.GlyphIndex);
							IntPtr offsetsPtr = (IntPtr)(glyphOffsets + cur.Pos.GlyphIndex);
							IntPtr clusterMapPtr = (IntPtr)(clusterMap + cur.Pos.TextIndex);
							if (C1Colors.IsVisible(foreColor))
							{
								if (r.ForeColorStack == null || r.ForeColorStack.Count <= 0 || !C1Colors.IsOpaque(r.ForeColorStack[0]))
									graphics.DrawGlyphRun(glyphX, glyphY, glyphCount, glyphIndicesPtr, advancesPtr, offsetsPtr, clusterMapPtr, foreColor, r, this, runText);
							}
							if (r.ForeColorStack != null)
							{
								foreach (System.Drawing.Color stackColor in r.ForeColorStack)
									graphics.DrawGlyphRun(glyphX, glyphY, glyphCount, glyphIndicesPtr, advancesPtr, offsetsPtr, clusterMapPtr, stackColor, r, this, runText);
							}

							// Only horizontal text that did not fit gets an ellipsis, drawn after
							// the run's glyphs.
							if (!AllTextFit && TextFitMode == TextFitMode.Ellipsis && WritingMode == WritingMode.Horizontal)
								DrawEllipsis(graphics, glyphX, glyphY, lastFitWidth + posX, format);

							if (rotateSideways)
								graphics.Transform = savedTransform;

							if ((format.TextDecoration & TextDecoration.Underline) != 0)
							{
								// Underline and strikethrough positions are design units above the
								// baseline converted to DIPs, so the line is drawn at the baseline
								// minus that offset.
								double position = r.FontMetrics.UnderlinePosition * r.FontEmSize / r.FontMetrics.DesignUnitsPerEm;
								double thickness = r.FontMetrics.UnderlineThickness * r.FontEmSize / r.FontMetrics.DesignUnitsPerEm;
								DrawStrikeoutOrUnderline(graphics, rect.X, top + line.BaseLine - position, width, thickness, foreColor, r.ForeColorStack);
							}
							if ((format.TextDecoration & TextDecoration.Strikethrough) != 0)
							{
								double position = r.FontMetrics.StrikethroughPosition * r.FontEmSize / r.FontMetrics.DesignUnitsPerEm;
								double thickness = r.FontMetrics.StrikethroughThickness * r.FontEmSize / r.FontMetrics.DesignUnitsPerEm;
								DrawStrikeoutOrUnderline(graphics, rect.X, top + line.BaseLine - position, width, thickness, foreColor, r.ForeColorStack);
							}
						}
						posX += width * dir;
					}
					cur = next;
				}
				posX += runWidth * lineDir;
			}
		}

		/// <summary>
		/// Covers from xLast to the layout's right edge with the background, white when
		/// transparent, and draws three square dots. The unit is a twelfth of the font size in
		/// device units: at 12 points and 96 DPI it is 1, so dots 2 wide start 3, 7 and 11 units
		/// right of xLast on a box 24 high.
		/// </summary>
		private void DrawEllipsis(C1Graphics graphics, double x, double y, double xLast, IC1TextFormat format)
		{
			double fontSize = format.FontSize * graphics.DpiX / 96d;
			double width = x + Width - xLast;
			double height = 2 * fontSize;
			double dot = fontSize / 12;
			double dotTop = height - 6 * dot;
			System.Drawing.Color foreColor = format.ForeColor;
			System.Drawing.Color backColor = format.BackColor;
			if (C1Colors.IsTransparent(backColor))
				backColor = C1Colors.White;
			Rect rect = new Rect(xLast, y - height + 4 * dot, width, height);
			using (IPath path = graphics.CreatePath())
			{
				graphics.FillRectangle(new C1SolidBrush(backColor), rect);
				using (IPathSink sink = path.Open())
				{
					for (int i = 0; i < 3; i++)
					{
						double dx = (4 * i + 3) * dot;
						sink.BeginFigure(new Point(rect.X + dx, rect.Y + dotTop), FigureBegin.Filled);
						sink.AddLine(new Point(rect.X + dx + 2 * dot, rect.Y + dotTop));
						sink.AddLine(new Point(rect.X + dx + 2 * dot, rect.Y + dotTop + 2 * dot));
						sink.AddLine(new Point(rect.X + dx, rect.Y + dotTop + 2 * dot));
						sink.EndFigure(FigureEnd.Closed);
					}
					sink.Close();
					graphics.FillPath(new C1SolidBrush(foreColor), path);
				}
			}
		}

		/// <summary>
		/// Hit tests an X in the line's centered frame. A point before the line start returns the
		/// visually leading cluster, one past the end the last cluster, both with IsInside false.
		/// Otherwise clusters are walked in visual order; an opposite-direction run is skipped
		/// whole unless the point lies in it, then walked back from its far end. xBefore and xAfter
		/// bound the hit cluster, and IsTrailingHit marks its far half, flipped for right-to-left
		/// text.
		/// </summary>
		private unsafe HitTestInfo HitTestLine(Line2 line, Point htp, out double xBefore, out double xAfter)
		{
			float* advances = (float*)_glyphAdvances.Ptr;
			HitTestInfo hti = new HitTestInfo();
			int textEnd = MeasureTrailingSpaces ? line.BeforeHardBreak.TextIndex : line.BeforeTralingSpaces.TextIndex;
			Cluster cur, prev;
			double pos = line.StartOffset - _textAlignSize / 2;
			int dir;
			if (RightToLeft)
			{
				pos += line.Width;
				dir = -1;
			}
			else
				dir = 1;

			int cmp = FC.Compare(htp.X, pos);
			if (cmp == -dir || cmp == 0)
			{
				hti.IsInside = false;
				hti.IsTrailingHit = false;
				cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
				// When the line starts with an opposite-direction run, its last logical cluster is
				// the visually leading one, so the walk stops there.
				if (_ranges[line.StartRangeIndex].RightToLeft != RightToLeft)
				{
					do
					{
						prev = cur;
						NextPos(ref cur);
						if (cur.Pos.TextIndex >= line.End.TextIndex)
							break;
					}
					while (_ranges[cur.RangeIndex].RightToLeft != RightToLeft);
				}
				else
				{
					prev = cur;
					NextPos(ref cur);
				}
				hti.TextPosition = prev.Pos.TextIndex;
				hti.Length = cur.Pos.TextIndex - hti.TextPosition;
				xBefore = pos;
				xAfter = pos;
				if (prev.Pos.TextIndex < textEnd)
				{
					for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
						xAfter += advances[i] * dir;
				}
				return hti;
			}

			cmp = FC.Compare(htp.X, pos + line.Width * dir);
			if (cmp == dir || cmp == 0)
			{
				hti.IsInside = false;
				hti.IsTrailingHit = true;
				cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
				do
				{
					prev = cur;
					NextPos(ref cur);
				}
				while (cur.Pos.TextIndex < line.End.TextIndex);
				// After a soft break inside an opposite-direction run, the run's first logical
				// cluster is visually last, so the walk goes back to where the run starts.
				if (!line.HardBreak && _ranges[prev.RangeIndex].RightToLeft != RightToLeft)
				{
					do
					{
						cur = prev;
						PrevPos(ref prev);
					}
					while (prev.Pos.TextIndex >= line.Start.TextIndex && _ranges[prev.RangeIndex].RightToLeft != RightToLeft);
					prev = cur;
					NextPos(ref cur);
				}
				hti.TextPosition = prev.Pos.TextIndex;
				hti.Length = cur.Pos.TextIndex - hti.TextPosition;
				xAfter = pos + line.Width * dir;
				xBefore = xAfter;
				if (prev.Pos.TextIndex < textEnd)
				{
					for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
						xBefore -= advances[i] * dir;
				}
				return hti;
			}

			cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			while (cur.Pos.TextIndex < textEnd)
			{
				int ri = cur.RangeIndex;
				bool rtl = _ranges[ri].RightToLeft;
				Cluster next = cur;
				if (rtl == RightToLeft)
				{
					while (next.Pos.TextIndex < textEnd && next.RangeIndex == ri)
					{
						NextPos(ref next);
						double clusterWidth = 0;
						for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
							clusterWidth += advances[i];
						pos += clusterWidth * dir;
						if (FC.Compare(htp.X, pos) == -dir)
						{
							hti.IsInside = true;
							hti.IsTrailingHit = FC.Compare((pos - htp.X) * dir, clusterWidth / 2) == -dir;
							if (rtl)
								hti.IsTrailingHit = !hti.IsTrailingHit;
							hti.TextPosition = cur.Pos.TextIndex;
							hti.Length = next.Pos.TextIndex - hti.TextPosition;
							xAfter = pos;
							xBefore = pos - clusterWidth * dir;
							return hti;
						}
						cur = next;
					}
				}
				else
				{
					do
						NextPos(ref next);
					while (next.Pos.TextIndex < textEnd && _ranges[next.RangeIndex].RightToLeft == rtl);
					double runWidth = 0;
					for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
						runWidth += advances[i];
					pos += runWidth * dir;
					if (FC.Compare(htp.X, pos) == -dir)
					{
						next = cur;
						while (next.Pos.TextIndex < textEnd && _ranges[next.RangeIndex].RightToLeft == rtl)
						{
							NextPos(ref next);
							double clusterWidth = 0;
							for (int i = cur.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
								clusterWidth += advances[i];
							pos -= clusterWidth * dir;
							cmp = FC.Compare(htp.X, pos);
							if (cmp == 0 || cmp == dir)
							{
								hti.IsInside = true;
								hti.IsTrailingHit = FC.Compare((htp.X - pos) * dir, clusterWidth / 2) == -dir;
								if (!rtl)
									hti.IsTrailingHit = !hti.IsTrailingHit;
								hti.TextPosition = cur.Pos.TextIndex;
								hti.Length = next.Pos.TextIndex - hti.TextPosition;
								xBefore = pos;
								xAfter = pos + clusterWidth * dir;
								return hti;
							}
							cur = next;
						}
						pos += runWidth;
					}
					else
						cur = next;
				}
			}
			// Reached only when no cluster covers a point already found to be inside the line.
			throw new InvalidOperationException();
		}

		/// <summary>
		/// The caret runs from top to bottom at x in the line frame, rotated into layout
		/// coordinates.
		/// </summary>
		private C1CaretCoords CalcCaretCoords(double x, double lineTop, double lineBottom, double lineCenterX, double lineCenterY)
		{
			C1CaretCoords cc = new C1CaretCoords();
			RotatePoint(lineCenterX, lineCenterY, x, lineTop, ref cc.Min);
			RotatePoint(lineCenterX, lineCenterY, x, lineBottom, ref cc.Max);
			return cc;
		}

		/// <summary>
		/// How far a rotated line box sticks out past its band. Example, bottom to top at 30
		/// degrees with half width 100 and half height 10: 100 * 0.5 + 10 * 0.866 - 10 / 0.866,
		/// about 47.11.
		/// </summary>
		private double GetLineRotateOffset(Line line)
		{
			if (FC.EQ(_normalizedAngle % 90, 0))
				return 0;
			double halfWidth = _textAlignSize / 2;
			double halfHeight = line.Height / 2;
			if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
				return halfWidth * Math.Abs(_sin) + halfHeight * Math.Abs(_cos) - halfHeight / Math.Abs(_cos);
			return halfWidth * Math.Abs(_cos) + halfHeight * Math.Abs(_sin) - halfHeight / Math.Abs(_sin);
		}

		/// <summary>
		/// Sums rotated heights, applying LineSpacing to all but the last line: three lines of 20
		/// at spacing 1.5 give 20 * 1.5 * 2 + 20 = 80. Offsets come from the first and last line; a
		/// zero count gives zeros.
		/// </summary>
		private void CalcLinesRotatedHeightSumAndRotateOffsets(int firstLineIndex, int lineCount, out double linesRotatedHeightSum, out double firstLineRotateOffset, out double lastLineRotateOffset)
		{
			if (lineCount <= 0)
			{
				linesRotatedHeightSum = 0;
				firstLineRotateOffset = 0;
				lastLineRotateOffset = 0;
				return;
			}
			linesRotatedHeightSum = 0;
			int lastLineIndex = firstLineIndex + lineCount - 1;
			for (int i = firstLineIndex; i < lastLineIndex; i++)
				linesRotatedHeightSum += ((Line2)Lines[i]).RotatedHeight * LineSpacing;
			linesRotatedHeightSum += ((Line2)Lines[lastLineIndex]).RotatedHeight;
			firstLineRotateOffset = GetLineRotateOffset(Lines[firstLineIndex]);
			lastLineRotateOffset = GetLineRotateOffset(Lines[lastLineIndex]);
		}

		/// <summary>
		/// The GDI name is the DirectWrite family name unchanged; the style comes from weight and
		/// style.
		/// </summary>
		private static void GetGdiFontAttributes(string dwFontFamilyName, C1FontWeight dwFontWeight, C1FontStyle dwFontStyle, C1FontStretch dwFontStretch, out string gdiFontName, out System.Drawing.FontStyle gdiFontStyle)
		{
			gdiFontName = dwFontFamilyName;
			gdiFontStyle = GetGdiFontStyle(dwFontWeight, dwFontStyle);
		}

		/// <summary>
		/// Medium and heavier weights count as bold; italic and oblique count as italic.
		/// </summary>
		private static System.Drawing.FontStyle GetGdiFontStyle(C1FontWeight weight, C1FontStyle style)
		{
			System.Drawing.FontStyle result = System.Drawing.FontStyle.Regular;
			if (weight == C1FontWeight.Bold || weight == C1FontWeight.Medium || weight == C1FontWeight.SemiBold
				|| weight == C1FontWeight.ExtraBold || weight == C1FontWeight.Black || weight == C1FontWeight.ExtraBlack)
				result |= System.Drawing.FontStyle.Bold;
			if (style == C1FontStyle.Italic || style == C1FontStyle.Oblique)
				result |= System.Drawing.FontStyle.Italic;
			return result;
		}

		/// <summary>
		/// Looks up the space glyph and derives the tab width from its design advance as units per
		/// em / advance * 8; with 2048 units and an advance of 512 that is 32. Without exactly one
		/// glyph index, fixed values are used.
		/// </summary>
		private static void GetTabWidthAndSpaceGlyphIndex(FontFace ff, short designUnitsPerEm, out float tabWidth, out short spaceGlyphIndex)
		{
			short[] indices = ff.GetGlyphIndices(s_Space);
			if (indices == null || indices.Length != 1)
			{
				spaceGlyphIndex = 1;
				tabWidth = 10;
				return;
			}
			spaceGlyphIndex = indices[0];
			GlyphMetrics[] metrics = ff.GetDesignGlyphMetrics(indices, false);
			tabWidth = (float)designUnitsPerEm / (float)metrics[0].AdvanceWidth * 8;
		}

		/// <summary>
		/// Unlisted weights map to Normal.
		/// </summary>
		public static C1.Util.DX.DirectWrite.FontWeight FontWeightToDWFontWeight(C1FontWeight fontWeight)
		{
			switch (fontWeight)
			{
				case C1FontWeight.Black:
					return C1.Util.DX.DirectWrite.FontWeight.Black;
				case C1FontWeight.Bold:
					return C1.Util.DX.DirectWrite.FontWeight.Bold;
				case C1FontWeight.ExtraBlack:
					return C1.Util.DX.DirectWrite.FontWeight.ExtraBlack;
				case C1FontWeight.ExtraBold:
					return C1.Util.DX.DirectWrite.FontWeight.ExtraBold;
				case C1FontWeight.ExtraLight:
					return C1.Util.DX.DirectWrite.FontWeight.ExtraLight;
				case C1FontWeight.Light:
					return C1.Util.DX.DirectWrite.FontWeight.Light;
				case C1FontWeight.Medium:
					return C1.Util.DX.DirectWrite.FontWeight.Medium;
				case C1FontWeight.SemiBold:
					return C1.Util.DX.DirectWrite.FontWeight.SemiBold;
				case C1FontWeight.SemiLight:
					return C1.Util.DX.DirectWrite.FontWeight.SemiLight;
				case C1FontWeight.Thin:
					return C1.Util.DX.DirectWrite.FontWeight.Thin;
				default:
					return C1.Util.DX.DirectWrite.FontWeight.Normal;
			}
		}

		/// <summary>
		/// Only Italic maps to italic; every other style, oblique included, maps to normal.
		/// </summary>
		public static C1.Util.DX.DirectWrite.FontStyle FontStyleToDWFontStyle(C1FontStyle fontStyle)
		{
			if (fontStyle == C1FontStyle.Italic)
				return C1.Util.DX.DirectWrite.FontStyle.Italic;
			return C1.Util.DX.DirectWrite.FontStyle.Normal;
		}

		public static C1FontWeight DWFontWeightToFontWeight(C1.Util.DX.DirectWrite.FontWeight fontWeight)
		{
			switch (fontWeight)
			{
				case C1.Util.DX.DirectWrite.FontWeight.Black:
					return C1FontWeight.Black;
				case C1.Util.DX.DirectWrite.FontWeight.Bold:
					return C1FontWeight.Bold;
				case C1.Util.DX.DirectWrite.FontWeight.ExtraBlack:
					return C1FontWeight.ExtraBlack;
				case C1.Util.DX.DirectWrite.FontWeight.ExtraBold:
					return C1FontWeight.ExtraBold;
				case C1.Util.DX.DirectWrite.FontWeight.ExtraLight:
					return C1FontWeight.ExtraLight;
				case C1.Util.DX.DirectWrite.FontWeight.Light:
					return C1FontWeight.Light;
				case C1.Util.DX.DirectWrite.FontWeight.Medium:
					return C1FontWeight.Medium;
				case C1.Util.DX.DirectWrite.FontWeight.SemiBold:
					return C1FontWeight.SemiBold;
				case C1.Util.DX.DirectWrite.FontWeight.SemiLight:
					return C1FontWeight.SemiLight;
				case C1.Util.DX.DirectWrite.FontWeight.Thin:
					return C1FontWeight.Thin;
				default:
					return C1FontWeight.Normal;
			}
		}

		/// <summary>
		/// Both oblique and italic map to Italic.
		/// </summary>
		public static C1FontStyle DWFontStyleToFontStyle(C1.Util.DX.DirectWrite.FontStyle fontStyle)
		{
			if (fontStyle == C1.Util.DX.DirectWrite.FontStyle.Oblique || fontStyle == C1.Util.DX.DirectWrite.FontStyle.Italic)
				return C1FontStyle.Italic;
			return C1FontStyle.Normal;
		}

		/// <summary>
		/// Highlight is cleared on every call; the cache, analyzer, callbacks, buffers, font
		/// collection and fallback are released only when disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			Highlight = null;
			if (disposing)
			{
				if (_fontCache != null)
				{
					_fontCache.Dispose();
					_fontCache = null;
				}
				if (_textAnalyzer != null)
				{
					_textAnalyzer.Dispose();
					_textAnalyzer = null;
				}
				if (_textAnalysisSource != null)
				{
					_textAnalysisSource.Dispose();
					_textAnalysisSource = null;
				}
				if (_textAnalysisSink != null)
				{
					_textAnalysisSink.Dispose();
					_textAnalysisSink = null;
				}
				if (_text != null)
				{
					_text.Dispose();
					_text = null;
				}
				if (_lineBreakpoints != null)
				{
					_lineBreakpoints.Dispose();
					_lineBreakpoints = null;
				}
				if (_clusterMap != null)
				{
					_clusterMap.Dispose();
					_clusterMap = null;
				}
				if (_textProps != null)
				{
					_textProps.Dispose();
					_textProps = null;
				}
				if (_glyphIndices != null)
				{
					_glyphIndices.Dispose();
					_glyphIndices = null;
				}
				if (_glyphProps != null)
				{
					_glyphProps.Dispose();
					_glyphProps = null;
				}
				if (_glyphAdvances != null)
				{
					_glyphAdvances.Dispose();
					_glyphAdvances = null;
				}
				if (_glyphOffsets != null)
				{
					_glyphOffsets.Dispose();
					_glyphOffsets = null;
				}
				if (_lineJustificationOpportunities != null)
				{
					_lineJustificationOpportunities.Dispose();
					_lineJustificationOpportunities = null;
				}
				if (_systemFontCollection != null)
				{
					_systemFontCollection.Dispose();
					_systemFontCollection = null;
				}
				if (_fontFallback != null)
				{
					_fontFallback.Dispose();
					_fontFallback = null;
				}
			}
		}

		/// <summary>
		/// Ranges are disposed after the base state is cleared, releasing faces made by fallback.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			ClearRanges();
		}

		/// <summary>
		/// Rebuilds the whole layout: normalizes the angle and picks the flow direction and limits,
		/// builds ranges from the format ranges and highlights, copies the text, runs the analyzer
		/// passes, shapes and places glyphs, breaks lines with optional auto font size, and sets
		/// Width, Height and AllTextFit.
		/// </summary>
		public override unsafe void MeasureAutoSize()
		{
			ClearRanges();

			// Example: angle -45 in horizontal mode gives -45 % 360 = -45, then 315; angle 30 in
			// vertical mode gives 300.
			_normalizedAngle = TextAngle;
			if (WritingMode != WritingMode.Horizontal)
				_normalizedAngle += 270;
			_normalizedAngle %= 360;
			if (_normalizedAngle < 0)
				_normalizedAngle += 360;
			double angle = _normalizedAngle * Math.PI / 180;
			_cos = Math.Cos(angle);
			_sin = Math.Sin(angle);

			bool isRotated = false;
			// For 0 and 180 degrees lines stack vertically with height as the lines limit; for 90
			// and 270 they stack horizontally with width as the lines limit.
			if (FC.EQ(_normalizedAngle, 0))
			{
				LinesFlowDirection = LinesFlowDirectionEnum.TopToBottom;
				_linesSize = MaxHeight;
				_textSize = MaxWidth;
			}
			else if (FC.EQ(_normalizedAngle, 180))
			{
				LinesFlowDirection = LinesFlowDirectionEnum.BottomToTop;
				_linesSize = MaxHeight;
				_textSize = MaxWidth;
			}
			else if (FC.EQ(_normalizedAngle, 90))
			{
				LinesFlowDirection = LinesFlowDirectionEnum.LeftToRight;
				_linesSize = MaxWidth;
				_textSize = MaxHeight;
			}
			else if (FC.EQ(_normalizedAngle, 270))
			{
				LinesFlowDirection = LinesFlowDirectionEnum.RightToLeft;
				_linesSize = MaxWidth;
				_textSize = MaxHeight;
			}
			else
			{
				// Other angles start with right-to-left stacking and add BottomToTop when
				// VerticalLines is false, or, without it, when the rotated height limit is at
				// least the rotated width limit, when only MaxWidth is set, or when neither is set
				// and |cos| >= |sin|. With only MaxHeight set, BottomToTop is not added.
				isRotated = true;
				LinesFlowDirection = LinesFlowDirectionEnum.RightToLeft;
				if (VerticalLines.HasValue)
				{
					if (!VerticalLines.Value)
						LinesFlowDirection |= LinesFlowDirectionEnum.BottomToTop;
				}
				else
				{
					if (MaxWidth.HasValue && MaxHeight.HasValue)
					{
						if (FC.GEQ(Math.Abs(MaxHeight.Value / _sin), Math.Abs(MaxWidth.Value / _cos)))
							LinesFlowDirection |= LinesFlowDirectionEnum.BottomToTop;
					}
					else if (MaxWidth.HasValue || !MaxHeight.HasValue)
					{
						if (MaxWidth.HasValue && !MaxHeight.HasValue)
							LinesFlowDirection |= LinesFlowDirectionEnum.BottomToTop;
						else if (FC.GEQ(Math.Abs(_cos), Math.Abs(_sin)))
							LinesFlowDirection |= LinesFlowDirectionEnum.BottomToTop;
					}
				}
				// LeftToRight then follows from the sign of the cosine or sine, and the limits go
				// to the matching axes.
				if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
				{
					if (Math.Sign(_cos) > 0)
						LinesFlowDirection |= LinesFlowDirectionEnum.LeftToRight;
					_linesSize = MaxHeight;
					_textSize = MaxWidth;
				}
				else
				{
					if (Math.Sign(_sin) > 0)
						LinesFlowDirection |= LinesFlowDirectionEnum.LeftToRight;
					_linesSize = MaxWidth;
					_textSize = MaxHeight;
				}
			}
			// Exclusive or flips the horizontal direction for vertical left-to-right writing.
			if (WritingMode == WritingMode.VerticalLeftToRight)
				LinesFlowDirection ^= LinesFlowDirectionEnum.LeftToRight;

			// One Range per non-empty format range, while every format range, empty or not, gets
			// its TextStart. The bidi level is 1 or 0 from the format's RightToLeft, or from the
			// paragraph when unset.
			TextLength = 0;
			byte defaultBidiLevel = (byte)(RightToLeft ? 1 : 0);
			foreach (C1TextLayoutRange tlr in TextRanges)
			{
				C1TextLayoutRange2 tr = (C1TextLayoutRange2)tlr;
				tr.TextStart = TextLength;
				if (!string.IsNullOrEmpty(tr.Text))
				{
					Range range = new Range();
					range.TextRange = tr;
					range.TextStart = TextLength;
					range.TextLength = tr.Text.Length;
					if (tr.Format.RightToLeft.HasValue)
						range.BidiLevel = (byte)(tr.Format.RightToLeft.Value ? 1 : 0);
					else
						range.BidiLevel = defaultBidiLevel;
					_ranges.Add(range);
					TextLength += tr.Text.Length;
				}
			}

			// Per-character buffers are sized to the total text before the copy writes into them.
			_text.CheckLength(TextLength);
			_lineBreakpoints.CheckLength(TextLength);
			_textProps.CheckLength(TextLength);
			_clusterMap.CheckLength(TextLength);
			char* dst = (char*)_text.Ptr;
			foreach (C1TextLayoutRange tlr in TextRanges)
			{
				Marshal.Copy(tlr.Text.ToCharArray(), 0, (IntPtr)dst, tlr.Text.Length);
				dst += tlr.Text.Length;
			}

			// Splits ranges at highlight boundaries and mixes highlight colors into covered
			// pieces. Example: range 0..9 with highlight 3..6 becomes 0..2, 3..6 mixed, and 7..9.
			if (Highlight != null && Highlight.Count > 0)
			{
				foreach (C1FragmentHighlight fh in Highlight)
				{
					C1TextBlockRange tbr = (C1TextBlockRange)fh.Range;
					int ri = 0;
					int tri;
					tbr.FindTextRange(_ranges[0].TextStart, out tri);
					int textEnd = _ranges[_ranges.Count - 1].TextEnd;
					while (ri < _ranges.Count && tri < tbr.Count && tbr[tri].StartPosition < textEnd)
					{
						C1TextRange hr = tbr[tri];
						while (ri < _ranges.Count && _ranges[ri].TextEnd <= hr.StartPosition)
							ri++;
						if (_ranges[ri].TextStart < hr.StartPosition)
						{
							// The head keeps its own copy of the color stacks so mixing into the
							// rest does not reach it.
							Range head = _ranges[ri].Clone();
							head.CloneColorStacks();
							head.TextLength = hr.StartPosition - _ranges[ri].TextStart;
							_ranges[ri].TextStart = hr.StartPosition;
							_ranges[ri].TextLength -= head.TextLength;
							_ranges.Insert(ri, head);
							ri++;
						}
						// EndPosition is inclusive: a range is fully covered when its last
						// character, TextEnd - 1, is at or before it.
						while (ri < _ranges.Count && _ranges[ri].TextEnd - 1 <= hr.EndPosition)
						{
							_ranges[ri].MixWith(fh.Attrs);
							ri++;
						}
						if (ri < _ranges.Count && _ranges[ri].TextStart <= hr.EndPosition && _ranges[ri].TextEnd - 1 > hr.EndPosition)
						{
							// A range crossing the highlight end is cut after EndPosition; only
							// the part up to the end is mixed.
							Range tail = _ranges[ri].Clone();
							tail.CloneColorStacks();
							tail.TextStart = hr.EndPosition + 1;
							tail.TextLength = _ranges[ri].TextEnd - 1 - hr.EndPosition;
							_ranges[ri].TextLength = hr.EndPosition - _ranges[ri].TextStart + 1;
							_ranges[ri].MixWith(fh.Attrs);
							ri++;
							_ranges.Insert(ri, tail);
						}
						tri++;
					}
				}
			}

			_glyphCount = 0;
			if (TextLength > 0)
			{
				// Each pass resets both callbacks so their indices restart at the first range.
				// GetVerticalGlyphOrientation reads the bidi levels stored on _ranges, so
				// AnalyzeBidi must come earlier; vertical orientation is analyzed only in vertical
				// writing modes.
				_textAnalysisSource.Reset();
				_textAnalysisSink.Reset();
				_textAnalyzer.AnalyzeLineBreakpoints(_textAnalysisSource.Ptr, 0, TextLength, _textAnalysisSink.Ptr);
				_textAnalysisSource.Reset();
				_textAnalysisSink.Reset();
				_textAnalyzer.AnalyzeBidi(_textAnalysisSource.Ptr, 0, TextLength, _textAnalysisSink.Ptr);
				_textAnalysisSource.Reset();
				_textAnalysisSink.Reset();
				_textAnalyzer.AnalyzeScript(_textAnalysisSource.Ptr, 0, TextLength, _textAnalysisSink.Ptr);
				_textAnalysisSource.Reset();
				_textAnalysisSink.Reset();
				_textAnalyzer.AnalyzeNumberSubstitution(_textAnalysisSource.Ptr, 0, TextLength, _textAnalysisSink.Ptr);
				if (WritingMode == WritingMode.VerticalLeftToRight || WritingMode == WritingMode.VerticalRightToLeft)
				{
					_textAnalysisSource.Reset();
					_textAnalysisSink.Reset();
					_textAnalyzer.AnalyzeVerticalGlyphOrientation(_textAnalysisSource.Ptr, 0, TextLength, _textAnalysisSink.Ptr);
				}
				// Glyphs are resolved first because their count sizes the advance and offset
				// buffers.
				BuildGlyphIndices();
				_glyphAdvances.CheckLength(_glyphCount);
				_glyphOffsets.CheckLength(_glyphCount);
				BuildGlyphPlacements();
			}

			_maxTextRightBound = 0;
			bool singleLine = false;
			double maxLineHeight = 0;
			double allLinesSize;
			bool linesBuilt = false;
			Lines.Clear();
			// Plain word wrap at the text size; since _textSize must have a value here, the
			// auto-size clause holds only when auto font size is off. Stretch fit never takes this
			// branch.
			if (WordWrap && _textSize.HasValue && (!IsAutoFontSize || !_textSize.HasValue && !_linesSize.HasValue) && TextFitMode != TextFitMode.Stretch)
			{
				if (isRotated)
				{
					double maxFontHeight = 0;
					foreach (Range range in _ranges)
						if (range.TextLength > 0)
							maxFontHeight = Math.Max(maxFontHeight, range.GetFontHeight());
					// Rotated wrap width removes the tallest font's projection from the limit:
					// text size 200, font height 20 at 60 degrees bottom to top give (200 - 17.32)
					// / 0.5, about 365.
					if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
						_textAlignSize = Math.Abs((_textSize.Value - Math.Abs(maxFontHeight * _sin)) / _cos);
					else
						_textAlignSize = Math.Abs((_textSize.Value - Math.Abs(maxFontHeight * _cos)) / _sin);
				}
				else
					_textAlignSize = _textSize.Value;
				BuildLinesWordWrap(_textAlignSize, ref maxLineHeight);
				linesBuilt = true;
			}
			else if (WordWrap && IsAutoFontSize && _textSize.HasValue && _linesSize.HasValue)
			{
				// Searches for a font scale whose line count fills the lines limit: wrap at 99% of
				// both limits, compare the line count with how many tallest lines fit (198 / 20 =
				// 9.9, rounded with 0.1 to at most 10), then rescale toward the average of
				// measured and target extents. It stops on one line after a first try, within 0.1
				// lines, or, when the difference grows, rebuilds once with a narrower wrap width.
				double wrapSize = _textSize.Value * 0.99;
				double fitSize = _linesSize.Value * 0.99;
				double bestDiff = double.MaxValue;
				double bestLineHeight = maxLineHeight;
				while (true)
				{
					BuildLinesWordWrap(wrapSize, ref maxLineHeight);
					double fitLineCount = fitSize / maxLineHeight;
					int maxLineCount = (int)Math.Round(fitLineCount + 0.1);
					int lineCount = Lines.Count;
					if (lineCount <= 1 && bestDiff < double.MaxValue)
					{
						singleLine = true;
						break;
					}
					if (maxLineCount >= lineCount)
					{
						double diff = Math.Abs(fitLineCount - lineCount);
						if (diff < bestDiff)
						{
							if (diff <= 0.1)
								break;
							bestDiff = diff;
							bestLineHeight = maxLineHeight;
						}
						else
						{
							Lines.Clear();
							maxLineHeight = bestLineHeight;
							BuildLinesWordWrap(wrapSize * (1 - 0.1 * (diff + bestDiff)), ref maxLineHeight);
							break;
						}
					}
					CalcLinesRotatedHeightSumAndRotateOffsets(0, Lines.Count, out _linesRotatedHeightSum, out _firstLineRotateOffset, out _lastLineRotateOffset);
					allLinesSize = _linesRotatedHeightSum + _firstLineRotateOffset + _lastLineRotateOffset;
					allLinesSize = (allLinesSize + fitSize) / 2;
					if (!DoAutoFontSize(ref maxLineHeight, ref allLinesSize))
						break;
					Lines.Clear();
				}
				linesBuilt = true;
			}
			if (!linesBuilt)
			{
				// Without wrapping, lines are aligned within the text limit, or the widest line
				// when unbounded.
				BuildLines(ref maxLineHeight);
				_textAlignSize = _textSize.HasValue ? _textSize.Value : _maxTextRightBound;
			}

			CalcLinesRotatedHeightSumAndRotateOffsets(0, Lines.Count, out _linesRotatedHeightSum, out _firstLineRotateOffset, out _lastLineRotateOffset);
			allLinesSize = _linesRotatedHeightSum + _firstLineRotateOffset + _lastLineRotateOffset;
			if (IsAutoFontSize)
			{
				// A single wrapped line turns WordWrap off during the final scale, so the
				// text-size ratio also limits the scale.
				if (singleLine)
					WordWrap = false;
				DoAutoFontSize(ref maxLineHeight, ref allLinesSize);
				if (singleLine)
					WordWrap = true;
			}

			// Rotated text extent adds the projections of the widest line and the tallest line
			// height.
			double textExtent;
			if (isRotated)
			{
				if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
					textExtent = Math.Abs(_maxTextRightBound * _cos) + Math.Abs(maxLineHeight * _sin);
				else
					textExtent = Math.Abs(_maxTextRightBound * _sin) + Math.Abs(maxLineHeight * _cos);
			}
			else
				textExtent = _maxTextRightBound;

			// Each dimension is the limit where one is set, otherwise the measured extent;
			// AllTextFit compares the measured extents with the result.
			if ((LinesFlowDirection & LinesFlowDirectionEnum.BottomToTop) != 0)
			{
				Width = _textSize.HasValue ? _textSize.Value : textExtent;
				Height = _linesSize.HasValue ? _linesSize.Value : allLinesSize;
				AllTextFit = FC.LEQ(textExtent, Width) && FC.LEQ(allLinesSize, Height);
			}
			else
			{
				Width = _linesSize.HasValue ? _linesSize.Value : allLinesSize;
				Height = _textSize.HasValue ? _textSize.Value : textExtent;
				AllTextFit = FC.LEQ(textExtent, Height) && FC.LEQ(allLinesSize, Width);
			}
		}

		/// <summary>
		/// Places line centers after MeasureAutoSize. Without a lines limit, or when the limit
		/// adjusted by the rotate offsets does not exceed the summed heights, lines align to the
		/// top. The flow direction picks the axis and direction; any other value, including
		/// combined flags, stacks vertically downward.
		/// </summary>
		public override void MeasureLayout()
		{
			AlignVertEnum align = LinesAlign;
			if (!_linesSize.HasValue || _linesSize.Value - _firstLineRotateOffset + _lastLineRotateOffset <= _linesRotatedHeightSum)
				align = AlignVertEnum.Top;
			switch (LinesFlowDirection)
			{
				case LinesFlowDirectionEnum.LeftToRight:
					SetLinesCenters(align, Height / 2, Width, 1, SetLineCenterHorz);
					break;
				case LinesFlowDirectionEnum.RightToLeft:
					SetLinesCenters(align, Height / 2, Width, -1, SetLineCenterHorz);
					break;
				case LinesFlowDirectionEnum.BottomToTop:
					SetLinesCenters(align, Width / 2, Height, -1, SetLineCenterVert);
					break;
				default:
					SetLinesCenters(align, Width / 2, Height, 1, SetLineCenterVert);
					break;
			}
		}

		/// <summary>
		/// Clips to the limits when the text does not fit. Every line sets graphics.Transform when
		/// a transform is used, so the transform saved before the loop is put back after it.
		/// </summary>
		public override void Draw(C1Graphics graphics, double x, double y)
		{
			C1Graphics.Clip clip = null;
			if (!AllTextFit)
			{
				double width = MaxWidth.HasValue ? MaxWidth.Value : Width;
				double height = MaxHeight.HasValue ? MaxHeight.Value : Height;
				Rect clipRect = new Rect();
				clipRect.X = x * graphics.DpiX / 96d;
				clipRect.Y = y * graphics.DpiY / 96d;
				clipRect.Width = width * graphics.DpiX / 96d;
				clipRect.Height = height * graphics.DpiY / 96d;
				clip = graphics.SetClip(clipRect);
			}
			bool useTransform = !FC.EQ(_normalizedAngle, 0) || WritingMode != WritingMode.Horizontal;
			Matrix transform = useTransform ? graphics.Transform : Matrix.Identity;
			for (int i = 0; i < Lines.Count; i++)
				DrawTextLine(graphics, (Line2)Lines[i], i, x, y, useTransform, ref transform);
			if (useTransform)
				graphics.Transform = transform;
			if (clip != null)
				clip.Dispose();
		}

		/// <summary>
		/// Moves the point into each line's centered frame with the sine's sign opposite to
		/// DrawTextLine and hit tests the first line whose band holds it. A point above the first
		/// line or below the last, swapped for vertical left-to-right, hits that line with IsInside
		/// false. Bands use LineSpacing except on the last line.
		/// </summary>
		public override HitTestInfo HitTest(double x, double y)
		{
			if (Lines.Count <= 0)
				return new HitTestInfo()
				{
					TextPosition = 0,
					IsInside = false,
					IsTrailingHit = false,
					Length = 0,
					CaretCoordsBefore = C1CaretCoords.Zero,
					CaretCoordsAfter = C1CaretCoords.Zero
				};

			Matrix m = C1Graphics.GetRotatedMatrix(_cos, _sin, 0, 0);
			double top = 0;
			double bottom = 0;
			double xBefore = 0;
			double xAfter = 0;
			HitTestInfo hti = new HitTestInfo();
			Line2 line = null;
			for (int i = 0; i < Lines.Count; i++)
			{
				line = (Line2)Lines[i];
				CalcLineLayout(line, i);
				Point p = m.Transform(x - line.CenterX, y - line.CenterY);
				top = -line.Height / 2;
				bottom = top + (i == Lines.Count - 1 ? line.Height : line.Height * LineSpacing);
				if (FC.L(p.Y, top))
				{
					if ((i != 0 || WritingMode == WritingMode.VerticalLeftToRight) && (i != Lines.Count - 1 || WritingMode != WritingMode.VerticalLeftToRight))
						continue;
					hti = HitTestLine(line, p, out xBefore, out xAfter);
					hti.IsInside = false;
					break;
				}
				if (FC.GEQ(p.Y, bottom))
				{
					if ((i != Lines.Count - 1 || WritingMode == WritingMode.VerticalLeftToRight) && (i != 0 || WritingMode != WritingMode.VerticalLeftToRight))
						continue;
					hti = HitTestLine(line, p, out xBefore, out xAfter);
					hti.IsInside = false;
					break;
				}
				hti = HitTestLine(line, p, out xBefore, out xAfter);
				break;
			}
			hti.CaretCoordsBefore = CalcCaretCoords(xBefore, top, bottom, line.CenterX, line.CenterY);
			hti.CaretCoordsAfter = CalcCaretCoords(xAfter, top, bottom, line.CenterX, line.CenterY);
			return hti;
		}

		/// <summary>
		/// Finds the caret X before textIndex and after the cluster starting there, in the line's
		/// centered frame. Clusters in paragraph-direction runs add their width as they pass; an
		/// opposite run is added whole, and if textIndex lies in it the walk steps back from its
		/// far end. At the line start a leading opposite run is skipped. xAfter adds the cluster's
		/// advances in its own bidi direction.
		/// </summary>
		private unsafe void GetCaretCoords(Line2 line, int lineIndex, int lineMax, int textIndex, out double xBefore, out double xAfter)
		{
			xBefore = line.StartOffset - _textAlignSize / 2;
			int dir;
			if (RightToLeft)
			{
				xBefore += line.Width;
				dir = -1;
			}
			else
				dir = 1;

			float* advances = (float*)_glyphAdvances.Ptr;
			Cluster cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
			Cluster prev;
			if (textIndex <= line.Start.TextIndex)
			{
				bool rtl = _ranges[line.StartRangeIndex].RightToLeft;
				if (RightToLeft != rtl)
				{
					do
						NextPos(ref cur);
					while (cur.Pos.TextIndex < lineMax && _ranges[cur.RangeIndex].RightToLeft != RightToLeft);
					double runWidth = 0;
					for (int i = line.Start.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
						runWidth += advances[i];
					xBefore += runWidth * dir;
					cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
				}
			}
			else
			{
				while (cur.Pos.TextIndex < textIndex)
				{
					int ri = cur.RangeIndex;
					bool rtl = _ranges[ri].RightToLeft;
					if (rtl == RightToLeft)
					{
						do
						{
							prev = cur;
							NextPos(ref cur);
							double clusterWidth = 0;
							for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
								clusterWidth += advances[i];
							xBefore += clusterWidth * dir;
						}
						while (cur.Pos.TextIndex < textIndex && cur.RangeIndex == ri);
						continue;
					}

					prev = cur;
					do
						NextPos(ref cur);
					while (cur.Pos.TextIndex < lineMax && _ranges[cur.RangeIndex].RightToLeft == rtl);
					double runWidth = 0;
					for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
						runWidth += advances[i];
					xBefore += runWidth * dir;
					if (cur.Pos.TextIndex == textIndex)
						break;
					if (cur.Pos.TextIndex > textIndex)
					{
						cur = prev;
						do
						{
							prev = cur;
							NextPos(ref cur);
							double clusterWidth = 0;
							for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
								clusterWidth += advances[i];
							xBefore -= clusterWidth * dir;
						}
						while (cur.Pos.TextIndex < textIndex);
						break;
					}
				}
			}

			xAfter = xBefore;
			if (cur.Pos.TextIndex < lineMax)
			{
				int clusterDir = _ranges[cur.RangeIndex].BidiLevel % 2 == 0 ? 1 : -1;
				prev = cur;
				NextPos(ref cur);
				for (int i = prev.Pos.GlyphIndex; i < cur.Pos.GlyphIndex; i++)
					xAfter += advances[i] * clusterDir;
			}
		}

		/// <summary>
		/// Picks the first line whose end is after textIndex; past the last line the caret goes
		/// after its end. An index before a line's start clamps to that start, and one at or past
		/// the trailing limit clamps to it as a leading caret. MeasureAutoSize and MeasureLayout
		/// must have run.
		/// </summary>
		public override C1CaretCoords GetCaretCoords(int textIndex, bool isTrailing)
		{
			if (Lines.Count <= 0)
				return new C1CaretCoords(C1.Document.Utils.ZeroPoint, C1.Document.Utils.ZeroPoint);

			int lineIndex = 0;
			while (lineIndex < Lines.Count && Lines[lineIndex].End.TextIndex <= textIndex)
				lineIndex++;
			Line2 line;
			if (lineIndex >= Lines.Count)
			{
				lineIndex = Lines.Count - 1;
				line = (Line2)Lines[lineIndex];
				textIndex = line.End.TextIndex;
				isTrailing = true;
			}
			else
			{
				line = (Line2)Lines[lineIndex];
				if (textIndex < line.Start.TextIndex)
				{
					textIndex = line.Start.TextIndex;
					isTrailing = false;
				}
			}
			int lineMax = MeasureTrailingSpaces ? line.BeforeHardBreak.TextIndex : line.BeforeTralingSpaces.TextIndex;
			if (textIndex >= lineMax)
			{
				textIndex = lineMax;
				isTrailing = false;
			}
			CalcLineLayout(line, lineIndex);
			double xBefore, xAfter;
			GetCaretCoords(line, lineIndex, lineMax, textIndex, out xBefore, out xAfter);
			double lineBottom = -line.Height / 2 + (lineIndex == Lines.Count - 1 ? line.Height : line.Height * LineSpacing);
			return CalcCaretCoords(isTrailing ? xAfter : xBefore, -line.Height / 2, lineBottom, line.CenterX, line.CenterY);
		}

		/// <summary>
		/// Finds how many whole lines fit within pos along the stacking axis, keeping at least
		/// minOrphanLines. With LeftToRight lines are counted from the first, otherwise from the
		/// last. Before.Size starts at the rotate offset and adds RotatedHeight * LineSpacing per
		/// fitting line; the last fitting line's spacing is swapped for its full height plus
		/// offset. Returns false when nothing fits or the orphan count is not met; After describes
		/// the remaining lines with their own offsets.
		/// </summary>
		public override bool GetSplitPosition(double pos, int minOrphanLines, out SplitPositionInfo spi)
		{
			spi = new SplitPositionInfo();
			Line2 line;
			if ((LinesFlowDirection & LinesFlowDirectionEnum.LeftToRight) != 0)
			{
				if (FC.LEQ(pos, _firstLineRotateOffset))
					return false;
				spi.Before.Size = _firstLineRotateOffset;
				int i;
				for (i = 0; i < Lines.Count - minOrphanLines; i++)
				{
					line = (Line2)Lines[i];
					double rotateOffset = GetLineRotateOffset(line);
					if (FC.G(spi.Before.Size + line.RotatedHeight + rotateOffset, pos))
						break;
					spi.Before.Size += line.RotatedHeight * LineSpacing;
					spi.Before.Length += line.Length;
				}
				if (i <= 0 || i < minOrphanLines)
					return false;
				line = (Line2)Lines[i - 1];
				spi.Before.Size += line.RotatedHeight + GetLineRotateOffset(line) - line.RotatedHeight * LineSpacing;
				spi.After.FirstCharIndex = spi.Before.Length;
				if (i >= Lines.Count)
				{
					spi.Before.Length = -1;
					spi.After.Length = 0;
					spi.After.Size = 0;
				}
				else
				{
					spi.After.Length = -1;
					double heightSum, firstOffset, lastOffset;
					CalcLinesRotatedHeightSumAndRotateOffsets(i, Lines.Count - i, out heightSum, out firstOffset, out lastOffset);
					spi.After.Size = heightSum + firstOffset + lastOffset;
				}
			}
			else
			{
				if (FC.LEQ(pos, _lastLineRotateOffset))
					return false;
				spi.Before.Size = _lastLineRotateOffset;
				int i;
				for (i = Lines.Count - 1; i >= minOrphanLines; i--)
				{
					line = (Line2)Lines[i];
					double rotateOffset = GetLineRotateOffset(line);
					if (FC.G(spi.Before.Size + line.RotatedHeight + rotateOffset, pos))
						break;
					spi.Before.Size += line.RotatedHeight * LineSpacing;
					spi.Before.Length += line.Length;
				}
				if (i >= Lines.Count - Math.Max(minOrphanLines, 1))
					return false;
				line = (Line2)Lines[i + 1];
				spi.Before.Size += line.RotatedHeight + GetLineRotateOffset(line) - line.RotatedHeight * LineSpacing;
				if (i < 0)
				{
					spi.After.FirstCharIndex = TextLength;
					spi.After.Length = 0;
				}
				else
				{
					spi.Before.FirstCharIndex = TextLength - spi.Before.Length;
					spi.After.Length = TextLength - spi.Before.Length;
					double heightSum, firstOffset, lastOffset;
					CalcLinesRotatedHeightSumAndRotateOffsets(0, i + 1, out heightSum, out firstOffset, out lastOffset);
					spi.After.Size = heightSum + firstOffset + lastOffset;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds text blocks for lines and clusters covered by the selection context. A fully
		/// contained line is added whole; an intersecting line is scanned cluster by cluster, each
		/// run of consecutive selected clusters forming one block. Rotated text tests intersection
		/// of cluster boxes, unrotated text asks ContainsChar. Ranges found are sorted by start and
		/// passed as one highlight.
		/// </summary>
		public override void BuildSelection(IC1TextSelectionBuilder ctx)
		{
			bool isRotated = !FC.EQ(_normalizedAngle % 90, 0);
			double halfAlignSize = _textAlignSize / 2;
			List<C1TextRange> ranges = new List<C1TextRange>();
			for (int i = 0; i < Lines.Count; i++)
			{
				Line2 line = (Line2)Lines[i];
				CalcLineLayout(line, i);
				Rect lineRect = new Rect();
				lineRect.X = line.StartOffset - halfAlignSize;
				lineRect.Y = -line.Height / 2;
				lineRect.Width = line.Width;
				lineRect.Height = i == Lines.Count - 1 ? line.Height : line.Height * LineSpacing;
				C1TextBlockCoords lineCoords = new C1TextBlockCoords();
				RotateRect(line.CenterX, line.CenterY, ref lineRect, ref lineCoords);
				if (ctx.Contains(ref lineCoords))
				{
					C1TextRange tr = new C1TextRange(line.Start.TextIndex, line.Length);
					ranges.Add(tr);
					ctx.AddTextBlock(GetString(tr.StartPosition, tr.Length), lineCoords.GetBounds());
				}
				else if (ctx.IntersectsWith(ref lineCoords))
				{
					Cluster cur = new Cluster() { Pos = line.Start, RangeIndex = line.StartRangeIndex };
					int textEnd = MeasureTrailingSpaces ? line.BeforeHardBreak.TextIndex : line.BeforeTralingSpaces.TextIndex;
					C1TextBlockCoords firstCoords = new C1TextBlockCoords();
					C1TextBlockCoords lastCoords = new C1TextBlockCoords();
					Rect clusterRect = new Rect();
					while (true)
					{
						double caretBefore, caretAfter;
						// Each cluster's box spans from its caret before to its caret after,
						// whichever is smaller first.
						GetCaretCoords(line, i, textEnd, cur.Pos.TextIndex, out caretBefore, out caretAfter);
						clusterRect.X = Math.Min(caretBefore, caretAfter);
						clusterRect.Y = lineRect.Y;
						clusterRect.Width = Math.Max(caretBefore, caretAfter) - clusterRect.X;
						clusterRect.Height = lineRect.Height;
						RotateRect(line.CenterX, line.CenterY, ref clusterRect, ref firstCoords);
						bool firstSelected = isRotated ? ctx.IntersectsWith(ref firstCoords) : ctx.ContainsChar(firstCoords.GetBounds());
						if (!firstSelected)
						{
							NextPos(ref cur);
							if (cur.Pos.TextIndex < textEnd)
								continue;
						}
						if (cur.Pos.TextIndex >= textEnd)
							break;

						lastCoords = firstCoords;
						Cluster first = cur;
						NextPos(ref cur);
						while (cur.Pos.TextIndex < textEnd)
						{
							double nextBefore, nextAfter;
							GetCaretCoords(line, i, textEnd, cur.Pos.TextIndex, out nextBefore, out nextAfter);
							clusterRect.X = Math.Min(nextBefore, nextAfter);
							clusterRect.Y = lineRect.Y;
							clusterRect.Width = Math.Max(nextBefore, nextAfter) - clusterRect.X;
							clusterRect.Height = lineRect.Height;
							RotateRect(line.CenterX, line.CenterY, ref clusterRect, ref lastCoords);
							bool nextSelected = isRotated ? ctx.IntersectsWith(ref lastCoords) : ctx.ContainsChar(lastCoords.GetBounds());
							if (!nextSelected)
								break;
							NextPos(ref cur);
						}

						C1TextRange tr = new C1TextRange(first.Pos.TextIndex, cur.Pos.TextIndex - first.Pos.TextIndex);
						ranges.Add(tr);
						ctx.AddTextBlock(GetString(tr.StartPosition, tr.Length), C1TextBlockCoords.GetBounds(ref firstCoords, ref lastCoords));
						if (cur.Pos.TextIndex < textEnd)
							NextPos(ref cur);
						if (cur.Pos.TextIndex >= textEnd)
							break;
					}
				}
			}
			if (ranges.Count > 0)
			{
				ranges.Sort(C1TextRangeComparer.Instance);
				ctx.AddHighlight(new C1TextBlockRange(ranges));
			}
		}

		public override string GetText()
		{
			return GetString(0, TextLength);
		}

		public unsafe char GetChar(int charIndex)
		{
			// Reads the buffer filled by MeasureAutoSize.
			return ((char*)_text.Ptr)[charIndex];
		}

		public unsafe string GetString(int textPosition, int length)
		{
			// Returns empty for zero or negative length; otherwise copies length characters from
			// textPosition.
			if (length <= 0)
				return string.Empty;
			return new string((char*)_text.Ptr, textPosition, length);
		}

		public FontCollection SystemFontCollection
		{
			get { return _systemFontCollection; }
		}

		public virtual bool UseTransformForSidewaysText
		{
			// True keeps sideways runs on the line's transform instead of rotating each run in
			// DrawTextLine.
			get { return true; }
		}

		public virtual bool BuildCharMapWhenDrawGlyphRun
		{
			get { return false; }
		}

		// C1TextLayoutRange2 INTERNAL PART

		internal class C1TextLayoutRange2 : C1TextLayoutRange
		{
			/// <summary>
			/// Start of this format range in _text, set by MeasureAutoSize for every range, empty
			/// or not.
			/// </summary>
			internal int TextStart;

			public C1TextLayoutRange2(string text, IC1TextFormat format)
				: base(text, format)
			{ }

			public bool ContainsTextPosition(int textPosition)
			{
				return textPosition >= TextStart && textPosition < TextStart + Text.Length;
			}

			private IntPtr? _localeName;
			private FontItem _font;

			/// <summary>
			/// Resolved once per format range through the layout's FontCache and reused by later
			/// measurements.
			/// </summary>
			public FontItem GetFont(C1DXTextLayout tl)
			{
				if (_font == null)
				{
					_font = tl._fontCache.GetFont(
						Format.FontName,
						Format.FontWeight,
						Format.FontStyle,
						Format.FontStretch,
						(Format as C1TextFormat)?.FontData);
				}
				return _font;
			}

			/// <summary>
			/// Unmanaged UTF-16 copy of the culture name, allocated on first use and kept;
			/// IntPtr.Zero when the format has no culture.
			/// </summary>
			public IntPtr LocaleName
			{
				get
				{
					if (_localeName == null)
						_localeName = Format.Culture == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(Format.Culture.Name);
					return _localeName.Value;
				}
			}

			public float FontEmSize
			{
				// Point size in DIPs: 12 points give 12 / 72 * 96 = 16.
				get { return this.Format.FontSize / 72.0f * 96.0f; }
			}
		}
	}
}
