// Stand-in for the XML node and document wrappers of the suite's document serializer
// (C1.Document.Serialization): one reading surface over System.Xml (XmlNode) and
// System.Xml.Linq (XContainer), written from the calls of the report engine and of
// XDocumentWrapper. Paths are relative element paths ("Reports/Report/Name").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace C1.Document.Serialization
{
    /// <summary>
    /// An element (or document) of a loaded XML document.
    /// </summary>
    public abstract class XmlNodeWrapperBase
    {
        /// <summary>
        /// The element name; empty for a document.
        /// </summary>
        public abstract string Name { get; }

        public abstract string GetInnerText();

        public abstract string GetAttribute(string name);

        public abstract XmlNodeWrapperBase GetParent();

        /// <summary>
        /// The child elements, in document order.
        /// </summary>
        public abstract IList<XmlNodeWrapperBase> GetChildNodes();

        /// <summary>
        /// The document the node belongs to.
        /// </summary>
        public XmlDocumentWrapperBase GetOwnerDocument()
        {
            var n = this;
            while (n.GetParent() is XmlNodeWrapperBase p)
                n = p;
            return new NodeDocument(n);
        }

        sealed class NodeDocument : XmlDocumentWrapperBase
        {
            readonly XmlNodeWrapperBase _root;

            public NodeDocument(XmlNodeWrapperBase root)
            {
                _root = root;
            }

            public override string BaseURI => string.Empty;
            public override XmlNodeWrapperBase Root => _root;
            public override XmlDocument Document => (_root as XmlNodeWrapper)?.Node as XmlDocument;
        }

        public XmlNodeWrapperBase GetFirstChild()
        {
            var children = GetChildNodes();
            return children.Count > 0 ? children[0] : null;
        }

        public XmlNodeWrapperBase SelectSingleNode(string path)
        {
            var nodes = SelectNodes(path);
            return nodes.Count > 0 ? nodes[0] : null;
        }

        public IList<XmlNodeWrapperBase> SelectNodes(string path)
        {
            IList<XmlNodeWrapperBase> current = new List<XmlNodeWrapperBase> { this };
            foreach (var step in path.Split('/'))
            {
                var next = new List<XmlNodeWrapperBase>();
                foreach (var n in current)
                {
                    foreach (var c in n.GetChildNodes())
                    {
                        if (step == "*" || c.Name == step)
                            next.Add(c);
                    }
                }
                current = next;
            }
            return current;
        }
    }

    /// <summary>
    /// A loaded XML document.
    /// </summary>
    public abstract class XmlDocumentWrapperBase
    {
        public abstract string BaseURI { get; }

        public abstract XmlNodeWrapperBase Root { get; }

        public abstract XmlDocument Document { get; }

        /// <summary>
        /// The local file that the document was loaded from, or null.
        /// </summary>
        public string FileName
        {
            get
            {
                string uri = BaseURI;
                if (string.IsNullOrEmpty(uri))
                    return null;
                return Uri.TryCreate(uri, UriKind.Absolute, out Uri u) && u.IsFile ? u.LocalPath : null;
            }
        }
    }

    /// <summary>
    /// An XContainer (XDocument or XElement) as a node.
    /// </summary>
    public class XContainerWrapper : XmlNodeWrapperBase
    {
        readonly XContainer _node;

        public XContainerWrapper(XContainer node)
        {
            _node = node;
        }

        public override string Name => _node is XElement e ? e.Name.LocalName : string.Empty;

        public override string GetInnerText()
        {
            return _node is XElement e ? e.Value : ((XDocument)_node).Root?.Value ?? string.Empty;
        }

        public override string GetAttribute(string name)
        {
            return (_node as XElement)?.Attribute(name)?.Value;
        }

        public override XmlNodeWrapperBase GetParent()
        {
            if (_node.Parent != null)
                return new XContainerWrapper(_node.Parent);
            return _node.Document != null && _node.Document != _node ? new XContainerWrapper(_node.Document) : null;
        }

        public override IList<XmlNodeWrapperBase> GetChildNodes()
        {
            return _node.Elements().Select(e => (XmlNodeWrapperBase)new XContainerWrapper(e)).ToList();
        }
    }

    /// <summary>
    /// An XmlNode (XmlDocument or XmlElement) as a node.
    /// </summary>
    public class XmlNodeWrapper : XmlNodeWrapperBase
    {
        readonly XmlNode _node;

        public XmlNodeWrapper(XmlNode node)
        {
            _node = node;
        }

        public XmlNode Node => _node;

        public override string Name => _node is XmlElement ? _node.LocalName : string.Empty;

        public override string GetInnerText() => _node.InnerText;

        public override string GetAttribute(string name)
        {
            return (_node as XmlElement)?.GetAttributeNode(name)?.Value;
        }

        public override XmlNodeWrapperBase GetParent()
        {
            return _node.ParentNode != null ? new XmlNodeWrapper(_node.ParentNode) : null;
        }

        public override IList<XmlNodeWrapperBase> GetChildNodes()
        {
            return _node.ChildNodes.OfType<XmlElement>().Select(e => (XmlNodeWrapperBase)new XmlNodeWrapper(e)).ToList();
        }
    }

    /// <summary>
    /// An XmlDocument as a document.
    /// </summary>
    public class XmlDocumentWrapper : XmlDocumentWrapperBase
    {
        readonly XmlDocument _document;

        XmlDocumentWrapper(XmlDocument document)
        {
            _document = document;
        }

        public static XmlDocumentWrapper FromXmlDocument(XmlDocument doc) => new XmlDocumentWrapper(doc);

        public static XmlDocumentWrapper FromString(string s)
        {
            var doc = new XmlDocument();
            doc.SafeLoadXml(s);
            return new XmlDocumentWrapper(doc);
        }

        public static XmlDocumentWrapper FromStream(Stream stream)
        {
            var doc = new XmlDocument();
            doc.SafeLoad(stream);
            return new XmlDocumentWrapper(doc);
        }

        public static XmlDocumentWrapper FromFile(string fileName)
        {
            var doc = new XmlDocument();
            doc.SafeLoad(fileName);
            return new XmlDocumentWrapper(doc);
        }

        public override string BaseURI => _document.BaseURI;

        public override XmlNodeWrapperBase Root => new XmlNodeWrapper(_document);

        public override XmlDocument Document => _document;
    }
}
