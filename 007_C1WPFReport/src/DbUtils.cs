/*
 * Loads XML into disconnected DataSets. PrepareXml copies an input stream node by node into a new
 * UTF-8 memory stream. While copying, it drops every element subtree that declares an xhtml
 * namespace. It returns null when it meets a node type it does not copy, or when reading fails.
 * ReadXmlDataSet and ReadXmlSchema build a DataSet through CreateDataSet and read the cleaned copy
 * when there is one, otherwise the original stream.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using ComponentModel = System.ComponentModel;

namespace C1.WPF.Report
{
	// utility methods to work with disconnected data
	[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
	public static class DbUtils
	{
		// Prepare xml for reading; - there can be "bad" chars in xml,
		// let's purge'em out;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public static Stream PrepareXml(Stream ss)
		{
			try
			{
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// Keeps the caller's stream open after the reader is disposed, so the catch can
				// rewind it and the callers can fall back to reading it.
				readerSettings.CloseInput = false;

				using (XmlReader xReader = XmlReader.Create(ss, readerSettings))
				{
					bool ok = false;
					// Returned to the caller on success; the finally disposes it on every other
					// exit.
					Stream os = new MemoryStream();
					XmlTextWriter xWriter = null;

					try
					{
						while (xReader.Read())
						{
							// If the input yields no nodes, the writer stays null and the Flush
							// below throws, which ends in the outer catch.
							if (xWriter == null)
								xWriter = new XmlTextWriter(os, System.Text.Encoding.UTF8);

							switch (xReader.NodeType)
							{
								case XmlNodeType.CDATA:
									{
										xWriter.WriteCData(xReader.Value);
										break;
									}
								case XmlNodeType.Comment:
									{
										xWriter.WriteComment(xReader.Value);
										break;
									}
								// These kinds are not copied; returning null sends callers back to
								// the original stream, and the finally disposes the partial copy.
								case XmlNodeType.Document:
								case XmlNodeType.DocumentFragment:
								case XmlNodeType.DocumentType:
								case XmlNodeType.EndEntity:
								case XmlNodeType.Entity:
								case XmlNodeType.EntityReference:
								case XmlNodeType.Notation:
									{
										return null;
									}
								case XmlNodeType.None:
									{
										return null;
									}
								case XmlNodeType.Element:
									{
										// skip xhtml if any                
										string prefix = xReader.Prefix;
										// Captured before the attribute scan, because moving onto
										// an attribute changes what Prefix, LocalName,
										// NamespaceURI and IsEmptyElement report.
										string localName = xReader.LocalName;
										string namespaceURI = xReader.NamespaceURI;
										bool isEmptyElement = xReader.IsEmptyElement;
										bool xhtmlStepped = false;

										// Matches an attribute named xmlns whose value is xhtml,
										// both compared ignoring case, so XMLNS="XHTML" also
										// matches.
										while (xReader.MoveToNextAttribute())
											if (string.Compare(xReader.Name, "xmlns", System.StringComparison.OrdinalIgnoreCase) == 0 &&
												string.Compare(xReader.Value, "xhtml", System.StringComparison.OrdinalIgnoreCase) == 0)
											{
												xhtmlStepped = true;
												break;
											}

										// The skipped subtree is read up to its own end element,
										// so the loop's next read continues after it and nothing
										// is written for it.
										if (xhtmlStepped)
										{
											xReader.MoveToElement();
											if (!isEmptyElement)
											{
												// Depth is read on the element itself, say 2; its
												// children sit at 3 or deeper, and the loop stops on
												// the matching end tag back at 2.
												int depth = xReader.Depth;
												while (xReader.Read() && xReader.Depth > depth) { }
											}
										}
										else
										{
											// copy attributes
											xReader.MoveToFirstAttribute();

											// The scan left the reader on the last attribute, and
											// MoveToFirstAttribute rewinds it so WriteAttributes
											// copies them all. With no attributes the reader stays
											// on the element and nothing is added.
											xWriter.WriteStartElement(prefix, localName, namespaceURI);
											xWriter.WriteAttributes(xReader, true);

											// An empty element produces no EndElement node, so it
											// must be closed here or the writer's nesting would go
											// wrong.
											if (isEmptyElement)
												xWriter.WriteEndElement();
										}
										break;
									}
								case XmlNodeType.EndElement:
									{
										xWriter.WriteEndElement();
										break;
									}
								case XmlNodeType.ProcessingInstruction:
									{
										xWriter.WriteProcessingInstruction(xReader.Name, xReader.Value);
										break;
									}
								case XmlNodeType.Text:
									{
										xWriter.WriteString(xReader.Value);
										break;
									}
								case XmlNodeType.SignificantWhitespace:
								case XmlNodeType.Whitespace:
									{
										xWriter.WriteWhitespace(xReader.Value);
										break;
									}
								case XmlNodeType.XmlDeclaration:
									{
										// The declaration is copied as text, keeping its
										// pseudo-attributes exactly as read.
										xWriter.WriteRaw(string.Format("<?{0} {1}?>", xReader.Name, xReader.Value));
										break;
									}

								default:
									{
										System.Diagnostics.Debug.Assert(false);
										return null;
									}
							}
						}

						xWriter.Flush();
						// Set only after the whole input was copied, so the finally keeps the
						// stream.
						ok = true;

						// Rewound so the DataSet reads the copy from its start.
						os.Seek(0, SeekOrigin.Begin);

						return os;
					}
					finally
					{
						if (!ok)
							os.Dispose();
					}
				}
			}
			catch
			{
				// Rewinds the input before returning null so callers can read it from the start.
				ss.Seek(0, SeekOrigin.Begin);
				return null;
			}
		}

		// DataSet utils
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public static DataSet CreateDataSet()
		{
			DataSet ds = new DataSet();

			ds.Locale = CultureInfo.InvariantCulture;
			// The later assignment wins, so the DataSet ends with the current culture.
			ds.Locale = CultureInfo.CurrentCulture;

			// It seems that ForeignKeyConstraint is not processed just after DataRelation is added,
			// but only after DataSet.Load... 
			// Anyway, it is better to switch off this constraint.
			ds.EnforceConstraints = false;

			return ds;
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public static DataSet ReadXmlDataSet(Stream inputStream)
		{
			DataSet ds = CreateDataSet();
			Stream inp = PrepareXml(inputStream);
			// Null means the copy was refused or failed, so the original stream is read. The using
			// disposes only the cleaned copy and leaves the caller's stream open.
			if (inp == null)
				ds.ReadXml(inputStream);
			else
				using (inp)
					ds.ReadXml(inp);

			return ds;
		}

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public static DataSet ReadXmlSchema(Stream inputStream)
		{
			DataSet ds = CreateDataSet();
			Stream inp = PrepareXml(inputStream);
			if (inp == null)
				ds.ReadXmlSchema(inputStream);
			else
				using (inp)
					ds.ReadXmlSchema(inp);

			return ds;
		}
	}
}
