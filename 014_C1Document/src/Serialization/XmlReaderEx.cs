using System.Xml;

namespace C1.Document.Serialization
{
    /// <summary>
    /// Represents a class for reading XML.
    /// </summary>
    public static class XmlReaderEx
    {
        /// <summary>
        /// Gets an XmlReaderSettings object with default properties.
        /// </summary>
        public static XmlReaderSettings GetXmlReaderSettings()
        {
            // Returns a fresh instance on each call so callers can adjust it without affecting
            // other loads.
            return new XmlReaderSettings()
            {
                IgnoreWhitespace = true,
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null,
                CheckCharacters = false,
                LineNumberOffset = 0,
                LinePositionOffset = 0,
            };
        }
    }
}
