using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace C1.Document.Serialization
{
    /// <summary>
    /// Provides wrappering of XDocument.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class XDocumentWrapper : XmlDocumentWrapperBase
    {
        #region Initialization

        /// <summary>
        /// Created only through the From factory methods, so every instance wraps a document that
        /// was already loaded or handed in by the caller.
        /// </summary>
        XDocument _document;

        private XDocumentWrapper(XDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Gets BaseUri of the source XML document.
        /// </summary>
        public override string BaseURI
        {
            get
            {
                // Only filled when the document was loaded with LoadOptions.SetBaseUri, as the
                // From methods do; FromXDocument keeps whatever the caller's document carries.
                return _document.BaseUri;
            }
        }

        /// <summary>
        /// Gets the root node of the XML document.
        /// </summary>
        public override XmlNodeWrapperBase Root
        {
            get
            {
                // Builds a new wrapper on every read, so callers should keep the result rather
                // than compare two reads by reference.
                return new XContainerWrapper(_document);
            }
        }

        #endregion

        #region FromXXXX methods

        /// <summary>
        /// Initializes a new instance of XDocumentWrapper with specified Base64-encoded document string.
        /// </summary>
        /// <param name="base64">The Base64 encoded string of a document.</param>
        /// <returns>Instance of XDocumentWrapper.</returns>
        public static XDocumentWrapper FromBase64(string base64)
        {
            // FromBase64String throws FormatException on malformed input before any XML parsing
            // starts.
            using (var stream = new MemoryStream(System.Convert.FromBase64String(base64)))
            {
                // PreserveWhitespace keeps whitespace-only text nodes, so round-tripping does not
                // change mixed content.
                return new XDocumentWrapper(XDocument.Load(stream, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
            }
        }

        /// <summary>
        /// Initializes a new instance of XDocumentWrapper with specified document string.
        /// </summary>
        /// <param name="s">The source document string.</param>
        /// <returns>Instance of XDocumentWrapper.</returns>
        public static XDocumentWrapper FromString(string s)
        {
            // Parsing from a string gives no location, so BaseUri stays empty even with
            // SetBaseUri.
            return new XDocumentWrapper(XDocument.Parse(s, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
        }

        /// <summary>
        /// Initializes a new instance of XDocumentWrapper with the contents of the specified stream.
        /// </summary>
        /// <param name="stream">The stream to read the document from.</param>
        /// <returns>Instance of XDocumentWrapper.</returns>
        public static XDocumentWrapper FromStream(Stream stream)
        {
            // The stream is read but not closed here; the caller keeps ownership of it.
            return new XDocumentWrapper(XDocument.Load(stream, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
        }

        /// <summary>
        /// Initializes a new instance of XDocumentWrapper with the contents of the specified file.
        /// </summary>
        /// <param name="fileName">The file to read the document from.</param>
        /// <returns>Instance of XDocumentWrapper.</returns>
        public static XDocumentWrapper FromFile(string fileName)
        {
            return new XDocumentWrapper(XDocument.Load(fileName, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
        }

        /// <summary>
        /// Initializes a new instance of XDocumentWrapper with instance of XDocument.
        /// </summary>
        /// <param name="doc">The source XDocument .</param>
        /// <returns>Instance of XDocumentWrapper.</returns>
        public static XDocumentWrapper FromXDocument(XDocument doc)
        {
            return new XDocumentWrapper(doc);
        }

        #endregion

        /// <summary>
        /// Gets XmlDocument of the object.
        /// </summary>
        public override XmlDocument Document
        {
            get
            {
                // Builds a separate XmlDocument copy on every read; edits to it never reach the
                // wrapped XDocument.
                XmlDocument doc = new XmlDocument();
                // The reader walks the XDocument already in memory, so no DTD or external entity
                // is resolved at this point.
                using (XmlReader r = _document.CreateReader())
                {
                    doc.Load(r);
                }
                return doc;
            }
        }
    }
}
