// Stand-in for namespaces that the viewer's files import without using any of their types: the
// suite's licensing helpers (C1.Util.Common.Licensing) and the assembly's settings
// (C1.WPF.Viewer.Properties).
namespace C1.Util.Common.Licensing
{
}

namespace C1.WPF.Viewer.Properties
{
}
