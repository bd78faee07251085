// Stand-in for namespaces of other suite assemblies (C1.Framework, C1.Zip, and the DS.Documents
// library) that C1.WPF.Document's ColorExtensions imports without using any of their types, and
// of C1.WPF.Document's fragment namespace, which its structure and TIFF filters import the same way.
namespace C1.Framework
{
}

namespace C1.Zip
{
}

namespace DS.Documents
{
}

namespace C1.WPF.Document.Export.Fragments
{
}
