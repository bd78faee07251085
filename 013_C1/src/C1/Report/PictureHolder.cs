/*
 * Holds one picture source as a kind (Empty, Image, File, Url, Expression or UnparsedString), the
 * string that describes it and, once loaded, the decoded image. The factory methods and
 * Deserialize set the kind and load file or URL images at once, reading them through
 * ResourceNameParser streams. At render time CalculateValue resolves unparsed strings, evaluates
 * expressions and registers fixed images in a document dictionary under a cache key. Serialize
 * writes back either the image bytes or the source string, depending on the kind and the
 * serializer's EmbedImages setting. The IImage members forward to the current image, so the holder
 * can stand in for one.
 */
using System;
using System.IO;

namespace C1.Report
{
    #region PictureHolder

    /// <summary>
    /// Holds a picture that is specified by an image, a file name, a URL or an expression.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PictureHolder : Document.Serialization.IC1Serializable, GrapeCity.Documents.Drawing.IImage, IDisposable
    {
        /// <summary>
        /// Decides which of _strValue and _image matters, and how CalculateValue, IsSameAs and
        /// Serialize treat the holder.
        /// </summary>
        private PictureHolderType _type;
        /// <summary>
        /// File name, URL, expression text (for FromObject, without its leading '=') or a source
        /// string that could not yet be opened; not set for the Image kind.
        /// </summary>
        private string _strValue;
        /// <summary>
        /// Decoded picture; for the Expression kind it is cleared and recomputed on every
        /// CalculateValue call.
        /// </summary>
        private GrapeCity.Documents.Drawing.IImage _image;
        /// <summary>
        /// Key under which Image was added to a document dictionary; while it is null or empty,
        /// CalculateValue adds the image again.
        /// </summary>
        private string _cacheKey;

        /// <summary>
        /// Property names written by Serialize and matched by Deserialize; a stored holder carries
        /// exactly one of them.
        /// </summary>
        private const string PropImage = "Image";
        private const string PropUrl = "Url";
        private const string PropFile = "File";
        private const string PropExpression = "Expression";
        private const string PropSource = "Source";

        internal PictureHolder()
        {
        }

        /// <summary>
        /// Empty holders are left out of the serialized output.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return _type != PictureHolderType.Empty;
        }

        /// <summary>
        /// Checks whether the specified value describes the same picture.
        /// </summary>
        /// <param name="value">The value to compare with.</param>
        public bool IsSameAs(object value)
        {
            if (ReferenceEquals(value, this))
            {
                return true;
            }

            // The comparison depends on the kind: Image compares image references, Empty matches
            // only null, and the string kinds compare text with _strValue using ordinal,
            // case-sensitive string equality.
            switch (_type)
            {
                case PictureHolderType.Image:
                    var image = value as GrapeCity.Documents.Drawing.IImage;
                    return _image == image;
                case PictureHolderType.Empty:
                    return value == null;
                case PictureHolderType.Expression:
                case PictureHolderType.File:
                case PictureHolderType.Url:
                case PictureHolderType.UnparsedString:
                    var text = value as string;
                    if (text == null)
                    {
                        return false;
                    }
                    return text == _strValue;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lets the next CalculateValue register the image in a fresh dictionary instead of relying
        /// on a key from an earlier one.
        /// </summary>
        internal void ClearCacheKey()
        {
            _cacheKey = null;
        }

        internal void ResetCachedImage()
        {
            // Only these kinds are recomputed by CalculateValue; File, Url and Image holders keep
            // the image they loaded.
            if (_type == PictureHolderType.UnparsedString || _type == PictureHolderType.Expression)
            {
                _image = null;
                _cacheKey = null;
            }
        }

        /// <summary>
        /// Calculates the picture for the specified report.
        /// </summary>
        /// <param name="report">The report that is rendered.</param>
        /// <param name="dictionary">The dictionary where the image is stored.</param>
        public void CalculateValue(FlexReport report, Document.Dictionary dictionary)
        {
            if (_type == PictureHolderType.Empty)
            {
                return;
            }

            // An unparsed string is resolved once, against the report's base path: if it opens as
            // a file or URL, the kind becomes File or Url for good and the image is loaded.
            // Otherwise the kind becomes Expression and the text is evaluated further down in this
            // same call.
            if (_type == PictureHolderType.UnparsedString)
            {
                var parser = ResourceNameParser.Open(_strValue, FlexReport.GetActualBasePath(report));
                if (parser != null)
                {
                    using (parser)
                    {
                        _type = parser is FileNameParser ? PictureHolderType.File : PictureHolderType.Url;
                        _cacheKey = null;
                        _image = LoadImage(parser.Stream, report);
                    }
                }
                else
                {
                    _type = PictureHolderType.Expression;
                }
            }

            // Fixed images are added to the dictionary only once. The key is the dictionary's
            // count before the add, so with 3 entries already present the key is "3".
            if (_type != PictureHolderType.Expression)
            {
                if (Image != null && string.IsNullOrEmpty(_cacheKey) && dictionary != null)
                {
                    _cacheKey = dictionary.Count.ToString();
                    dictionary.Add(new Document.DictionaryImage(_cacheKey, Image));
                }
                return;
            }

            // Expression results are never kept between calls, so a failed or empty evaluation
            // leaves the holder without an image.
            _image = null;
            _cacheKey = null;
            object value;
            if (!report.ScriptContext.Evaluate(_strValue, null, out value))
            {
                return;
            }

            // Only a string or a byte array result can produce an image; any other result type
            // leaves _image null.
            string text = value as string;
            byte[] bytes = value as byte[];
            if (!string.IsNullOrEmpty(text))
            {
                // A string result is tried first as a file or URL location, with the same
                // resolution rules as the unparsed strings above.
                var parser = ResourceNameParser.Open(text, FlexReport.GetActualBasePath(report));
                if (parser != null)
                {
                    using (parser)
                    {
                        _image = LoadImage(parser.Stream, report);
                    }
                    return;
                }

                // If the string is not a location, it is tried as base64 image data; when decoding
                // throws, bytes stays null and no image is set.
                try
                {
                    bytes = Convert.FromBase64String(text);
                }
                catch
                {
                    // The text is not base64 encoded image data.
                }
            }

            if (bytes != null)
            {
                _image = LoadImageBytes(bytes, report);
            }
        }

        /// <summary>
        /// Gets the string value (file name, URL or expression) of the picture.
        /// </summary>
        public string StrValue
        {
            get { return _strValue; }
        }

        internal string CacheKey
        {
            get { return _cacheKey; }
        }

        /// <summary>
        /// Copies the content of one picture holder to another.
        /// </summary>
        /// <param name="dst">The destination picture holder.</param>
        /// <param name="src">The source picture holder.</param>
        public static void Assign(ref PictureHolder dst, PictureHolder src)
        {
            // Copies the image reference, kind and string but not the cache key, so a new
            // destination starts unregistered and an existing one keeps its own key. A null source
            // replaces the destination with null instead of emptying it.
            if (dst == null)
            {
                if (src != null)
                {
                    dst = new PictureHolder() { _image = src._image, _type = src._type, _strValue = src._strValue };
                }
            }
            else
            {
                if (src == null)
                {
                    dst = null;
                    return;
                }
                dst._image = src._image;
                dst._type = src._type;
                dst._strValue = src._strValue;
            }
        }

        /// <summary>
        /// Checks whether the picture holder describes the same picture as the specified value.
        /// </summary>
        /// <param name="pictureHolder">The picture holder.</param>
        /// <param name="v2">The value to compare with.</param>
        public static bool IsSameAs(PictureHolder pictureHolder, object v2)
        {
            // Two nulls count as the same picture; a null on only one side never does.
            if (pictureHolder == null && v2 == null)
            {
                return true;
            }
            return pictureHolder != null && v2 != null && pictureHolder.IsSameAs(v2);
        }

        /// <summary>
        /// Copies the whole stream into memory and rewinds it before decoding, so the caller may
        /// dispose the parser's stream afterwards. The document source's decoder is used when
        /// given, otherwise the shared Utils procedure. On a decode error the copy is disposed and
        /// null is returned instead of an exception.
        /// </summary>
        internal static GrapeCity.Documents.Drawing.IImage LoadImage(Stream stream, Document.C1DocumentSource docSource = null)
        {
            var ms = new MemoryStream();
            Document.Utils.CopyStream(stream, ms);
            ms.Seek(0L, SeekOrigin.Begin);
            try
            {
                return docSource != null ? docSource.IImageFromObject(ms) : Document.Utils.IImageFromObjectProc(ms);
            }
            catch
            {
                ms.Dispose();
                return null;
            }
        }

        internal static GrapeCity.Documents.Drawing.IImage LoadImageBytes(byte[] data, Document.C1DocumentSource docSource = null)
        {
            // Null or empty data yields no image rather than a decoder error.
            if (data == null || data.Length == 0)
            {
                return null;
            }

            // Skip an OLE object header in front of the bitmap data ("BM").
            int offset = 0;
            // When the data starts with these two header bytes and is at least 80 bytes long, the
            // marker pair is searched from offset 78 onward. If no pair is found, the fixed offset
            // 135 is used. Example: a marker found at offset 100 gives a stream of data.Length -
            // 100 bytes starting there.
            if (data[0] == 21 && data[1] == 28 && data.Length >= 80)
            {
                for (offset = 78; offset < data.Length - 1; offset++)
                {
                    if (data[offset] == 66 && data[offset + 1] == 77)
                    {
                        break;
                    }
                }
                if (data[offset] != 66 || data[offset + 1] != 77)
                {
                    offset = 135;
                }
            }

            // The stream wraps the given array segment; it does not copy it.
            var ms = new MemoryStream(data, offset, data.Length - offset);
            try
            {
                return docSource != null ? docSource.IImageFromObject(ms) : Document.Utils.IImageFromObjectProc(ms);
            }
            catch
            {
                ms.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Returns the string that represents the picture.
        /// </summary>
        public override string ToString()
        {
            // Image holders show a localized placeholder that depends on whether an image is
            // present; every other kind shows its string, which is null for an empty holder.
            if (_type == PictureHolderType.Image)
            {
                if (_image == null)
                {
                    return Strings.GetNoneInBrackets();
                }
                return Strings.GetPictureInBrackets();
            }
            return _strValue;
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Drawing.IImage Image
        {
            get { return _image; }
        }

        /// <summary>
        /// Gets the type of the picture holder.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PictureHolderType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Creates a picture holder from the specified value.
        /// </summary>
        /// <param name="value">An image, byte array, string or picture holder.</param>
        /// <param name="basePath">The base path for relative file names.</param>
        /// <param name="docSource">The document source used to create images.</param>
        public static PictureHolder FromObject(object value, string basePath, Document.C1DocumentSource docSource = null)
        {
            // A null value gives a new holder with no kind, string or image set.
            if (value == null)
            {
                return new PictureHolder();
            }

            // An existing holder is returned as it is, not copied, so the caller shares it with
            // the source.
            var holder = value as PictureHolder;
            if (holder != null)
            {
                return holder;
            }

            var image = value as GrapeCity.Documents.Drawing.IImage;
            if (image != null)
            {
                return new PictureHolder() { _image = image, _type = PictureHolderType.Image };
            }

            // A trimmed string that starts with '=' becomes an expression without the '='. One
            // that starts with '[' or contains no '.' becomes an expression as it stands.
            // Examples: " =Fields.Photo " gives Expression "Fields.Photo", "Photo" gives
            // Expression "Photo", and "logo.png" is tried as a file or URL.
            string text = value as string;
            if (!string.IsNullOrEmpty(text))
            {
                string trimmed = text.Trim();
                if (trimmed.Length > 0 && trimmed[0] == '=')
                {
                    return new PictureHolder() { _strValue = trimmed.Substring(1), _type = PictureHolderType.Expression };
                }
                if (trimmed.StartsWith("[") || trimmed.IndexOf(".") < 0)
                {
                    return new PictureHolder() { _strValue = trimmed, _type = PictureHolderType.Expression };
                }

                // The location is opened with the untrimmed text, while the trimmed text is
                // stored. An unresolvable string stays UnparsedString so that CalculateValue can
                // retry it later with the report's base path.
                var parser = ResourceNameParser.Open(text, basePath);
                if (parser == null)
                {
                    return new PictureHolder() { _strValue = text, _type = PictureHolderType.UnparsedString };
                }
                using (parser)
                {
                    return new PictureHolder()
                    {
                        _image = LoadImage(parser.Stream, docSource),
                        _type = parser is FileNameParser ? PictureHolderType.File : PictureHolderType.Url,
                        _strValue = trimmed
                    };
                }
            }

            // Bytes that do not decode fall through to the general conversion below instead of
            // failing here.
            var bytes = value as byte[];
            if (bytes != null)
            {
                image = LoadImageBytes(bytes, docSource);
                if (image != null)
                {
                    return new PictureHolder() { _image = image, _type = PictureHolderType.Image };
                }
            }

            // Last resort for any other value type; if no image comes out, the value is rejected
            // with an ArgumentException.
            image = docSource != null ? docSource.IImageFromObject(value) : Document.Utils.IImageFromObjectProc(value);
            if (image != null)
            {
                return new PictureHolder() { _image = image, _type = PictureHolderType.Image };
            }
            throw new ArgumentException(Strings.InvalidPictureHolderParameter);
        }

        /// <summary>
        /// Creates a picture holder from an expression.
        /// </summary>
        /// <param name="expression">The expression that returns the picture.</param>
        public static PictureHolder FromExpression(string expression)
        {
            // The expression is stored verbatim; unlike FromObject, a leading '=' is not removed.
            return new PictureHolder() { _strValue = expression, _type = PictureHolderType.Expression };
        }

        /// <summary>
        /// Creates a picture holder from a file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="basePath">The base path for relative file names.</param>
        /// <param name="docSource">The document source used to create images.</param>
        public static PictureHolder FromFile(string fileName, string basePath, Document.C1DocumentSource docSource = null)
        {
            // A missing or unreadable file still gives a File holder that keeps the name but has
            // no image, so the name survives serialization.
            var parser = FileNameParser.Open(fileName, basePath, true);
            if (parser == null)
            {
                return new PictureHolder() { _image = null, _strValue = fileName, _type = PictureHolderType.File };
            }
            using (parser)
            {
                return new PictureHolder() { _image = LoadImage(parser.Stream, docSource), _strValue = fileName, _type = PictureHolderType.File };
            }
        }

        /// <summary>
        /// Creates a picture holder from a URL.
        /// </summary>
        /// <param name="url">The URL of the picture.</param>
        /// <param name="basePath">The base path for relative URLs.</param>
        /// <param name="docSource">The document source used to create images.</param>
        public static PictureHolder FromUrl(string url, string basePath, Document.C1DocumentSource docSource = null)
        {
            // Relative URLs are resolved against basePath, then the default base path, then the
            // current directory; a failed request gives a Url holder with no image.
            var parser = UrlParser.Open(url, basePath);
            if (parser == null)
            {
                return new PictureHolder() { _image = null, _strValue = url, _type = PictureHolderType.Url };
            }
            using (parser)
            {
                return new PictureHolder() { _image = LoadImage(parser.Stream, docSource), _strValue = url, _type = PictureHolderType.Url };
            }
        }

        /// <summary>
        /// The image itself is written for the Image kind, and also for file, URL and unparsed
        /// holders with a loaded image when EmbedImages is set. The string is then dropped, so the
        /// stored picture reads back as the Image kind. Otherwise the string is written under the
        /// property for its kind. Empty holders, and Image holders without an image, write nothing.
        /// </summary>
        void Document.Serialization.IC1Serializable.Serialize(Document.Serialization.C1WriterBase writer)
        {
            var serializer = (Serialization.C1ReportSerializer)writer.Serializer;
            if (_image != null)
            {
                if (_type == PictureHolderType.Image
                    || (_type == PictureHolderType.File || _type == PictureHolderType.Url || _type == PictureHolderType.UnparsedString) && serializer.EmbedImages)
                {
                    writer.WriteImage(PropImage, _image);
                    return;
                }
            }

            if (_type == PictureHolderType.UnparsedString)
            {
                writer.WriteString(PropSource, _strValue);
            }
            else if (_type == PictureHolderType.Expression)
            {
                writer.WriteString(PropExpression, _strValue);
            }
            else if (_type == PictureHolderType.File)
            {
                writer.WriteString(PropFile, _strValue);
            }
            else if (_type == PictureHolderType.Url)
            {
                writer.WriteString(PropUrl, _strValue);
            }
        }

        /// <summary>
        /// Reads one property. If there is none, the holder becomes Empty; an unknown property name
        /// leaves all fields as they were.
        /// </summary>
        void Document.Serialization.IC1Serializable.Deserialize(Document.Serialization.C1ReaderBase reader)
        {
            if (!reader.ReadProp())
            {
                _type = PictureHolderType.Empty;
                _strValue = null;
                _image = null;
                return;
            }

            switch (reader.PropName)
            {
                case PropExpression:
                    _type = PictureHolderType.Expression;
                    _strValue = reader.ReadString();
                    _image = null;
                    break;
                case PropSource:
                    _type = PictureHolderType.UnparsedString;
                    _strValue = reader.ReadString();
                    _image = null;
                    break;
                case PropFile:
                    {
                        _type = PictureHolderType.File;
                        _strValue = reader.ReadString();
                        // File and URL pictures are loaded straight away, relative to the
                        // serializer's base path, using the root object as the document source
                        // when it is one.
                        var fileParser = FileNameParser.Open(_strValue, reader.Serializer.BasePath, true);
                        if (fileParser == null)
                        {
                            _image = null;
                            break;
                        }
                        using (fileParser)
                        {
                            _image = LoadImage(fileParser.Stream, reader.Serializer.RootObject as Document.C1DocumentSource);
                        }
                        break;
                    }
                case PropUrl:
                    {
                        _type = PictureHolderType.Url;
                        _strValue = reader.ReadString();
                        var urlParser = UrlParser.Open(_strValue, reader.Serializer.BasePath);
                        if (urlParser == null)
                        {
                            _image = null;
                            break;
                        }
                        using (urlParser)
                        {
                            _image = LoadImage(urlParser.Stream, reader.Serializer.RootObject as Document.C1DocumentSource);
                        }
                        break;
                    }
                // Only the kind and image are replaced here; _strValue keeps whatever it held
                // before.
                case PropImage:
                    _type = PictureHolderType.Image;
                    _image = reader.ReadImage();
                    break;
            }
        }

        /// <summary>
        /// Does nothing on purpose, because Deserialize reads the single property itself.
        /// </summary>
        void Document.Serialization.IC1Serializable.ReadProp(Document.Serialization.C1ReaderBase reader)
        {
        }

        #region IImage

        /// <summary>
        /// A holder with no image reports itself as disposed.
        /// </summary>
        bool GrapeCity.Documents.Drawing.IImage.Disposed
        {
            get { return _image == null || _image.Disposed; }
        }

        /// <summary>
        /// Width and Height fall back to 0 without an image, while the resolution, rotation and
        /// Exif properties below read _image directly with no null check.
        /// </summary>
        int GrapeCity.Documents.Drawing.IImage.Width
        {
            get { return _image != null ? _image.Width : 0; }
        }

        int GrapeCity.Documents.Drawing.IImage.Height
        {
            get { return _image != null ? _image.Height : 0; }
        }

        float GrapeCity.Documents.Drawing.IImage.HorizontalResolution
        {
            get { return _image.HorizontalResolution; }
        }

        float GrapeCity.Documents.Drawing.IImage.VerticalResolution
        {
            get { return _image.VerticalResolution; }
        }

        GrapeCity.Documents.Imaging.FlipRotateAction GrapeCity.Documents.Drawing.IImage.Rotation
        {
            get { return _image.Rotation; }
        }

        GrapeCity.Documents.Imaging.Exif.ExifProfile GrapeCity.Documents.Drawing.IImage.ExifProfile
        {
            get { return _image.ExifProfile; }
        }

        /// <summary>
        /// Without an image these return null with isNew false; otherwise they pass through the
        /// image's own result.
        /// </summary>
        GrapeCity.Documents.Imaging.GcBitmap GrapeCity.Documents.Drawing.IImage.ToGcBitmap(out bool isNew)
        {
            isNew = false;
            return _image?.ToGcBitmap(out isNew);
        }

        GrapeCity.Documents.Imaging.GcBitmap GrapeCity.Documents.Drawing.IImage.ToGcBitmap(bool applyRotation, out bool isNew)
        {
            isNew = false;
            return _image?.ToGcBitmap(applyRotation, out isNew);
        }

        void GrapeCity.Documents.Drawing.IImage.ToGcBitmap(GrapeCity.Documents.Imaging.GcBitmap bitmap)
        {
            _image?.ToGcBitmap(bitmap);
        }

        #endregion

        /// <summary>
        /// Disposes the held image, which after Assign or FromObject may also be referenced by
        /// other holders.
        /// </summary>
        void IDisposable.Dispose()
        {
            ((IDisposable)_image)?.Dispose();
        }

        /// <summary>
        /// Creates an image from a memory stream.
        /// </summary>
        [Obsolete("Use IImageFromObjectProc instead")]
        [CLSCompliant(false)]
        public static IImageFromStream IImageFromStreamProc = new IImageFromStream(s => GrapeCity.Documents.Drawing.Image.FromStream(s, false, 0));

        /// <summary>
        /// Represents a method that creates an image from a memory stream.
        /// </summary>
        /// <param name="s">The stream with the image data.</param>
        [Obsolete("Use IImageFromObject instead")]
        [CLSCompliant(false)]
        public delegate GrapeCity.Documents.Drawing.IImage IImageFromStream(MemoryStream s);
    }

    #endregion
}
