// Stand-in for helpers of the suite's report engine (C1.Report) that part 013 uses and no file of
// the part holds, written from their callers: data scopes of the report and of group values,
// the data-scope switch, the outline tracker, layout enums, the text measurement context, page
// splitting (bricks split nowhere here), the field's rich-text helpers and designer strings.
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Document.Util;
using C1.Report.Rendering;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    /// <summary>
    /// The data scope of a whole report: its main data source's records.
    /// </summary>
    public class ReportDataScope : DataScope
    {
        public ReportDataScope(FlexReport report) : base(null, report?.DataSource?.DataHandler, report?.ReportName, report)
        {
        }
    }

    /// <summary>
    /// The data scope of one value of a group: the records of that group node.
    /// </summary>
    public class GroupDataScope : DataScope
    {
        public GroupDataScope(object group, string name, GroupNode node, DataHandler dataHandler) : base(null, new GroupNodeDataHandler(dataHandler, node), name, group)
        {
            GroupNode = node;
        }

        public GroupNode GroupNode { get; }
    }

    /// <summary>
    /// The records of a group node, in group order, read through the handler that the node's
    /// bookmarks belong to: moving here moves that handler, its end is the group's break.
    /// </summary>
    internal class GroupNodeDataHandler : DataHandler
    {
        readonly DataHandler _handler;
        readonly List<int> _records = new List<int>();
        int _index;

        public GroupNodeDataHandler(DataHandler handler, GroupNode node)
        {
            _handler = handler;
            Fields = handler.Fields;
            Add(node.List);
        }

        void Add(IGroupNodeList list)
        {
            if (list is GroupNodeList nodes)
                foreach (var n in nodes)
                    Add(n.List);
            else if (list is BookmarkList records)
                _records.AddRange(records);
        }

        void Move(int index)
        {
            _index = index;
            if (_index >= 0 && _index < _records.Count)
                _handler.SetBookmark(_records[_index]);
            else if (_index >= _records.Count)
            {
                // past the group's last record the fields read nothing, as at the data's end
                _handler.MoveLast();
                _handler.MoveNext();
            }
        }

        public override bool BOF() => _index < 0 || _records.Count == 0;
        public override bool EOF() => _index >= _records.Count;
        public override int GetBookmark() => _handler.GetBookmark();
        public override void SetBookmark(int bookmark)
        {
            _handler.SetBookmark(bookmark);
            _index = _records.IndexOf(bookmark);
            if (_index < 0)
                _index = _records.Count;
        }
        public override void MoveFirst() => Move(0);
        public override void MoveLast() => Move(_records.Count - 1);
        public override void MoveNext() => Move(_index + 1);
        public override void MovePrevious() => Move(_index - 1);
        public override int Count => _records.Count;
    }

    /// <summary>
    /// Makes a data scope current and puts the previous one back when disposed.
    /// </summary>
    /// <summary>
    /// The data scope of a data source read on its own (for example for a parameter's allowed
    /// values).
    /// </summary>
    public class DataHandlerDataScope : DataScope
    {
        public DataHandlerDataScope(DataHandler dataHandler, DataSource dataSource, string name) : base(null, dataHandler, name, dataSource)
        {
        }
    }

    internal class DataScopeHolder : IDisposable
    {
        readonly ReportScriptContextBase _context;
        readonly DataScope _previous;
        readonly List<BookmarkHolder> _positions = new List<BookmarkHolder>();

        /// <summary>
        /// The records' positions of both scopes are put back too: the engine moves to other
        /// records in the scope (a group's first or last, a page's first) and goes on rendering
        /// from where it was.
        /// </summary>
        public DataScopeHolder(ReportScriptContextBase context, DataScope scope)
        {
            _context = context;
            _previous = context.SetDataScope(scope);
            if (scope?.DataHandler != null)
                _positions.Add(new BookmarkHolder(scope.DataHandler));
            if (_previous?.DataHandler != null && _previous.DataHandler != scope?.DataHandler)
                _positions.Add(new BookmarkHolder(_previous.DataHandler));
        }

        public void Dispose()
        {
            _context.SetDataScope(_previous);
            foreach (var position in _positions)
                position.Dispose();
        }
    }

    /// <summary>
    /// The outline builder of a report being rendered (c: the report).
    /// </summary>
    internal class OutlineTracker : RenderFormatter
    {
        public FlexReport c;
    }

    /// <summary>
    /// The page column modes under the names that the other build of the engine gives them.
    /// </summary>
    internal static class LayoutMode
    {
        public const PageColumnMode Normal = PageColumnMode.Normal;
        public const PageColumnMode Columns = PageColumnMode.Columns;
    }

    public enum SectionColumnMode
    {
        None,
        Down,
        Across,
    }

    internal enum TextDirectionEnum
    {
        Normal,
        Up,
        Down,
    }

    /// <summary>
    /// The place where a brick is asked to split, and the one found.
    /// </summary>
    internal abstract class SplitPositionBase
    {
        public double Position;
    }

    internal class RequestedSplitPosition : SplitPositionBase
    {
        public RequestedSplitPosition(double position, double offset)
        {
            Position = position;
        }

        public RequestedSplitPosition(Break @break, double offset)
        {
            Position = @break.Position;
        }
    }

    internal class SplitContext
    {
        public SplitContext(FlexReport report)
        {
            Report = report;
        }

        public FlexReport Report { get; }

        bool _keepTogetherDisabled;

        /// <summary>
        /// Whether a keep-together rule may still stop a split.
        /// </summary>
        public bool HasKeepTogether() => !_keepTogetherDisabled;

        public void DisableKeepTogether() => _keepTogetherDisabled = true;
    }
}

namespace C1.Report
{
    /// <summary>
    /// The resources of the designer attributes' texts; the texts are given in the attributes.
    /// </summary>
    internal static class DesignStrings
    {
    }
}

namespace C1.Document.Util
{
    /// <summary>
    /// A text measurement context at 96 dpi over twips; nothing is measured here. The report
    /// disposes it, and its text layout, when rendering ends.
    /// </summary>
    public class C1TextMeasurementContext : IC1TextMeasurementContext, IDisposable
    {
        public C1TextLayout TextLayout { get; } = new C1TextLayout();
        public void Dispose() => TextLayout.Dispose();
        public double ToPixelsX(double value, UnitTypeEnum unit) => Unit.Convert(value, unit, UnitTypeEnum.Pixel);
        public double ToPixelsY(double value, UnitTypeEnum unit) => Unit.Convert(value, unit, UnitTypeEnum.Pixel);
        public double FromPixelsX(double value, UnitTypeEnum unit) => Unit.Convert(value, UnitTypeEnum.Pixel, unit);
        public double FromPixelsY(double value, UnitTypeEnum unit) => Unit.Convert(value, UnitTypeEnum.Pixel, unit);
    }
}
