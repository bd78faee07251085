/*
 * Turns the diagram's DataSource into nodes and edges and remembers the ones it created, so the
 * next Rebuild removes them before binding again. A ChildItemsPath selects hierarchical binding,
 * where each level's children are read by path. Otherwise flat binding groups rows by successive
 * Binding paths into one node per distinct value, with edges from parent to child. When the
 * diagram supports batch updates, the whole removal and re-add runs between BeginUpdate and
 * EndUpdate.
 */
using C1.Chart;
using C1.Diagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal class DiagramDataBinder
{
    IDiagram _diagram;
    List<INode> _nodes = new List<INode>();
    List<IEdge> _edges = new List<IEdge>();

    public DiagramDataBinder(IDiagram diagram)
    {
        this._diagram = diagram;
    }

    public IList<INode> Nodes => _nodes;

    public IList<IEdge> Edges => _edges;

    public bool HasNodes => Nodes.Count > 0;

    public void Rebuild()
    {
        var supportBatchUpdate = _diagram as ISupportBatchUpdate;

        if (supportBatchUpdate != null)
        {
            supportBatchUpdate.BeginUpdate();
        }

        // remove nodes and edges
        foreach (var node in _nodes)
        {
            // Earlier generated items are removed first so repeated rebuilds do not accumulate
            // duplicates.
            _diagram.RemoveNode(node, true);
        }

        _nodes.Clear();

        foreach (var edge in _edges)
        {
            _diagram.RemoveEdge(edge, true);
        }

        _edges.Clear();

        if (_diagram.DataSource != null)
        {
            string[] bindings = DataUtils.SplitBindings(_diagram.Binding);
            var values = BindingUtils.GetCollection(_diagram.DataSource);
            string[] childPaths = DataUtils.SplitBindings(_diagram.ChildItemsPath);
            if (childPaths == null)
            {
                // When GetCollection gives null, the source itself is bound as a one-item list.
                BindFlat(null, values ?? new List<object>() { _diagram.DataSource }, bindings);
            }
            else
            {
                if (values == null)
                {
                    values = new List<object>() { _diagram.DataSource };
                }

                if (values != null)
                {
                    BindHierarchy(null, values, bindings, childPaths);
                }
            }
        }

        if (supportBatchUpdate != null)
        {
            supportBatchUpdate.EndUpdate();
        }
    }

    /// <summary>
    /// Creates a node for each value under parentNode and fills Data and Title only if CreateNode
    /// left them empty. It links the node to its parent and then recurses into the collection at
    /// the first child path with the remaining paths. Once a single path is left, SkipFirst returns
    /// it unchanged, so deeper levels keep reusing it.
    /// </summary>
    private void BindHierarchy(INode parentNode, IEnumerable values, string[] bindings, string[] childPaths)
    {
        foreach (var value in values)
        {
            INode node = _diagram.CreateNode(value, parentNode);
            if (node != null)
            {
                // data
                if (node.Data == null)
                {
                    node.Data = value;
                }

                // title
                if (string.IsNullOrEmpty(node.Title.Text))
                {
                    // The title comes from the first binding path at every level, or from the
                    // value's ToString when no binding is set.
                    if (bindings != null && bindings.Length > 0 && !string.IsNullOrEmpty(bindings[0]))
                    {
                        node.Title.Text = DataUtils.GetValue(value, bindings[0])?.ToString();
                    }
                    else
                    {
                        node.Title.Text = value?.ToString();
                    }
                }

                // ensure diagram
                node.Diagram = _diagram;

                // do bind node
                _nodes.Add(node);
                _diagram.AddNode(node, true);

                if (parentNode != null)
                {
                    // do bind edge
                    var edge = _diagram.CreateEdge(parentNode, node);
                    edge.Source = parentNode;
                    edge.Target = node;
                    _edges.Add(edge);
                    _diagram.AddEdge(edge, true);
                }

                // children
                if (childPaths != null && childPaths.Length > 0)
                {
                    var childValues = BindingUtils.GetCollection(DataUtils.GetValue(value, childPaths[0]));
                    if (childValues != null)
                    {
                        BindHierarchy(node, childValues, bindings, SkipFirst(childPaths));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the array without its first element; null or arrays of length 0 or 1 come back as
    /// they are, e.g. [a,b,c] gives [b,c] and [c] stays [c].
    /// </summary>
    private string[] SkipFirst(string[] childPaths)
    {
        if (childPaths != null && childPaths.Length > 1)
        {
            var newChildPaths = new string[childPaths.Length - 1];
            Array.Copy(childPaths, 1, newChildPaths, 0, childPaths.Length - 1);
            return newChildPaths;
        }

        return childPaths;
    }

    /// <summary>
    /// With two or more binding paths, the top level gets one node per distinct value of the first
    /// path. Each node's children are the rows whose first-path value equals it, bound again with
    /// the remaining paths. With one path or none, every row becomes a node and no children are
    /// made.
    /// </summary>
    private void BindFlat(INode parentNode, IEnumerable values, string[] bindings)
    {
        // simple and singleton
        var list = values.Cast<object>().ToList();
        if (list.Count == 0)
        {
            return;
        }

        // Example: Region values East, West, East with bindings [Region, City] give two top nodes,
        // East and West; East's two rows are then bound as children using [City].
        var valueList = bindings?.Length > 1
            ? list.Select(o => DataUtils.GetValue(o, bindings[0])).Distinct()
            : list as IEnumerable<object>;

        // bind top nodes
        foreach (var value in valueList)
        {
            INode node = _diagram.CreateNode(value, parentNode);
            if (node != null)
            {
                // data
                if (node.Data == null)
                {
                    node.Data = value;
                }

                // title
                if (string.IsNullOrEmpty(node.Title.Text) && value != null)
                {
                    var type = value.GetType();
                    // Simple values such as strings, primitives, enums and the grouped keys are
                    // their own title; other objects read the first binding path.
                    if (value is string || type.IsPrimitive || type.IsEnum)
                    {
                        node.Title.Text = value.ToString();
                    }
                    else if (bindings != null && bindings.Length > 0)
                    {
                        node.Title.Text = DataUtils.GetValue(value, bindings[0])?.ToString();
                    }
                    else
                    {
                        node.Title.Text = value.ToString();
                    }
                }

                // ensure diagram
                node.Diagram = _diagram;

                // do bind node
                _nodes.Add(node);
                _diagram.AddNode(node, true);

                if (parentNode != null)
                {
                    // do bind edge
                    var edge = _diagram.CreateEdge(parentNode, node);
                    edge.Source = parentNode;
                    edge.Target = node;
                    _edges.Add(edge);
                    _diagram.AddEdge(edge, true);
                }

                // children
                if (bindings?.Length > 1)
                {
                    var children = list.FindAll(o => object.Equals(DataUtils.GetValue(o, bindings[0]), value));
                    if (children.Count > 0)
                    {
                        BindFlat(node, children, SkipFirst(bindings));
                    }
                }
            }
        }
    }
}
