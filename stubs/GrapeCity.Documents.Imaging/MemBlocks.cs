// Stand-in for GcImaging's unmanaged memory blocks (GrapeCity.Documents.Common.UshortMemBlock,
// FloatMemBlock): growable arrays in unmanaged memory whose pointer is handed to native calls.
using System;
using System.Runtime.InteropServices;

namespace GrapeCity.Documents.Common
{
    public abstract class MemBlock<T> : IDisposable where T : unmanaged
    {
        protected MemBlock(int length)
        {
            Length = length;
            Ptr = Marshal.AllocHGlobal(length * Marshal.SizeOf<T>());
        }

        public IntPtr Ptr { get; private set; }

        public int Length { get; private set; }

        public unsafe T this[int index]
        {
            get => ((T*)Ptr)[index];
            set => ((T*)Ptr)[index] = value;
        }

        /// <summary>
        /// Grows the block to at least <paramref name="length"/> items, keeping its contents; the
        /// pointer may change.
        /// </summary>
        public void EnsureHasLength(int length)
        {
            if (length <= Length)
                return;
            Ptr = Marshal.ReAllocHGlobal(Ptr, (IntPtr)(length * Marshal.SizeOf<T>()));
            Length = length;
        }

        public void Dispose()
        {
            if (Ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Ptr);
                Ptr = IntPtr.Zero;
            }
        }
    }

    public class UshortMemBlock : MemBlock<ushort>
    {
        public UshortMemBlock(int length) : base(length)
        {
        }
    }

    public class FloatMemBlock : MemBlock<float>
    {
        public FloatMemBlock(int length) : base(length)
        {
        }
    }
}
