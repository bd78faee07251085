using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using C1.Chart;
using C1.Diagram;
using Drawing = System.Drawing;
using Standard = C1.Chart.Standard;

#nullable disable

/// <summary>
/// Parses flowchart definitions written in the Mermaid syntax.
/// https://github.com/mermaid-js/mermaid/blob/develop/docs/syntax/flowchart.md
/// https://github.com/mermaid-js/mermaid/tree/develop/docs/syntax
/// </summary>
class FlowchartParser
{
    /// <summary>
    /// A line equal to this opens the front-matter block before the flowchart header, and a second
    /// such line closes it.
    /// </summary>
    const string ConfigDelimiter = "---";

    /// <summary>
    /// State
    /// </summary>
    DiagramDirection _direction;
    /// <summary>
    /// Nodes keep first-definition order, and _nodeDict indexes the same objects by id so a
    /// repeated id is never added twice.
    /// </summary>
    List<MermaidNode> _nodes = new List<MermaidNode>();
    List<MermaidEdge> _edges = new List<MermaidEdge>();
    Dictionary<string, MermaidClassDefinition> _classDefs = new Dictionary<string, MermaidClassDefinition>();
    Dictionary<string, string> _classes = new Dictionary<string, string>();
    Dictionary<string, string> _styles = new Dictionary<string, string>();
    /// <summary>
    /// Keyed by link position in Edges, counting from 0, as linkStyle numbers links.
    /// </summary>
    Dictionary<int, string> _linkStyles = new Dictionary<int, string>();
    /// <summary>
    /// Used for any link with no linkStyle entry of its own; empty means the line kind decides the
    /// look.
    /// </summary>
    string _linkStyleDefault = "";
    string _title;
    Dictionary<string, MermaidNode> _nodeDict = new Dictionary<string, MermaidNode>();

    public DiagramDirection Direction { get => _direction; set => _direction = value; }
    public List<MermaidNode> Nodes { get => _nodes; private set => _nodes = value; }
    public List<MermaidEdge> Edges { get => _edges; private set => _edges = value; }
    public string Title { get => _title; set => _title = value; }
    public Dictionary<string, MermaidClassDefinition> ClassDefinitions
    {
        get => _classDefs;
        private set => _classDefs = value;
    }
    public Dictionary<string, string> NodeClassNames
    {
        get => _classes;
        private set => _classes = value;
    }
    public Dictionary<string, string> NodeStyleNames
    {
        get => _styles;
        private set => _styles = value;
    }
    public Dictionary<int, string> EdgeStyleNames
    {
        get => _linkStyles;
        private set => _linkStyles = value;
    }

    /// <summary>
    /// Clears the parsed data.
    /// </summary>
    void Clear()
    {
        Nodes.Clear();
        Edges.Clear();
        _nodeDict.Clear();
        ClassDefinitions.Clear();
        NodeClassNames.Clear();
        NodeStyleNames.Clear();
        EdgeStyleNames.Clear();
        _linkStyleDefault = "";
        Title = null;
    }

    /// <summary>
    /// The diagram begins with the keyword graph followed by an orientation statement, 
    /// and then followed by statements that define nodes and edges.
    /// The flowchart uses the flowchart keyword also.
    /// 
    /// Nodes (geometric shapes) can be defined with a few different shapes.The general syntax for defining a node 
    /// is id + shape delimiters(square brackets, parenthesis, etc) + text.
    /// Node text can be enclosed in quotation marks, which are not shown.
    /// 
    /// Links(arrows) can be defined with varying optional lengths, with or without text, with arrowheads or not ,
    /// with different types of lines(dotted, thick or normal), 
    /// and can be chained together in a single statement.
    /// 
    /// Links can also have text content, e.g. by adding |my text| to the end of link tag, 
    /// just before the node that the link points to.
    /// 
    /// You can comment like this %% This is a comment
    /// 
    /// Style definitions (classDef, class, style and linkStyle) are used for associating css properties 
    /// with nodes and links in the graph.
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public bool Parse(string content)
    {
        // Every call starts from empty state, so one parser can be reused for several definitions.
        Clear();

        // Splitting on both '\r' and '\n' with empty entries removed handles both line-ending
        // styles, but it also means blank lines never reach the loop.
        var lineInfos = content.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        // ParseInit takes the config block and header line out of lineInfos, so the loop below
        // sees only statements.
        if (!ParseInit(lineInfos))
        {
            return false;
        }

        foreach (var line in lineInfos)
        {
            var li = line.Trim();
            // Style statements are tested before links, so a line starting with classDef, class,
            // style or linkStyle is never read as a node or link. parseClass is called after
            // parseClassDef because "class" is a prefix of "classDef".
            if (ParseCommentAndIgnoredLine(li) || parseClassDef(li) || parseClass(li) || parseStyle(li) || parseLinkStyle(li))
            {
                continue;
            }

            // Splitting on every link token yields one piece per node. For example, "A --> B ---
            // C" gives ["A ", " B ", " C"], which is two links.
            var words = li.Split(_edgeDesc, StringSplitOptions.None);
            if (words.Length >= 2)
            {
                var prevPart = words[0];
                // prevPart carries the right-hand node text into the next pass, so each link in a
                // chain starts where the last one ended.
                for (var i = 0; i < words.Length - 1; ++i)
                {
                    // e.g.  A --> B
                    var edgeIndex = GetEdgeType(li, words[i], words[i + 1]);
                    prevPart = ParseChainedLine(prevPart, words[i + 1], edgeIndex);
                }
            }
            else
            {
                // no edge
                MermaidNode node = ParseNodeDescription(li);
                AddNode(node);
            }
        }

        return true;
    }

    /// <summary>
    /// Parses the content and builds the diagram from it.
    /// </summary>
    /// <param name="flowChart"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public bool BuildDiagram(IDiagram flowChart, string content)
    {
        // parse first
        if (!Parse(content))
        {
            return false;
        }

        // generate the diagram
        flowChart.Clear();
        flowChart.Header = Title;
        flowChart.Direction = Direction;

        Dictionary<string, INode> dictNode = new Dictionary<string, INode>();

        // Create node
        foreach (var node in Nodes)
        {
            if (node.Id == null)
            {
                continue;
            }

            // Converts "<br/>" in the label to a real line break for the diagram node.
            var lbl = node.Label.Replace("<br/>", "\n");

            var n = flowChart.CreateNode(lbl);
            if (n != null)
            {
                // The label goes into the title only when CreateNode left it empty, so a title set
                // by the diagram is kept.
                if (string.IsNullOrEmpty(n.Title.Text))
                {
                    n.Title.Text = lbl;
                }

                switch (node.Shape)
                {
                    case Stage.Rectangle2:
                        n.Shape = Shape.Rectangle;
                        break;
                    case Stage.Rounded:
                    case Stage.Stadium:
                        n.Shape = Shape.RoundedRectangle;
                        break;
                    case Stage.Step7:
                        n.Shape = Shape.Diamond;
                        break;
                    case Stage.Circle2:
                        n.Shape = Shape.Circle;
                        break;
                }

                dictNode[node.Id] = n;

                // An inline style statement for the id takes priority, and class styling is then
                // skipped entirely.
                if (NodeStyleNames.ContainsKey(node.Id))
                {
                    var stlStrs = ParseStyleString(NodeStyleNames[node.Id]);
                    n.SetStyle(stlStrs.nodeStyle, null);
                    if (stlStrs.titleStyle != null)
                    {
                        n.SetStyle(stlStrs.titleStyle, "Title");
                    }
                }
                else
                {
                    // The order of lookup is: a class statement for the id, then a ":::" class on
                    // the node, then "default". The style is applied only if a classDef with that
                    // name exists.
                    var cls = !string.IsNullOrEmpty(node.Tag) ? node.Tag : "default";
                    if (NodeClassNames.ContainsKey(node.Id))
                    {
                        cls = NodeClassNames[node.Id];
                    }

                    MermaidClassDefinition cD;
                    if (ClassDefinitions.TryGetValue(cls, out cD))
                    {
                        var stlStrs = ParseStyleString(cD.Value);
                        n.SetStyle(stlStrs.nodeStyle, null);
                        if (stlStrs.titleStyle != null)
                        {
                            n.SetStyle(stlStrs.titleStyle, "Title");
                        }
                    }
                }

                flowChart.AddNode(n, false);
            }
        }

        // Create Edge
        foreach (var edge in Edges)
        {
            if ((edge.Source == null) || (edge.Target == null))
            {
                continue;
            }

            // IndexOf finds the first equal item, so the index matches the link's position only
            // while every stored edge is a distinct object.
            int lsIndex = Edges.IndexOf(edge);

            // dictNode has every id that AddNode kept, because each edge's ends were added as
            // nodes when the edge was parsed.
            var e = flowChart.CreateEdge(dictNode[edge.Source], dictNode[edge.Target]);
            if (e != null)
            {
                e.Source = dictNode[edge.Source];
                e.Target = dictNode[edge.Target];
                e.Text = edge.Label;

                // Each row of _edgeDesc has 12 tokens, one row per line kind, so the weight modulo
                // 12 gives the position within its row. For example, weight 17 ("==>") gives 5, an
                // arrow at the target. An unmatched weight of -1 gives -1 and adds no arrow.
                var t = edge.Weight % 12;

                // edge type % 12 in
                // 3, 4, 5 ==> target arrow
                // 6, 7, 8 ==> source arrow
                // 0, 1, 2 ==> source and target arrows

                switch (t)
                {
                    case 3:
                    case 4:
                    case 5:
                        e.TargetArrow = ArrowStyle.Normal;
                        break;
                    case 6:
                    case 7:
                    case 8:
                        e.SourceArrow = ArrowStyle.Normal;
                        break;
                    case 0:
                    case 1:
                    case 2:
                        e.SourceArrow = ArrowStyle.Normal;
                        e.TargetArrow = ArrowStyle.Normal;
                        break;
                }


                // The line kind comes from the row, meaning weight divided by 12; see
                // GetLineStyle.
                Mode ls = GetLineStyle(edge.Weight);
                string lineStyle;
                if (!EdgeStyleNames.TryGetValue(lsIndex, out lineStyle))
                {
                    lineStyle = _linkStyleDefault;
                }

                // Any link style, per link or default, replaces the thick or dotted look implied
                // by the token.
                if (!string.IsNullOrEmpty(lineStyle))
                {
                    var stlStrs = ParseStyleString(lineStyle);
                    e.SetStyle(stlStrs.nodeStyle, null);
                }
                else
                {
                    if (ls == Mode.Thick)
                    {
                        e.SetStyle(new _Style { StrokeThickness = 3 }, null);
                    }
                    else if (ls == Mode.Dotted)
                    {
                        e.SetStyle(new _Style { StrokePattern = new double[] { 2, 2 } }, null);
                    }
                }

                flowChart.AddEdge(e, false);
            }
        }

        return true;
    }

    /// <summary>
    /// Get line style according to the type
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    Mode GetLineStyle(int type)
    {
        var lineStyle = Mode.Normal2;
        // Weights 12 to 23 are the "=" row and 24 to 35 the dotted row. Anything else, including
        // -1, is drawn normal.
        if (type > 11 && type <= 23)
        {
            lineStyle = Mode.Thick;
        }
        else if (type > 23 && type <= 35)
        {
            lineStyle = Mode.Dotted;
        }

        return lineStyle;
    }

    #region -- Sub Parsers --
    /// <summary>
    /// Parse the information ahead such as diagram type, direction, configuration etc.
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    bool ParseInit(List<string> list)
    {
        bool isFlowChart = false;
        bool isConfig = false;
        int i = 0;
        // i stops at the closing delimiter, so RemoveRange below drops the whole block including
        // both delimiters. Title lines are only picked up after the opening delimiter.
        for (; i < list.Count; i++)
        {
            var li = list[i].Trim();

            // config
            if (li == ConfigDelimiter)
            {
                if (isConfig)
                {
                    break;
                }

                isConfig = true;
            }

            if (isConfig && li.StartsWith("title:"))
            {
                Title = li.Replace("title:", "").Trim();
            }
        }

        if (isConfig)
        {
            // If no closing delimiter is found, i equals Count and i + 1 exceeds it, so
            // RemoveRange throws.
            list.RemoveRange(0, i + 1);
        }

        if (list.Count > 0)
        {
            var d = list[0].Trim().Split();
            if (d.Length > 0)
            {
                // The parse succeeds only when the first remaining line starts with one of these
                // keywords. Any other diagram type makes Parse return false.
                if ((d[0] == "flowchart") || (d[0] == "graph"))
                {
                    list.RemoveAt(0);
                    isFlowChart = true;
                }

                if (d.Length > 1)
                {
                    // TB and TD both map to top-to-bottom. An unknown token, or no token, leaves
                    // Direction unchanged from a previous parse.
                    int index = _directionsCand.IndexOf(d[1]);
                    switch (index)
                    {
                        case 0:
                        case 1:
                            Direction = DiagramDirection.TopBottom;
                            break;
                        case 2:
                            Direction = DiagramDirection.BottomTop;
                            break;
                        case 3:
                            Direction = DiagramDirection.RightLeft;
                            break;
                        case 4:
                            Direction = DiagramDirection.LeftRight;
                            break;
                    }
                }
            }
        }

        return isFlowChart;
    }

    /// <summary>
    /// Parse the classDef line.
    /// e.g.    classDef className font-size:12px;background:#fff;border: 1px solid red;
    ///         classDef default fill:#f9f,stroke:#333,stroke-width:4px;
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    bool parseClassDef(string line)
    {
        if (!line.StartsWith("classDef"))
        {
            return false;
        }

        // An empty separator array splits on whitespace. A count of 3 keeps the whole rest of the
        // line, spaces included, as the last part.
        var arr = line.Split(new char[0], 3, StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 2)
        {
            MermaidClassDefinition cdef = new MermaidClassDefinition { Name = arr[1].Trim(), Value = arr[2].Trim() };
            ClassDefinitions[cdef.Name] = cdef;
        }

        // The line is claimed even when it has too few parts, so a bare "classDef" is dropped
        // rather than parsed as a node.
        return true;
    }

    /// <summary>
    /// Parse class line
    ///  class A,B,C mycustomclass
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    bool parseClass(string line)
    {
        // This also matches "classDef", which is why the caller tries parseClassDef first.
        if (!line.StartsWith("class"))
        {
            return false;
        }

        var arr = line.Split(new char[0], 3, StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 2)
        {
            var ids = arr[1].Trim().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var cls = arr[2].Trim();
            foreach (var id in ids)
            {
                NodeClassNames[id] = cls;
            }
        }

        return true;
    }

    /// <summary>
    /// Parse style line
    ///     style <node id(s)><style definition>
    ///     style Node Styles
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    bool parseStyle(string line)
    {
        if (!line.StartsWith("style"))
        {
            return false;
        }

        var arr = line.Split(new char[0], 3, StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 2)
        {
            var ids = arr[1].Trim().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var cls = arr[2].Trim();
            foreach (var id in ids)
            {
                NodeStyleNames[id] = cls;
            }
        }

        return true;
    }

    /// <summary>
    /// Parse LinkStyle line.
    /// The linkStyle statement can target either a single connection with a connection number, 
    /// or every connection in the diagram with the default keyword.
    /// 
    /// Connection numbers are noted on the diagram starting with 0 at the first connection 
    /// defined in the diagram, and increasing with each new connection defined. 
    /// For example, in A-->B; B-->c; c-->D; linkStyle 1 stroke:#ff3;, the style applies 
    /// to B-->c as that link is the second link defined in the diagram.
    /// 
    /// The link style properties that are supported include:
    ///   stroke—specifies color
    ///   stroke-width—specifies the width as a valid size in px
    ///   stroke-dasharray—specifies the length of dots and gaps
    /// 
    /// In addition to styling individual links, it's possible to set a default style for all links in the diagram.
    /// 
    ///      linkStyle default stroke:#ff3, stroke-width:4px, color:red;
    /// 
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    bool parseLinkStyle(string line)
    {
        if (!line.StartsWith("linkStyle"))
        {
            return false;
        }

        var arr = line.Split(new char[0], 3, StringSplitOptions.RemoveEmptyEntries);
        if (arr.Length > 2)
        {
            var idx = arr[1].Trim();
            if (idx == "default")
            {
                _linkStyleDefault = arr[2].Trim();
            }
            else
            {
                // Several indices may share one style, as in "linkStyle 0,2 ...". Non-numeric
                // entries are skipped.
                var idxs = idx.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var lstyle = arr[2].Trim();
                foreach (var i in idxs)
                {
                    int j;
                    if (int.TryParse(i, out j))
                    {
                        EdgeStyleNames[j] = lstyle;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Gets a node that was already added by its id.
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    MermaidNode GetNode(string line)
    {
        MermaidNode node = null;
        _nodeDict.TryGetValue(line, out node);  // check if id has created.
        return node;

    }

    /// <summary>
    /// Checks whether the line is empty, a header or a comment.
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    bool ParseCommentAndIgnoredLine(string line)
    {
        // Header lines are ignored here too, because ParseInit removes only the first line.
        return string.IsNullOrWhiteSpace(line) || line.StartsWith("graph") || line.StartsWith("flowchart") || line.StartsWith("%%");
    }

    /// <summary>
    /// To get the edge index, which will use to get the edge style.
    /// </summary>
    /// <param name="line"></param>
    /// <param name="prevWord"></param>
    /// <param name="nextWord"></param>
    /// <returns></returns>
    int GetEdgeType(string line, string prevWord, string nextWord)
    {
        int eType = -1;
        // _edgeDesc lists longer tokens before their shorter suffixes, so the first token whose
        // surroundings match gives the most specific kind. Returns -1 if nothing matches.
        for (var i = 0; i < _edgeDesc.Length; ++i)
        {
            if (line.Contains(prevWord + _edgeDesc[i] + nextWord))
            {
                eType = i;
                break;
            }
        }

        return eType;
    }

    /// <summary>
    /// Parse the line that contains edge informations
    /// </summary>
    /// <param name="prevWord"></param>
    /// <param name="nextWord"></param>
    /// <param name="edgeType"></param>
    /// <returns></returns>
    string ParseChainedLine(string prevWord, string nextWord, int edgeType)
    {
        string pw = prevWord.Trim();
        string nw = nextWord.Trim();

        // split prevWord and check if description exist
        var o = GetDescription(pw);
        var a = ParseNodeDescription(o.part);

        var vnd = GetNextNodeInfo(nw);
        if (vnd.nextline.Length == 0)
        {
            AddNode(a);
            return vnd.nextline;
        }
        var c = ParseNodeDescription(GetDescription(vnd.nextline).part);
        AddNode(a);
        AddNode(c);
        var linkText = string.IsNullOrEmpty(o.desc) ? vnd.linktext : o.desc;
        Edges.Add(new MermaidEdge { Source = a.Id, Target = c.Id, Label = linkText, Weight = edgeType });
        // Returns the right-hand node text, without its "|text|" part, so it becomes the source of
        // the next link in a chain.
        return vnd.nextline;
    }

    /// <summary>
    /// Add node to diagram
    /// </summary>
    /// <param name="node"></param>
    void AddNode(MermaidNode node)
    {
        if (node == null || node.Id == null)
        {
            return;
        }

        // The first definition of an id wins, and later shapes or labels for the same id are
        // ignored.
        if (!_nodeDict.ContainsKey(node.Id))
        {
            _nodeDict[node.Id] = node;
            Nodes.Add(node);
        }
    }

    /// <summary>
    ///  id[description]:::class, id(description), id{description} or just id
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    MermaidNode ParseNodeDescription(string line)
    {
        // get class was applied to this node 
        var appliedClasses = line.Split(new[] { ":::" }, StringSplitOptions.RemoveEmptyEntries);
        // Text after ":::" is the node's class name; any further ":::" parts are dropped.
        var cns = appliedClasses.Length > 1 ? appliedClasses[1].Trim() : null;

        line = appliedClasses[0].Trim();
        // _nodeDescInst lists two-character openers before their one-character prefixes, so "(["
        // and "((" are found before "[" and "(".
        var instruction = FindFirst(line, _nodeDescInst);

        string id = instruction.Item1 == -1 ? line : line.Substring(0, instruction.Item1);
        string desc = line;
        var nodeType = Stage.Unspecified;
        var p = instruction.Item1 == -1 ? new Tuple<int, int>(-1, 0) : FindLast(line, new[] { _nodeDescInst1[instruction.Item3] });
        // A label is taken only when a closer comes after the opener. Otherwise the label is the
        // whole text and the shape is left unspecified.
        if (instruction.Item1 >= 0 && p.Item1 > instruction.Item1)
        {
            // For example, in "A([text])" the opener "([" is at 1 with length 2, and the last "])"
            // is at 7. That gives Substring(3, 7 - 1 - 2) = "text".
            desc = line.Substring(instruction.Item1 + instruction.Item2, p.Item1 - instruction.Item1 - instruction.Item2);
            desc = desc.Trim(new[] { '"' });
            nodeType = GetNodeType(line.Substring(instruction.Item1, p.Item1 - instruction.Item1 + p.Item2));
        }
        MermaidNode node = new MermaidNode
        {
            Id = id,
            Label = desc,
            Tag = cns,
            Shape = nodeType
        };
        return node;
    }

    /// <summary>
    /// Returns the position and length of the earliest token in the line, taking list order on a
    /// tie, along with its list index. If none is found, the position is -1 and the index equals the
    /// number of tokens.
    /// </summary>
    Tuple<int, int, int> FindFirst(string line, string[] words)
    {
        int pos = -1;
        int length = 0;

        int index = words.Length;
        for (int k = 0; k < words.Length; k++)
        {
            int found = line.IndexOf(words[k]);
            if (found != -1 && (pos == -1 || found < pos))
            {
                pos = found;
                length = words[k].Length;
                index = k;
            }
        }

        return new Tuple<int, int, int>(pos, length, index);
    }

    /// <summary>
    /// The closer is found with LastIndexOf, so brackets inside the label do not end it early.
    /// </summary>
    Tuple<int, int> FindLast(string line, string[] words)
    {
        int pos = -1;
        int length = 0;

        foreach (string w in words)
        {
            pos = line.LastIndexOf(w);
            length = w.Length;
            if (pos != -1)
            {
                break;
            }
        }

        return new Tuple<int, int>(pos, length);
    }

    Stage GetNodeType(string line)
    {
        Stage nodeType = Stage.Unspecified;
        // The index into _nodeDescInst decides the shape. The "<" opener, and no opener, leave the
        // shape unspecified.
        switch (FindFirst(line, _nodeDescInst).Item3)
        {
            case 0:
                nodeType = Stage.Stadium;
                break;
            case 1:
                nodeType = Stage.Circle2;
                break;
            case 2:
                nodeType = Stage.Rectangle2;
                break;
            case 3:
                nodeType = Stage.Rounded;
                break;
            case 4:
                nodeType = Stage.Step7;
                break;
        }

        return nodeType;
    }

    /// <summary>
    /// get description
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    (string part, string desc) GetDescription(string line)
    {
        string desc = "";
        // Only the first text segment after a link fragment is kept, and the caller uses it as
        // link text.
        string[] words = line.Split(new[] { "--", "-.", "==" }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 1)
        {
            desc = words[1].Trim();
        }

        return (words[0].Trim(), desc);
    }

    /// <summary>
    /// Get Next node and descrition. eg: |abc| xxxx or xxxx
    /// </summary>
    /// <param name="line"></param>
    /// <returns></returns>
    (string nextline, string linktext) GetNextNodeInfo(string line)
    {
        // "|text| B" gives ("B", "text"). Without pipes the whole text is the node.
        string[] words = line.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 1)
        {
            return (words[1].Trim(), words[0].Trim());
        }

        return (words.Length > 0 ? words[0].Trim() : "", "");
    }
    #endregion

    /// <summary>
    /// Get node style and label style
    /// </summary>
    /// <param name="cStr"></param>
    /// <returns></returns>
    public static (_Style nodeStyle, _Style titleStyle) ParseStyleString(string cStr)
    {
        // A thickness of -1 marks it as not set, and SetStyle skips negative values so the current
        // thickness stays.
        var style = new _Style { StrokeThickness = -1 };
        _Style titleStyle = null;

        if (string.IsNullOrEmpty(cStr))
        {
            return ( nodeStyle: style, titleStyle: titleStyle );
        }

        // Commas and semicolons both separate entries, except commas inside parentheses, such as
        // in rgb(...).
        string[] words = SplitStyleParts(cStr);
       // ["fill:#fff", "stroke-width:2px"],

        foreach (var w in words)
        {
            var kv = w.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (kv.Length == 2)
            {
                var pName = kv[0].Trim();
                var pVal = kv[1].Trim();

                // node style
               switch (pName)
               {
                    case "background":
                    case "fill":
                        style.Fill = ParseColor(pVal).ToArgb();
                        break;
                    case "color":
                        titleStyle = new _Style();
                        titleStyle.Stroke = ParseColor(pVal).ToArgb();
                        break;
                    case "stroke":
                        style.Stroke = ParseColor(pVal).ToArgb();
                        break;
                    case "stroke-width":
                        if (pVal.EndsWith("px"))
                        {
                            pVal = pVal.Substring(0, pVal.Length - 2);  // remove px
                        }
                        // This throws a FormatException on a value that is not numeric.
                        style.StrokeThickness = double.Parse(pVal, CultureInfo.InvariantCulture);
                        break;
                    case "font":
                        style.Font = Standard.Font.Parse(pVal);
                        break;
                    case "font-size":
                        if (style.Font == null)
                        {
                            style.Font = new Standard.Font();
                        }
                        ((Standard.Font)style.Font).ParseFontSize(pVal);
                        break;
                    case "font-family":
                        style.Font = new Standard.Font { FontName = pVal.Trim(new[] { '"' }) };
                        break;
                    case "stroke-dasharray":
                        string[] wordsT = pVal.Split(new[] { ' ' });
                        var t = new List<double>();
                        foreach (var j in wordsT)
                        {
                            double d;
                            if (double.TryParse(j, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
                            {
                                t.Add(d);
                            }
                        }
                        if (t.Count > 0)
                        {
                            style.StrokePattern = t.ToArray();
                        }
                        break;
                }
            }
        }
        
        return (nodeStyle: style, titleStyle: titleStyle);
    }

    private static string[] SplitStyleParts(string cStr)
    {
        var parts = new List<string>();
        int depth = 0;
        int start = 0;
        for (int k = 0; k < cStr.Length; k++)
        {
            char ch = cStr[k];
            if (ch == '(')
            {
                depth++;
            }
            else if (ch == ')' && depth > 0)
            {
                depth--;
            }
            else if ((ch == ';' || ch == ',') && depth == 0)
            {
                if (k > start)
                {
                    parts.Add(cStr.Substring(start, k - start));
                }
                start = k + 1;
            }
        }
        if (cStr.Length > start)
        {
            parts.Add(cStr.Substring(start));
        }
        return parts.ToArray();
    }

    /// <summary>
    /// Parses a color given as rgb(...), #RGB, #RRGGBB, #AARRGGBB or a color name.
    /// </summary>
    /// <param name="cStr"></param>
    /// <returns></returns>
    static Drawing.Color ParseColor(string cStr)
    {
        Drawing.Color color = Drawing.Color.Empty;
        
        
        if (cStr.IndexOf("rgb") == 0)
        {
            int s1 = cStr.IndexOf('(');
            int s2 = cStr.IndexOf(')');
            if (s1 > -1 && s2 > -1)
            {
                var s = cStr.Substring(s1 + 1, s2 - (s1+1)).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length > 2)
                {
                    var CI = CultureInfo.InvariantCulture.NumberFormat;
                    int r = int.Parse(s[0], CI);
                    int g = int.Parse(s[1], CI);
                    int b = int.Parse(s[2], CI);
                    // The alpha is a fraction from 0 to 1 scaled to a byte. For example, 0.5 gives
                    // 127.
                    int a = (int)((s.Length > 3 ? double.Parse(s[3], CI) : 1) * 255);
                    color = Drawing.Color.FromArgb((byte)a, (byte)r, (byte)g, (byte)b);
                }
            }
        }

        // An rgb(...) value skips the branches below.
        else if (cStr.IndexOf("#") == 0)
        {
            if (cStr.Length == 4)
            {
                // #RGB 
                var r = byte.Parse(cStr.Substring(1, 1) + cStr.Substring(1, 1), NumberStyles.HexNumber);
                var g = byte.Parse(cStr.Substring(2, 1) + cStr.Substring(2, 1), NumberStyles.HexNumber);
                var b = byte.Parse(cStr.Substring(3, 1) + cStr.Substring(3, 1), NumberStyles.HexNumber);
                color = Drawing.Color.FromArgb(255, r, g, b);
            }
            else if (cStr.Length == 7)
            {
                // #RRGGBB
                var r = byte.Parse(cStr.Substring(1, 2), NumberStyles.HexNumber);
                var g = byte.Parse(cStr.Substring(3, 2), NumberStyles.HexNumber);
                var b = byte.Parse(cStr.Substring(5, 2), NumberStyles.HexNumber);
                color = Drawing.Color.FromArgb(255, r, g, b);
            }
            else if (cStr.Length == 9)
            {
                // #AARRGGBB
                var a = byte.Parse(cStr.Substring(1, 2), NumberStyles.HexNumber);
                var r = byte.Parse(cStr.Substring(3, 2), NumberStyles.HexNumber);
                var g = byte.Parse(cStr.Substring(5, 2), NumberStyles.HexNumber);
                var b = byte.Parse(cStr.Substring(7, 2), NumberStyles.HexNumber);
                color = Drawing.Color.FromArgb(a, r, g, b);
            }
        }
        else
        {
            var cname = cStr.ToLower(CultureInfo.InvariantCulture);
            // "grey" is handled directly because FromName knows only the spelling "Gray".
            if (cname == "grey")
            {
                color = Drawing.Color.Gray;
            }
            else
            {
                color = Drawing.Color.FromName(cname);
            }
        }
        return color;
    }

    /// <summary>
    /// The order matters, because ParseInit maps each index to a direction.
    /// </summary>
    readonly List<string> _directionsCand = new List<string> { "TB", "TD", "BT", "RL", "LR" };

    // edge descriptions, the index describes the kind of the edge
    static string[] _edgeDesc = new[] { "<---->", "<--->", "<-->", "---->", "--->", "-->", "<----", "<---", "<--", "-----", "----", "---",
                                        "<====>", "<===>", "<==>", "====>", "===>", "==>", "<====", "<===", "<==", "=====", "====", "===",
                                        "<-...->", "<-..->", "<-.->", "-..->", "-.->", ".->", "<-...-", "<-..-", "<-.", "-...-", "-..-", "-.-"};

    // Instructions
    static string[] _nodeDescInst = new[] { "([", "((", "[", "(", "{", "<" };
    /// <summary>
    /// This array is kept in the same order as _nodeDescInst, and each closer pairs with the opener
    /// at the same position.
    /// </summary>
    static string[] _nodeDescInst1 = new[] { "])", "))", "]", ")", "}", ">" };
}
