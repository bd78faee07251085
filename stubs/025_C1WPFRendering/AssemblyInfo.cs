// Stand-in for C1.WPF.Rendering's assembly attributes: its rendering engines are internal and are
// derived from or used by C1.WPF.Chart (041 engines, RenderCanvas) and C1.WPF.BarCode
// (DrawingDevice).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.WPF.Chart")]
[assembly: InternalsVisibleTo("C1.WPF.BarCode")]
