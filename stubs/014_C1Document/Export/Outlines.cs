// Stand-in for the document engine's outline collection (C1.Document.OutlineNodeCollection): the
// nodes of a document's outline, or a node's children, in order.
using System.Collections.Generic;

namespace C1.Document
{
    public class OutlineNodeCollection : List<OutlineNode>
    {
    }
}
