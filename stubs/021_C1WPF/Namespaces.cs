// Stand-in for namespaces of the suite that the grid's files name in using directives without
// taking any type from them; declared here so that those directives resolve.
namespace C1.Collections { }
namespace C1.WPF.Adorners { }
namespace C1.WPF.Localization { }
namespace System.Windows.Collections { }
namespace C1.WPF.Collections { }
namespace C1.WPF.GridControl.DragDrop { }
namespace C1.WPF.Theming { }
namespace C1.WPF.Grid.ColumnPicker { }
namespace C1.WPF.Grid.Converters { }
namespace C1.WPF.Grid.DropDown { }
namespace C1.WPF.Grid.Serialization { }
namespace C1.WPF.Grid.TemplateParts { }
