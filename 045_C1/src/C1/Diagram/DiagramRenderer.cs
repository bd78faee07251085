/*
 * Lays out and draws a diagram with the MSAGL layered (Sugiyama) engine. Render takes space for
 * header, footer and legend, then builds a GeometryGraph from the bound or directly held nodes and
 * edges. DrawTotal runs the layout, moves the result into the remaining rectangle and paints edges
 * before nodes. Measure runs the same build and layout to report the size the content wants.
 * GetGeomGraph rebuilds the shared _nodeMap and legend label list on each call, and
 * CreateSettings, GetRect and node drawing read them, so the graph must be built first. The last
 * laid-out graph is kept for HitTest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using Microsoft.Msagl.Layout.Layered;
using Microsoft.Msagl.Miscellaneous;
using C1.Chart;

namespace C1.Diagram
{
    using _Point = C1.Chart._Point;

    /// <include file='..\ControlDoc.xml' path='doc/members/member[@name="T:Elements.DiagramRenderer"]/*'/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DiagramRenderer : ChartRendererBase
    {
        private IDiagram diagram;
        /// <summary>
        /// Graph built by the latest Render; DrawTotal lays it out and transforms it in place, and
        /// HitTest searches it, so before any render only header, footer and legend can be hit.
        /// </summary>
        private GeometryGraph sourceAsGraph;

        public DiagramRenderer(IDiagram diagram) : base(diagram)
        {
            this.diagram = diagram;
            // Whenever the binder has generated nodes, they replace the diagram's own node and
            // edge lists (see GetGeomGraph).
            this._binder = new DiagramDataBinder(diagram);
        }

        /// <summary>
        /// The chart argument is not used; the diagram given to the constructor is drawn into the
        /// requested rectangle.
        /// </summary>
        public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
            Render(engine, x, y, w, h);
        }

        public void Render(IRenderEngine engine, double w, double h)
        {
            Render(engine, 0, 0, w, h);
        }

        /// <summary>
        /// Auto resolves to the right side and any explicit position passes through; Measure uses
        /// the same choice to decide whether the legend adds width or height.
        /// </summary>
        protected override Position GetLegendPosition(ILegend legend, double w, double h)
        {
            return legend.Position == Position.Auto ? Position.Right : legend.Position;
        }

        public void Render(IRenderEngine engine, double x, double y, double w, double h)
        {
            // empty chart
            if (w == 0 || h == 0)
            {
                // A zero width or height draws nothing at all, not even titles or legend, and
                // raises neither rendering event.
                return;
            }

            // data rect
            var rect = new _Rect(x, y, w, h);

            // calc legend rect
            var legend = diagram.Legend;

            // title
            rect = DrawTitle(engine, rect, diagram.Header, false, true);
            // Each DrawTitle result feeds the next step, so the footer is taken from what the
            // header left.
            rect = DrawTitle(engine, rect, diagram.Footer, true, true);

            // msagl graph
            this.sourceAsGraph = GetGeomGraph(engine);

            // legend
            rect = MeasureLegend(engine, legend, rect);

            // margins
            var margin = diagram.GetMargin();

            // Margins are removed after titles and legend; e.g. a 400-wide area with left 10 and
            // right 20 margins leaves 370, starting 10 further right.
            rect.Width -= (margin.Left + margin.Right);
            rect.Height -= (margin.Top + margin.Bottom);

            rect.Left += margin.Left;
            rect.Top += margin.Top;

            // arrange
            {
                // raise rendering
                diagram.OnRendering(engine, w, h);

                // draw total
                DrawTotal(engine, rect);

                // Both branches render the legend; only the position differs, the computed
                // LegendPosition or None.
                if (legend.Position != Position.None)
                {
                    legend.Render(engine, LegendPosition, LegendRect);
                }
                else
                {
                    legend.Render(engine, Position.None, LegendRect);
                }

                // raise rendered
                diagram.OnRendered(engine, w, h);
            }
        }

        /// <summary>
        /// Builds and lays out a fresh graph separate from sourceAsGraph. The titles are measured
        /// against a dummy 100x100 rectangle only to read the HeaderRect and FooterRect sizes, and
        /// margins are added. The returned width is the larger of the graph-plus-legend content and
        /// the widest title.
        /// </summary>
        public _Size Measure(IRenderEngine engine)
        {
            var graph = GetGeomGraph(engine);

            var settings = CreateSettings();
            LayoutHelpers.CalculateLayout(graph, settings, null, null);
            graph.UpdateBoundingBox();

            // create a rect
            var rect = new _Rect(0, 0, 100, 100);

            // calc header height
            DrawTitle(engine, rect, diagram.Header, false, false);

            // calc footer height
            DrawTitle(engine, rect, diagram.Footer, true, false);

            var titleWidth = Math.Max(HeaderRect.Width, FooterRect.Width);

            var margin = diagram.GetMargin();

            var hmargin = margin.Left + margin.Right;
            var vmargin = margin.Top + margin.Bottom;

            var contentWidth = graph.BoundingBox.Width + hmargin;
            // Example: a 200x120 graph, a 20-high header, a 15-high footer and margins of 10 each
            // way give 210 wide and 165 high before the legend is added.
            var contentHeight = graph.BoundingBox.Height + HeaderRect.Height + FooterRect.Height + vmargin; // text for measure

            // calculate height & width from legend
            var legend = diagram.Legend;

            var legendSize = legend.GetDesiredSize(engine, contentWidth, contentHeight);

            // Side positions put the legend beside the content, adding its width and keeping the
            // taller height; e.g. a 50x80 legend on the right turns 210x165 into 260x165.
            // Top/bottom-like positions stack it and add its height, and None leaves the size
            // unchanged.
            switch (GetLegendPosition(legend, contentWidth, contentHeight))
            {
                case Position.Left:
                case Position.Right:
                case Position.TopLeft:
                case Position.TopRight:
                case Position.BottomLeft:
                case Position.BottomRight:
                    contentWidth += legendSize.Width;
                    contentHeight = Math.Max(contentHeight, legendSize.Height);
                    break;
                case Position.Top:
                case Position.Bottom:
                case Position.LeftTop:
                case Position.LeftBottom:
                case Position.RightTop:
                case Position.RightBottom:
                    contentWidth = Math.Max(contentWidth, legendSize.Width);
                    contentHeight += legendSize.Height;
                    break;
                default:
                    break;
            }

            return new _Size(Math.Max(contentWidth, titleWidth), contentHeight);
        }

        /// <summary>
        /// Builds fresh settings on each call. The diagram direction picks a plane transformation,
        /// and any direction not listed keeps the default one. Routing is copied from the diagram,
        /// and pinned nodes are translated into layout nodes.
        /// </summary>
        public LayoutAlgorithmSettings CreateSettings()
        {
            var settings = new SugiyamaLayoutSettings();

            switch (diagram.Direction)
            {
                case DiagramDirection.LeftRight:
                    settings.Transformation = PlaneTransformation.Rotation(Math.PI / 2);
                    break;
                case DiagramDirection.RightLeft:
                    settings.Transformation = PlaneTransformation.Rotation(-Math.PI / 2);
                    break;
                case DiagramDirection.BottomTop:
                    settings.Transformation = PlaneTransformation.Rotation(Math.PI);
                    break;
                case DiagramDirection.TopBottom:
                    // This matrix mirrors x (x' = -x, y' = y) instead of rotating.
                    settings.Transformation = new PlaneTransformation(-1, 0, 0, 0, 1, 0);
                    break;
            }

            // The cast maps by underlying numeric value, so the diagram's routing enum must line
            // up with MSAGL's EdgeRoutingMode.
            settings.EdgeRoutingSettings.EdgeRoutingMode = (Microsoft.Msagl.Core.Routing.EdgeRoutingMode)diagram.EdgeRouting;

            // pin/minzero
            if (diagram.LayoutSettings != null)
            {
                // _nodeMap is filled by GetGeomGraph, so it has to run before this; a pinned node
                // that is not in it (a hidden one) is skipped, as edges to it are.
                var frontNodes = diagram.LayoutSettings.MinLayerNodes.Where(_nodeMap.ContainsKey).Select(n => _nodeMap[n]);

                // Pinning is requested only when at least one pinned node survived into the node
                // map.
                if (frontNodes.Count() > 0)
                {
                    settings.PinNodesToMinLayer(frontNodes.ToArray());
                }

                var backNodes = diagram.LayoutSettings.MaxLayerNodes.Where(_nodeMap.ContainsKey).Select(n => _nodeMap[n]);

                if (backNodes.Count() > 0)
                {
                    settings.PinNodesToMaxLayer(backNodes.ToArray());
                }
            }

            return settings;
        }

        /// <summary>
        /// Maps each visible diagram node to its layout node; cleared and refilled by GetGeomGraph,
        /// then read by CreateSettings, GetRect and edge creation.
        /// </summary>
        private Dictionary<INode, Node> _nodeMap = new Dictionary<INode, Node>();
        /// <summary>
        /// Distinct non-empty legend labels of visible nodes in first-seen order; a node's position
        /// in this list is passed to NodeRenderer as its legend index.
        /// </summary>
        List<string> _legendLabels = new List<string>();

        public List<string> LegendLabels
        {
            get
            {
                return _legendLabels;
            }
        }

        /// <summary>
        /// Lays out the graph built earlier in Render in place, so sourceAsGraph ends up holding
        /// the laid-out and later transformed coordinates that HitTest uses.
        /// </summary>
        private void DrawTotal(IRenderEngine engine, _Rect rect)
        {
            var graph = this.sourceAsGraph;

            // graph layout
            var settings = CreateSettings();

            LayoutHelpers.CalculateLayout(graph, settings, null, null);
            graph.UpdateBoundingBox();

            DrawMsaglGraph(engine, graph, rect);
        }

        /// <summary>
        /// Clears the node map and legend labels and rebinds if a rebuild was requested. It then
        /// creates one layout node per non-hidden node, with a boundary curve sized by
        /// NodeRenderer.Measure. An edge is added only when both its ends are mapped, and edges
        /// with text get a label sized in the edge's resolved font.
        /// </summary>
        private GeometryGraph GetGeomGraph(IRenderEngine re)
        {
            this._nodeMap.Clear();
            _legendLabels.Clear();

            Bind();

            var graph = new GeometryGraph();

            // Binder output is used when it has any nodes, and the diagram's own collections are
            // ignored; otherwise the diagram's are used.
            IList<INode> allNodes = _binder.HasNodes ? _binder.Nodes : this.diagram.Nodes;
            IList<IEdge> allEdges = _binder.HasNodes ? _binder.Edges : this.diagram.Edges;

            foreach (var n in allNodes)
            {
                if (n.Appearance == NodeAppearance.Hidden)
                {
                    continue;
                }

                var node = new Microsoft.Msagl.Core.Layout.Node(GetCurve(re, n), n);

                // Keyed by the diagram node; a node listed twice overwrites its earlier mapping
                // but still adds a second layout node.
                _nodeMap[n] = node;

                graph.Nodes.Add(node);

                // legend 
                var label = n.LegendItem;
                // Example: labels A, B, A from three nodes leave the list as [A, B].
                if (!string.IsNullOrEmpty(label) && !_legendLabels.Contains(label))
                {
                    _legendLabels.Add(label);
                }
            }

            // The null name gives the default node style and "Edge" the edge style; both go into
            // the edge style resolution that picks label fonts.
            var defaultNodeStyle = ((IStyleProvider)diagram).GetStyle(null);
            var defaultEdgeStyle = ((IStyleProvider)diagram).GetStyle("Edge");

            foreach (var e in allEdges)
            {
                if (!IsVisibleEdge(e))
                {
                    continue;
                }

                // TryGetValue leaves the out value null when the key is missing, so an edge whose
                // end is not among the mapped nodes is dropped.
                _nodeMap.TryGetValue(e.Source, out Node sourceNode);
                _nodeMap.TryGetValue(e.Target, out Node targetNode);

                if (sourceNode != null && targetNode != null)
                {
                    var edge = new Edge(sourceNode, targetNode);

                    edge.UserData = e;

                    // Ends whose resolved arrow style is None get no Arrowhead object in the
                    // layout geometry.
                    if (e.ActualSourceArrow != ArrowStyle.None)
                    {
                        edge.EdgeGeometry.SourceArrowhead = new Microsoft.Msagl.Core.Layout.Arrowhead();
                    }

                    if (e.ActualTargetArrow != ArrowStyle.None)
                    {
                        edge.EdgeGeometry.TargetArrowhead = new Microsoft.Msagl.Core.Layout.Arrowhead();
                    }

                    // label
                    if (!string.IsNullOrEmpty(e.Text))
                    {
                        var edgeStyle = EdgeRenderer.ResolveEdgeStyle(e, defaultNodeStyle, defaultEdgeStyle);
                        // The font is set on the engine before measuring so the label size matches
                        // the edge's resolved style.
                        re.SetFont(edgeStyle.Font);

                        var size = re.MeasureString(e.Text);

                        edge.Label = new Microsoft.Msagl.Core.Layout.Label(size.Width, size.Height, edge);

                        // Only horizontal placement is offered to the label placer.
                        edge.Label.PlacementStrategyPriority = new[] { Microsoft.Msagl.Core.Layout.Label.PlacementStrategy.Horizontal };
                    }

                    graph.Edges.Add(edge);
                }
            }

            return graph;
        }

        /// <summary>
        /// Edges missing either end, or touching a hidden node, are left out of layout.
        /// </summary>
        private bool IsVisibleEdge(IEdge edge)
        {
            // invisible edge
            if (edge.Source == null || edge.Target == null)
                return false;

            if (edge.Source.Appearance == NodeAppearance.Hidden || edge.Target.Appearance == NodeAppearance.Hidden)
                return false;

            return true;
        }

        /// <summary>
        /// True only for an edge with both ends set where at least one end is hidden; a null edge
        /// or a missing end counts as not blocked, so DrawMsaglGraph still renders it.
        /// </summary>
        private bool IsBlockedEdge(IEdge edge)
        {
            if (edge == null)
            {
                return false;
            }

            if (edge.Source == null || edge.Target == null)
            {
                return false;
            }

            if (edge.Source.Appearance == NodeAppearance.Hidden || edge.Target.Appearance == NodeAppearance.Hidden)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the laid-out graph into rect by offsetting its bounding box and flipping y, then
        /// draws edges first so nodes paint over them. Example: rect (0,0,400,300) and a 200x100
        /// box with Left 0, Top 100 give offsets Left 100 and Top 200. So y=100 maps to 100 and y=0
        /// to 200, centring the box.
        /// </summary>
        private void DrawMsaglGraph(IRenderEngine re, GeometryGraph graph, _Rect rect)
        {
            // Centre of the original rect, taken before the offsets below change it.
            var center = rect.Center;
            var b = graph.BoundingBox;
            rect.Left -= b.Left;
            rect.Top += b.Top;
            rect.Left += 0.5 * (rect.Width - b.Width);
            rect.Top += 0.5 * (rect.Height - b.Height);

            var transformation = new PlaneTransformation(1, 0, rect.Left, 0, -1, rect.Top);

            re.SetFill(null);
            // A default stroke, thickness 1 and no fill are set before any per-element styling.
            re.SetStroke(unchecked((int)0xFF000000));
            re.SetStrokeThickness(1);

            var defaultNodeStyle = ((IStyleProvider)diagram).GetStyle(null);
            var defaultEdgeStyle = ((IStyleProvider)diagram).GetStyle("Edge");

            // Transform changes the graph in place, so sourceAsGraph now holds screen coordinates.
            graph.Transform(transformation);

            foreach (Microsoft.Msagl.Core.Layout.Edge msaglEdge in graph.Edges)
            {
                // filter invisible edge
                if (!IsBlockedEdge(msaglEdge.UserData as IEdge))
                {
                    EdgeRenderer.RenderEdge(re, msaglEdge, defaultNodeStyle, defaultEdgeStyle);
                }
            }

            foreach (Microsoft.Msagl.Core.Layout.Node msaglNode in graph.Nodes)
            {
                var node = msaglNode.UserData as INode;

                if (node != null)
                {
                    var b2 = msaglNode.BoundingBox;
                    // After the y flip the box's Bottom is the smaller y, the on-screen top edge,
                    // so it serves as the rectangle's top.
                    var rr = new _Rect(b2.Left, b2.Bottom, b2.Width, b2.Height);

                    if (node.Appearance != NodeAppearance.Hidden)
                    {
                        DrawMsaglNode(re, node, rr, msaglNode.BoundaryCurve);
                    }
                }
            }

            HitTest(center.X, center.Y);
        }

        /// <summary>
        /// OnNodeRendering can cancel drawing; when it returns false neither the node is drawn nor
        /// OnNodeRendered raised.
        /// </summary>
        private void DrawMsaglNode(IRenderEngine re, INode node, _Rect rect, ICurve curve)
        {
            if (diagram.OnNodeRendering(re, node))
            {
                // A node whose label is not in the list, including a null label, gets index -1
                // from IndexOf.
                var index = _legendLabels.IndexOf(node.LegendItem); // Legend index is LabelIndex
                NodeRenderer.Render(re, node, diagram, rect, curve, index);
                diagram.OnNodeRendered(re, node);
            }
        }

        /// <summary>
        /// The curve encloses the measured size and is centred at (w/2, h/2). Circle and Diamond
        /// use the larger side: for a 60x40 node the circle radius is 30 and each diamond argument
        /// is about 42.4. Shapes not listed yield no curve.
        /// </summary>
        private ICurve GetCurve(IRenderEngine engine, INode node)
        {
            // size
            var size = NodeRenderer.Measure(engine, node, diagram);

            var center = new Point(size.Width * 0.5, size.Height * 0.5);
            switch (node.ActualShape)
            {
                case Shape.Default:
                case Shape.None: // None node should not be created
                    return CurveFactory.CreateRectangle(size.Width, size.Height, center);
                case Shape.Rectangle:
                    return CurveFactory.CreateRectangle(size.Width, size.Height, center);
                // NOTE: CurveFactory.CreateRoundedRectangle is very slow to get too smooth rr
                case Shape.RoundedRectangle:
                    return CurveFactory.CreateRectangleWithRoundedCorners(size.Width, size.Height, 8, 8, center);
                case Shape.Circle:
                    var d = 0.5 * Math.Max(size.Width, size.Height);
                    return CurveFactory.CreateCircle(d, new Point(d, d));
                case Shape.Ellipse:
                    return CurveFactory.CreateEllipse(0.5 * size.Width, 0.5 * size.Height, center);
                case Shape.Diamond:
                    var s1 = Math.Sqrt(2) * 0.5 * Math.Max(size.Width, size.Height);
                    return CurveFactory.CreateDiamond(s1, s1, center);
                case Shape.Rhombus:
                    return CurveFactory.CreateDiamond(Math.Sqrt(2) * size.Width / 2, Math.Sqrt(2) * size.Height / 2, center);
                case Shape.Hexagon:
                    return CurveFactory.CreateHexagon(size.Width, size.Height, center);
                case Shape.Octagon:
                    return CurveFactory.CreateOctagon(size.Width, size.Height, center);
                case Shape.House:
                    return CurveFactory.CreateHouse(size.Width, size.Height, center);
                default:
                    // None
                    return null;
            }
        }

        /// <summary>
        /// True while a rebuild is pending; it starts true so the first Bind rebuilds.
        /// </summary>
        private bool _binded = true;

        /// <summary>
        /// Rebuilds at most once per request; later calls do nothing until BindRequest sets the
        /// flag again.
        /// </summary>
        public void Bind()
        {
            if (!_binded)
            {
                return;
            }

            this._binder.Rebuild();
            _binded = false;
        }

        public void BindRequest()
        {
            _binded = true;
        }

        DiagramDataBinder _binder;

        /// <summary>
        /// Same source choice as GetGeomGraph: binder output when it has any nodes, otherwise the
        /// diagram's own lists.
        /// </summary>
        public IList<INode> GetNodes()
        {
            if (!this._binder.HasNodes)
            {
                return diagram.Nodes;
            }
            return _binder.Nodes;
        }

        public IList<IEdge> GetEdges()
        {
            if (!this._binder.HasNodes)
            {
                return diagram.Edges;
            }
            return _binder.Edges;
        }

        /// <param name="x">The X value in pixels.</param>
        /// <param name="y">The Y value in pixels.</param>
        public DiagramHitTestInfo HitTest(double x, double y)
        {
            // Header, footer and legend are checked first, in that order, and win outright;
            // otherwise the laid-out graph is searched. A point inside or on a node curve returns
            // that node at once, then the same check runs for edges. Failing both, the node or
            // edge whose curve is nearest is reported with that distance.
            var pt = new Point(x, y);

            var info = new DiagramHitTestInfo()
            {
                X = x,
                Y = y
            };

            // not graph
            {
                _Rect r = HeaderRect;
                if (r.Contains(x, y))
                {
                    info.Element = null;
                    info.Part = DiagramPart.Header;
                    info.Distance = 0;
                }
                else
                {
                    r = FooterRect;
                    if (r.Contains(x, y))
                    {
                        info.Element = null;
                        info.Part = DiagramPart.Footer;
                        info.Distance = 0;
                    }
                    else
                    {
                        r = LegendRect;
                        if (r.Contains(x, y))
                        {
                            info.Element = null;
                            info.Part = DiagramPart.Legend;
                            info.Distance = 0;
                            // The legend's own hit test supplies which entry was hit.
                            info.Index = diagram.Legend.HitTest(x, y);
                        }
                    }
                }
            }

            if (info.Part == DiagramPart.None && sourceAsGraph != null)
            {
                // NaN means nothing has been measured yet, so the first curve always sets the
                // minimum; with no curves, Distance stays NaN, Element null and Part None.
                double minDist = double.NaN;
                IDiagramElement mindistitem = null;

                foreach (Microsoft.Msagl.Core.Layout.Node n in sourceAsGraph.Nodes)
                {
                    var c = n.BoundaryCurve;
                    if (c != null)
                    {
                        // first detect pt is in curve
                        var location = Curve.PointRelativeToCurveLocation(pt, c);
                        if (location == PointLocation.Inside || location == PointLocation.Boundary)
                        {
                            info.Element = n.UserData as INode;

                            info.Part = DiagramPart.Node;
                            info.Distance = 0;
                            return info;
                        }
                        else
                        {
                            // no matter the distance from pt to obj box. because sometimes the point not clicks the curve but its center point.
                            // must calc the distance from pt to curve.
                            var t = c.ClosestParameter(pt);
                            // Evaluating the curve at its closest parameter gives the straight
                            // distance from the point to the curve itself, not to its bounding
                            // box.
                            var dist = (c[t] - pt).Length;

                            // Strict < keeps the earlier item on ties, and nodes are scanned
                            // before edges, so a node wins at equal distance.
                            if (double.IsNaN(minDist) || dist < minDist)
                            {
                                mindistitem = n.UserData as INode;
                                minDist = dist;
                            }
                        }
                    }
                }

                foreach (Microsoft.Msagl.Core.Layout.Edge e in sourceAsGraph.Edges)
                {
                    var curve = e.Curve;
                    if (curve != null)
                    {
                        // first detect pt is in curve
                        var location = Curve.PointRelativeToCurveLocation(pt, e.Curve);
                        if (location == PointLocation.Inside || location == PointLocation.Boundary)
                        {
                            info.Element = e.UserData as IEdge;
                            info.Part = DiagramPart.Edge;
                            info.Distance = 0;
                            return info;
                        }
                        else
                        {
                            // no matter the distance from pt to obj box. because sometimes the point not clicks the curve but its center point.
                            // must calc the distance from pt to curve.
                            var t = curve.ClosestParameter(pt);
                            var dist = (curve[t] - pt).Length;
                            if (double.IsNaN(minDist) || dist < minDist)
                            {
                                mindistitem = e.UserData as IEdge;
                                minDist = dist;
                            }
                        }
                    }
                }

                info.Distance = minDist;
                info.Element = mindistitem;

                // Part follows the type of the nearest item; with none found it stays None.
                if (mindistitem is INode)
                {
                    info.Part = DiagramPart.Node;
                }
                else if (mindistitem is IEdge)
                {
                    info.Part = DiagramPart.Edge;
                }
            }

            return info;
        }

        /// <summary>
        /// Get the rect of a node on Chart.
        /// </summary>
        /// <param name="node">Node to get rect</param>
        public (double x, double y, double w, double h) GetRect(INode node)
        {
            // Top - Height equals the box's Bottom, the smaller y, which after the flip in
            // DrawMsaglGraph is the on-screen top; e.g. Top 150, Height 40 gives y 110. Unmapped
            // nodes, hidden ones included, give all zeros.
            if (_nodeMap.TryGetValue(node, out Node item))
            {
                var rr = item.BoundingBox;

                return (rr.Left, rr.Top - rr.Height, rr.Width, rr.Height);
            }

            return (0, 0, 0, 0);
        }
    }
}
