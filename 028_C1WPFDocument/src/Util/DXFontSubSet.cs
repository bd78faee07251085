/*
 * Builds and caches font subsets from DirectWrite font faces, keyed by the face's metrics and its
 * native pointer. On a cache miss, GetFontSubSet creates a subset and copies either the
 * glyph-mapping tables or a small set of info tables into memory. It then runs Init and drops the
 * face reference. GetFontTableStream serves tables from that in-memory copy first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using C1.Util;
using System.Windows.Controls.Primitives;
using System.IO;

using C1.Interop;
using C1.Util.DX;
using C1.Util.DX.DirectWrite;

namespace C1.WPF.Document.Util
{
	internal class DXFontSubSet : FontSubSet
	{
		private FontFace _fontFace;
		private Dictionary<string, byte[]> _tables;
		private bool _readGlyphs;

		/// <summary>
		/// Shared by all threads; every access is made inside the lock on typeof(FontSubSet).
		/// </summary>
		private static Dictionary<string, FontSubSet> _cache = new Dictionary<string, FontSubSet>();

		static readonly string[] s_tableNamesInfo = new string[]
		{
			"OS/2",
			"head",
			"hhea",
			"post",
			"name",
		};

		protected DXFontSubSet(FontFace fontFace)
		{
			_tables = new Dictionary<string, byte[]>();
			_fontFace = fontFace;
		}

		protected override void Init()
		{
			base.Init();

			this.FontKey = new FontKey(FontFamilyName, this.CoreFontBold, this.CoreFontItalic);
		}

		public static FontSubSet GetFontSubSet(FontFace fontFace, bool readGlyphs)
		{
			if(fontFace == null || fontFace.IsDisposed)
				throw new ArgumentNullException("fontFace");

			var metrics = fontFace.Metrics;

			// Each metric is written as four hex digits and the pointer as at least eight; for
			// example, an Ascent of 1854 becomes "073e". The "NG" suffix keeps the glyph and
			// non-glyph subsets of one face as separate entries.
			var sb = new StringBuilder(50);
			sb.AppendFormat("{0:x4}", metrics.Ascent);
			sb.AppendFormat("{0:x4}", metrics.CapHeight);
			sb.AppendFormat("{0:x4}", metrics.Descent);
			sb.AppendFormat("{0:x4}", metrics.DesignUnitsPerEm);
			sb.AppendFormat("{0:x4}", metrics.LineGap);
			sb.AppendFormat("{0:x4}", metrics.StrikethroughPosition);
			sb.AppendFormat("{0:x4}", metrics.StrikethroughThickness);
			sb.AppendFormat("{0:x4}", metrics.UnderlinePosition);
			sb.AppendFormat("{0:x4}", metrics.UnderlineThickness);
			sb.AppendFormat("{0:x4}", metrics.XHeight);
			sb.AppendFormat("{0:x8}", fontFace.NativePointer.ToInt64());
			if (!readGlyphs)
				sb.Append("NG");

			string key = sb.ToString();

			lock (typeof(FontSubSet))
			{
				if (_cache.ContainsKey(key))
					return _cache[key];

				var result = new DXFontSubSet(fontFace);

				result.ReadTables(readGlyphs);
				// Only subsets that read glyph tables are registered through SetFontSubSet.
				if (readGlyphs)
					SetFontSubSet(result);

				_cache.Add(key, result);

				return result;
			}
		}

		/// <summary>
		/// A table cached as null returns null without asking the face again; a live face lookup is
		/// tried only for glyph-reading subsets that still hold an undisposed face.
		/// </summary>
		public override Stream GetFontTableStream(string name)
		{
			byte[] data;
			if (_tables.ContainsKey(name))
			{
				data = _tables[name];
				
				return data == null ? null : new MemoryStream(data);
			}

			IntPtr context;
			DataPointer ptr = default(DataPointer);

			if (_readGlyphs)
			{
				if (_fontFace == null || _fontFace.IsDisposed)
					return null;


				if (_fontFace.TryGetFontTable(MakeOpenTypeTag(name), out ptr, out context) && ptr.Size > 0)
					return ptr.ToDataStream();
			}

			return null;
		}

		void ReadTables(bool readGlyphs)
		{
			_readGlyphs = readGlyphs;
			var tables = readGlyphs ? FontBuilder.s_tableNamesCMap : s_tableNamesInfo;
			foreach (string item in tables)
			{
				_tables.Add(item, ReadTable(item));
			}

			Init();

			// Init has already consumed the tables, so the face reference is cleared and the
			// cached subset does not hold it.
			_fontFace = null;
		}

		byte[] ReadTable(string name)
		{
			IntPtr context;
			DataPointer ptr = default(DataPointer);

			Stream st = null;
			// A missing or empty table gives null, and that null is stored in the dictionary like
			// any other entry.
			if (_fontFace.TryGetFontTable(MakeOpenTypeTag(name), out ptr, out context) && ptr.Size > 0)
			{
				st = ptr.ToDataStream();
			}
            
			if (st == null)
				return null;

			using (st)
			using (new BigEndianBinaryReader(st))
			{
				// Copies the whole table stream into a byte array before the stream is disposed.
				byte[] data = new byte[st.Length];
				st.ReadExactly(data, 0, data.Length);
				return data;
			}
		}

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
	}
}
