// Stand-in for the suite's zip archive (C1.Zip.C1ZipFile): the viewer's pane names the type only
// so that the assembly loads with it (FlexViewerPane's static constructor); no member is called.
namespace C1.Zip
{
    public class C1ZipFile
    {
    }
}
