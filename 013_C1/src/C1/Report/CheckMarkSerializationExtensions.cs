/*
 * Supplies the property table that CheckMark uses for serialization. The table maps each persisted
 * setting to a string key, a writer and a reader. The readers and writers work directly on the
 * private fields, so deserializing bypasses the public setters and raises no change notifications.
 * Images and the font are written only when present or non-default.
 */
using C1.Document.Serialization;
using C1.Report.Serialization;

namespace C1.Report
{
    partial class CheckMark
    {
        #region Serialization

        /// <summary>
        /// Built once and shared by every CheckMark instance through GetPropsTable.
        /// </summary>
        private static readonly CheckMarkPropsTable s_props = new CheckMarkPropsTable();

        internal class CheckMarkPropsTable : C1PropsTable<CheckMark>
        {
            private const string KEY_StyleProp = "Style";
            private const string KEY_CheckedSymbol = "CheckedSymbol";
            private const string KEY_UncheckedSymbol = "UncheckedSymbol";
            private const string KEY_IndeterminateSymbol = "IndeterminateSymbol";
            private const string KEY_CheckedImage = "CheckedImage";
            private const string KEY_UncheckedImage = "UncheckedImage";
            private const string KEY_IndeterminateImage = "IndeterminateImage";
            private const string KEY_Font = "Font";

            /// <summary>
            /// Each RegisterProp call pairs a key with a writer lambda and a reader lambda, both
            /// taking the CheckMark instance as o.
            /// </summary>
            public CheckMarkPropsTable()
            {
                // The enum and char writers receive the matching DEFVAL constant alongside the
                // current value.
                RegisterProp(KEY_StyleProp,
                    (w, o) => w.WriteEnum<CheckMarkStyle>(KEY_StyleProp,
                        o._style, DEFVAL_STYLE),
                    (r, o) => o._style = r.ReadEnum<CheckMarkStyle>());
                RegisterProp(KEY_CheckedSymbol,
                    (w, o) => w.WriteChar(KEY_CheckedSymbol,
                        o._checkedSymbol, DEFVAL_CHECKEDSYMBOL),
                    (r, o) => o._checkedSymbol = r.ReadChar());
                RegisterProp(KEY_UncheckedSymbol,
                    (w, o) => w.WriteChar(KEY_UncheckedSymbol,
                        o._uncheckedSymbol, DEFVAL_UNCHECKEDSYMBOL),
                    (r, o) => o._uncheckedSymbol = r.ReadChar());
                RegisterProp(KEY_IndeterminateSymbol,
                    (w, o) => w.WriteChar(KEY_IndeterminateSymbol,
                        o._indeterminateSymbol, DEFVAL_INDIETERMINATESYMBOL),
                    (r, o) => o._indeterminateSymbol = r.ReadChar());
                RegisterProp(KEY_CheckedImage,
                    (w, o) => {
                        // A null image writes nothing under its key, and the same applies to the
                        // other two images.
                        if (o._checkedImage != null)
                            w.WriteObject(KEY_CheckedImage, o._checkedImage, false, false);
                    },
                    (r, o) => {
                        // Reading replaces the field with a fresh holder and then fills it, so any
                        // previously held image is discarded.
                        o._checkedImage = new PictureHolder();
                        r.ReadObject(o._checkedImage);
                    });
                RegisterProp(KEY_UncheckedImage,
                    (w, o) => {
                        if (o._uncheckedImage != null)
                            w.WriteObject(KEY_UncheckedImage, o._uncheckedImage, false, false);
                    },
                    (r, o) => {
                        o._uncheckedImage = new PictureHolder();
                        r.ReadObject(o._uncheckedImage);
                    });
                RegisterProp(KEY_IndeterminateImage,
                    (w, o) => {
                        if (o._indeterminateImage != null)
                            w.WriteObject(KEY_IndeterminateImage, o._indeterminateImage, false, false);
                    },
                    (r, o) => {
                        o._indeterminateImage = new PictureHolder();
                        r.ReadObject(o._indeterminateImage);
                    });
                RegisterProp(KEY_Font,
                    (w, o) => {
                        // The font is written only when it differs from its defaults. The reader
                        // fills the existing holder in place rather than creating a new one.
                        if (o.ShouldSerializeFont()) w.WriteFont(KEY_Font, o._font!);
                    },
                    (r, o) => r.ReadFont(o._font!)
                );
            }
        }

        #endregion
    }
}
