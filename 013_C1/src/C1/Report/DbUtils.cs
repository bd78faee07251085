/*
 * Loads XML data or a schema into a new DataSet after first passing the input through PrepareXml.
 * PrepareXml copies the XML node by node into a UTF-8 memory stream and drops each element, with
 * its whole subtree, that carries an xmlns attribute equal to "xhtml". ReadXmlDataSet and
 * ReadXmlSchema read from that copy when PrepareXml returns one, and otherwise from the original
 * stream. When reading throws, PrepareXml rewinds the input before returning null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Xml;
using System.Text;
using System.IO;
namespace C1.Report
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public static class DbUtils
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static Stream PrepareXml(Stream ss)
    {
      try
      {
        // CloseInput false keeps the caller's stream open after the reader is disposed, so the
        // fallback read in the callers can still use it.
        var settings = new XmlReaderSettings() { CloseInput = false };
        using (var reader = XmlReader.Create(ss, settings))
        {
          // Tells the finally block whether the memory stream is being returned; on success the
          // caller owns it and disposes it.
          var success = false;
          var resultStream = new MemoryStream();
          XmlTextWriter writer = null;
          try
          {
            while (reader.Read())
            {
              // The writer is created on the first node. An input with no nodes ends in the outer
              // catch, which returns null.
              if (writer == null)
              {
                writer = new XmlTextWriter(resultStream, Encoding.UTF8);
              }

              switch (reader.NodeType)
              {
                case XmlNodeType.CDATA:
                  writer.WriteCData(reader.Value);
                  break;

                case XmlNodeType.Comment:
                  writer.WriteComment(reader.Value);
                  break;

                // These node kinds are not copied, and returning null sends the caller back to the
                // original stream.
                case XmlNodeType.EntityReference:
                case XmlNodeType.Entity:
                case XmlNodeType.Document:
                case XmlNodeType.DocumentType:
                case XmlNodeType.DocumentFragment:
                case XmlNodeType.Notation:
                case XmlNodeType.EndEntity:
                  return null;
                case XmlNodeType.None:
                  return null;

                case XmlNodeType.Element:

                  // The element's name and empty flag are captured now, because the attribute scan
                  // below moves the reader onto attributes, where these properties describe the
                  // attribute instead.
                  var prefix = reader.Prefix;
                  var localname = reader.LocalName;
                  var ns = reader.NamespaceURI;
                  var isempty = reader.IsEmptyElement;

                  var xhtmlFound = false;
                  // Both name and value are compared ignoring case, so XMLNS="XHTML" also matches;
                  // a prefixed declaration such as xmlns:x has a different name and does not.
                  while (reader.MoveToNextAttribute())
                  {
                    if (string.Compare(reader.Name, "xmlns", StringComparison.OrdinalIgnoreCase) == 0 &&
                      string.Compare(reader.Value, "xhtml", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                      xhtmlFound = true;
                      break;
                    }
                  }

                  // The skipped subtree is read up to its own end element, so the loop's next
                  // read continues after it and nothing is written for it.
                  if (xhtmlFound)
                  {
                    // Returns from the attribute to the element, so Depth is the element's depth.
                    reader.MoveToElement();
                    if (!isempty)
                    {
                      var depth = reader.Depth;
                      // Example: an element at depth 1 whose children are at depth 2 is skipped up
                      // to its EndElement at depth 1. An empty element has no content to skip.
                      while (reader.Read() && reader.Depth > depth) { }
                    }
                    break;
                  }

                  // The scan may have left the reader on a later attribute, so it is moved back to
                  // the first one and WriteAttributes copies them all.
                  reader.MoveToFirstAttribute();
                  writer.WriteStartElement(prefix, localname, ns);
                  writer.WriteAttributes(reader, true);

                  //write the end elment tag when needed
                  if (isempty)
                  {
                    // An empty element produces no EndElement node, so it is closed here instead.
                    writer.WriteEndElement();
                  }
                  break;

                case XmlNodeType.EndElement:
                  writer.WriteEndElement();
                  break;

                case XmlNodeType.ProcessingInstruction:
                  writer.WriteProcessingInstruction(reader.Name, reader.Value);
                  break;

                case XmlNodeType.Text:
                  writer.WriteString(reader.Value);
                  break;

                case XmlNodeType.Whitespace:
                  writer.WriteWhitespace(reader.Value);
                  break;

                case XmlNodeType.SignificantWhitespace:
                  writer.WriteWhitespace(reader.Value);
                  break;

                case XmlNodeType.XmlDeclaration:
                  // The declaration is copied raw with its source name and value, e.g. <?xml
                  // version="1.0"?>.
                  writer.WriteRaw($"<?{reader.Name} {reader.Value}?>");
                  break;

                // Any other node kind also abandons the copy.
                default:
                  return null;

              }
            }
            // Flush pushes the buffered output into the memory stream before it is rewound to
            // position 0 for the DataSet reader.
            writer.Flush();
            success = true;
            resultStream.Seek(0, SeekOrigin.Begin);
            return resultStream;
          }
          finally
          {
            if (!success)
            {
              resultStream.Dispose();
            }
          }
        }
      }
      catch
      {
        // Rewinds the input so the fallback read starts at the beginning; this requires a seekable
        // stream.
        ss.Seek(0, SeekOrigin.Begin);
        return null;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static DataSet CreateDataSet()
    {
      // The locale ends as the current culture. With EnforceConstraints off, loaded rows that
      // break keys or relations do not throw.
      var ds = new DataSet();
      ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
      ds.Locale = System.Globalization.CultureInfo.CurrentCulture;
      ds.EnforceConstraints = false;
      return ds;
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    public static DataSet ReadXmlDataSet(Stream inputStream)
    {
      var ds = CreateDataSet();
      var ss = PrepareXml(inputStream);
      // No usable copy, so the original stream is read as it stands.
      if (ss == null) { ds.SafeReadXml(inputStream); }
      else
      {
        // Disposes only the copy; the caller's inputStream stays open.
        using (ss)
        {
          ds.SafeReadXml(ss);
        }
      }
      return ds;
    }

    /// <summary>
    /// Same flow as ReadXmlDataSet, but reads only the schema into the DataSet.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static DataSet ReadXmlSchema(Stream inputStream)
    {
      var ds = CreateDataSet();
      
      var ss = PrepareXml(inputStream);
      if (ss == null) { ds.SafeReadXmlSchema(inputStream); }
      else
      {
        using (ss)
        {
          ds.SafeReadXmlSchema(ss);
        }
      }
      return ds;
    }
  }
}
