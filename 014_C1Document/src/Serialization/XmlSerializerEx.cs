/*
 * Deserializes through an XmlReader built from the caller's settings or XmlReaderEx defaults; the
 * reader is disposed once Deserialize returns or throws.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace C1.Document.Serialization
{
    static class XmlSerializerEx
    {
        public static object SafeDeserialize(this XmlSerializer serializer, Stream stream, XmlReaderSettings settings = null)
        {
            using (XmlReader xmlReader = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
            {
                return serializer.Deserialize(xmlReader);
            }
        }
    }
}
