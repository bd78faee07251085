// Stand-in for the OneNote interop assembly's Application interface and the enums its callers
// pass: the members that 023 OneNoteHelper/OneNoteManager calls, nothing more. OneNote itself runs
// as a COM server that can't be had here; the program obtains it from its class id at run time.
namespace Microsoft.Office.Interop.OneNote
{
    public interface Application
    {
        void GetHierarchy(string startNodeId, HierarchyScope scope, out string hierarchyXml);
        void OpenHierarchy(string path, string relativeToObjectId, out string objectId, CreateFileType createFileType);
        void CreateNewPage(string sectionId, out string pageId, NewPageStyle newPageStyle);
        void DeleteHierarchy(string objectId);
        void DeletePageContent(string pageId, string objectId);
        void GetPageContent(string pageId, out string pageXml, PageInfo pageInfo);
        void UpdatePageContent(string pageXml);
        void GetSpecialLocation(SpecialLocation location, out string path);
        void NavigateTo(string objectId);
    }

    public enum HierarchyScope { hsNotebooks, hsSections, hsPages }

    public enum CreateFileType { cftNotebook, cftSection }

    public enum NewPageStyle { npsBlankPageWithTitle }

    public enum PageInfo { piAll }

    public enum SpecialLocation { slDefaultNotebookFolder }
}
