/*
 * Loads an XmlDocument from a stream, a file name or a string through an XmlReader. The reader
 * uses the caller's settings, or XmlReaderEx defaults when none are given: DTD processing
 * prohibited, no resolver, whitespace ignored and character checking off. Each reader is disposed
 * once loading finishes or fails.
 */
using System.IO;
using System.Xml;

namespace C1.Document.Serialization
{
    static class XmlDocumentEx
    {
        public static void SafeLoad(this XmlDocument document, Stream stream, XmlReaderSettings settings = null)
        {
            using (XmlReader xmlFile = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
            {
                document.Load(xmlFile);
            }
        }

        public static void SafeLoad(this XmlDocument document, string fileName, XmlReaderSettings settings = null)
        {
            using (XmlReader reader = XmlReader.Create(fileName, settings ?? XmlReaderEx.GetXmlReaderSettings()))
            {
                document.Load(reader);
            }
        }

        public static void SafeLoadXml(this XmlDocument document, string xml, XmlReaderSettings settings = null)
        {
            // The text goes through a StringReader because XmlReader.Create(string) would treat
            // the string as a URI, not as XML content.
            using (StringReader stringReader = new StringReader(xml))
            using (XmlReader reader = XmlReader.Create(stringReader, settings ?? XmlReaderEx.GetXmlReaderSettings()))
            {
                document.Load(reader);
            }
        }
    }
}
