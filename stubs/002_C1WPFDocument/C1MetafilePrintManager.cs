// Stand-in for C1.WPF.Document's metafile print manager (C1MetafilePrintManager), which the viewer
// prints report-server documents with. A printing device: it walks the pages of the output range
// and reports the progress; nothing is sent to a printer.
namespace C1.WPF.Document
{
    public class C1MetafilePrintManager : C1PrintManager
    {
        protected override void InternalPrint(C1PrintOptions options)
        {
            var pageCount = DocumentSource.PageCount;
            for (int pageNo = 1; pageNo <= pageCount; pageNo++)
            {
                if (options.OutputRange != null && !options.OutputRange.Contains(pageNo))
                    continue;
                if (!OnLongOperation((double)pageNo / pageCount, true))
                    return;
            }
        }
    }
}
