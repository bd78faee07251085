// Stand-in for the barcode control of C1.WPF.BarCode (C1BarCode), which no file of the first
// commit holds: the viewer's pane names the type only so that the assembly loads with it
// (FlexViewerPane's static constructor); no member is called.
using System.Windows.Controls;

namespace C1.WPF.BarCode
{
    public class C1BarCode : Control
    {
    }
}
