// Stand-in for the viewer's DirectX host toolkit (C1.WPF.DxToolkit): its Win32 helper, with the
// one call the viewer makes (the system metrics of the double-click area).
using System.Runtime.InteropServices;

namespace C1.WPF.DxToolkit
{
    internal static class DxWin32
    {
        [DllImport("user32.dll")]
        internal static extern int GetSystemMetrics(int nIndex);
    }
}
