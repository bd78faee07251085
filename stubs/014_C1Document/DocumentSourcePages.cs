// Stand-in for the page access of the suite's document source (C1.Document.C1DocumentSource.GetPage),
// as the print managers call it.
namespace C1.Document
{
    public abstract partial class C1DocumentSource
    {
        /// <summary>
        /// The page at <paramref name="pageIndex"/> (0-based).
        /// </summary>
        public C1Page GetPage(int pageIndex) => InternalGetPage(pageIndex, null);
    }
}
