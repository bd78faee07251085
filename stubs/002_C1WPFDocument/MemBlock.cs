// The rest of C1.WPF.Document's MemBlock (028 Util/C1ExportGraphics.cs holds the block): freeing
// its unmanaged memory.
using System;
using System.Runtime.InteropServices;

namespace C1.WPF.Document.Util
{
    internal partial class MemBlock
    {
        public void Dispose()
        {
            if (Ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Ptr);
                Ptr = IntPtr.Zero;
            }
        }
    }
}
