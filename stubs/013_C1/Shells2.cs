// Stand-in for classes of the suite's report engine (C1.Report) that part 013 uses and no file of
// the part holds, written from their callers: data access (DataHandler, DataScope, group areas),
// rendering helpers and style caches.
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    /// <summary>
    /// Reads the records of a data source.
    /// </summary>
    public abstract class DataHandler
    {
        public abstract bool BOF();
        public abstract bool EOF();
        public abstract int GetBookmark();
        public abstract void SetBookmark(int bookmark);
        public abstract void MoveFirst();
        public abstract void MoveLast();
        public abstract void MoveNext();
        public abstract void MovePrevious();
        public abstract int Count { get; }
    }

    /// <summary>
    /// The records and the current record that expressions are evaluated in.
    /// </summary>
    public class DataScope
    {
    }

    /// <summary>
    /// A group area (the records of one group value) of the rendered report.
    /// </summary>
    public class GroupAreaNode
    {
    }

    public class GroupDefList : List<GroupDef>
    {
    }

    /// <summary>
    /// Steps run after the pages are made (page numbers, second-pass values).
    /// </summary>
    internal abstract class DeferredAction
    {
    }

    internal class Breaks
    {
    }

    internal class RenderFormatter
    {
    }

    internal static class StringParser
    {
        /// <summary>
        /// How identifiers and strings are delimited.
        /// </summary>
        internal class Params
        {
        }
    }

    public class GroupDef
    {
    }

    public enum KeepTogetherEnum
    {
        KeepNothing,
        KeepFirstDetail,
        KeepWholeGroup,
    }

    public enum SortEnum
    {
        None,
        Ascending,
        Descending,
    }

    /// <summary>
    /// The brick of a whole section: its sub-section bricks stacked.
    /// </summary>
    public class SectionRenderBrick : C1.Report.Rendering.RenderedBrick
    {
        public SectionRenderBrick(Section section)
        {
            j = section;
            k = section.Type;
        }

        public double TopOffset { get; set; }
        public double BottomOffset { get; set; }
        public bool Repeat { get; set; }
        public bool PrintAtPageBottom { get; set; }
        public SectionTypeEnum SectionType { get => k; set => k = value; }
        public SplitBehavior SplitBehavior { get; set; }
        public C1.Report.Rendering.OutlineInfo Outline { get; set; }
        internal readonly List<C1.Report.Rendering.SubSectionBrick> m_bricks = new List<C1.Report.Rendering.SubSectionBrick>();
        internal object m_region;

        public void SetBorder(Border border)
        {
            RenderObject.Style.Borders = border;
        }
    }

    public class DataLinkBase
    {
    }

    public class BehaviorOptions
    {
    }

    public class FontData
    {
    }

    public class SectionFieldCollection
    {
    }

}

namespace C1.Report.ScriptEngine
{
    public class Expression
    {
    }

    public class UserExpression : Expression
    {
    }

    public class ParmExpression : UserExpression
    {
    }

    public class Statement
    {
    }

    public class Token
    {
    }

    public class Symbol
    {
    }

    public class ProcedureEntry
    {
    }
}


namespace C1.Document
{
    public class RenderContainer : RenderArea
    {
        public override object CreateSame() => new RenderContainer();
    }
}

namespace C1.Document.Util
{
    public class C1TextFormat
    {
    }

    public interface IC1TextMeasurementContext
    {
    }
}

/// <summary>
/// A licence as the provider finds it.
/// </summary>
internal class LicenseInfo : System.ComponentModel.License
{
    public override string LicenseKey => string.Empty;

    public override void Dispose()
    {
    }
}

internal class LicenseFeature
{
}

/// <summary>
/// The base of the licence providers. No licence store or key can be had here: it finds no
/// licence and never grants one.
/// </summary>
internal abstract class LicenseProviderBase : System.ComponentModel.LicenseProvider
{
    public abstract LicenseFeature[] LicenseFeatures { get; }

    protected abstract bool IsKeyValid(string key, LicenseInfo info);

    protected abstract bool IsRuntimeKeyValid(string key, LicenseInfo info);

    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        if (allowExceptions)
            throw new System.ComponentModel.LicenseException(type, instance);
        return null;
    }
}
