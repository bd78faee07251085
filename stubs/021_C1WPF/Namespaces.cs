// Stand-in for namespaces of the suite that the grid's files name in using directives without
// taking any type from them; declared here so that those directives resolve.
namespace C1.Collections { }
namespace C1.WPF.Adorners { }
namespace C1.WPF.Localization { }
namespace System.Windows.Collections { }
