/*
 * Extension methods that load a DataSet's data or schema from a file path or a stream through an
 * XmlReader. They use the caller's reader settings or, when none are passed, those from
 * XmlReaderEx.GetXmlReaderSettings. The reader is disposed as soon as the DataSet has finished
 * reading from it. DbUtils reads its XML through the stream overloads.
 */
using C1.Document.Serialization;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Xml;
namespace C1.Report
{
  internal static class DataSetEx
  {
    /// <summary>
    /// Returns the XmlReadMode that DataSet.ReadXml reports, boxed as object.
    /// </summary>
    public static object SafeReadXml(this DataSet DataSet, string fileName, XmlReaderSettings settings = null)
    {
      using (var reader = XmlReader.Create(fileName, settings ?? XmlReaderEx.GetXmlReaderSettings()))
      {
        return DataSet.ReadXml(reader);
      }
    }

    public static object SafeReadXml(this DataSet DataSet, Stream stream, XmlReaderSettings settings = null)
    {
      using (var reader = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
      {
        return DataSet.ReadXml(reader);
      }
    }

    public static void SafeReadXmlSchema(this DataSet DataSet, string fileName, XmlReaderSettings settings = null)
    {
      using (var reader = XmlReader.Create(fileName, settings ?? XmlReaderEx.GetXmlReaderSettings()))
      {
        DataSet.ReadXmlSchema(reader);
      }
    }

    public static void SafeReadXmlSchema(this DataSet DataSet, Stream stream, XmlReaderSettings settings = null)
    {
      using (var reader = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
      {
        DataSet.ReadXmlSchema(reader);
      }
    }
  }
}
