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

    public class SectionRenderBrick : C1.Report.Rendering.RenderedBrick
    {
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

namespace C1.Report.Rendering
{
    using C1.Document;

    public abstract class BrickBase
    {
    }

    public abstract class RenderedBrick : BrickBase
    {
    }

    public abstract class FieldBrickBase : RenderedBrick
    {
    }

    public class SubSectionBrick : RenderedBrick
    {
    }

    /// <summary>
    /// A field brick that holds other bricks (a check box's mark and text).
    /// </summary>
    public class ek : FieldBrickBase
    {
    }

    public class StyleCache
    {
    }

    /// <summary>
    /// The key of a cached style: equal keys share one document style.
    /// </summary>
    public abstract class StyleKeyBase
    {
        public abstract void BuildStyle(Style style);
    }

    public class StyleKey : StyleKeyBase
    {
        public override void BuildStyle(Style style)
        {
        }
    }

    public class SectionBrick : FieldBrickBase
    {
    }

    public class TextBrick : FieldBrickBase
    {
    }

    public class ImageBrick : FieldBrickBase
    {
    }

    public class ValueBrick : FieldBrickBase
    {
    }

    public class ShapeBrick : FieldBrickBase
    {
    }

    public class BarCodeBrick : FieldBrickBase
    {
    }

    public class FlexChartFieldBrick : FieldBrickBase
    {
    }

    public class BrickCollection<T> : List<T> where T : BrickBase
    {
    }

    public class OutlineInfo
    {
    }

    /// <summary>
    /// Receives the bricks of a subreport or a field's section. Two builds of the engine name
    /// these members differently (ParentReport/IsRightToLeft/AddBrick/AddOutlineInfo/FlushOutlines
    /// and gww/m_ao/m_ap/m_aq); each name forwards to the other, so an implementation gives one
    /// set and callers may use either.
    /// </summary>
    public interface IBrickSink
    {
        FlexReport ParentReport { get; }

        bool IsRightToLeft => gww;

        bool gww => IsRightToLeft;

        void AddBrick(BrickBase brick) => m_ao(brick);

        void m_ao(BrickBase brick) => AddBrick(brick);

        void AddOutlineInfo(OutlineInfo outline) => m_ap(outline);

        void m_ap(OutlineInfo outline) => AddOutlineInfo(outline);

        void FlushOutlines() => m_aq();

        void m_aq() => FlushOutlines();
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
    public static class Utils
    {
    }

    internal static class Strings
    {
    }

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
