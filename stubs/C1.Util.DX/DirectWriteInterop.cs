// Stand-in for the COM plumbing of the suite's DirectX interop layer (C1.Util.DX) that the DirectWrite
// text layout uses: native pointers, reference counts and QueryInterface of wrapped objects, the
// result code, the COM boolean, table data pointers, and callbacks handed to native code. A plain
// stand-in: a "native pointer" is a handle to the managed object, and no COM object is behind it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace C1.Util.DX
{
    public abstract partial class ComObject
    {
        GCHandle _handle;
        int _refCount = 1;

        ~ComObject()
        {
            if (_handle.IsAllocated)
                _handle.Free();
        }

        /// <summary>
        /// The pointer that native calls take for this object.
        /// </summary>
        public IntPtr NativePointer
        {
            get
            {
                if (!_handle.IsAllocated)
                    _handle = GCHandle.Alloc(this, GCHandleType.Weak);
                return GCHandle.ToIntPtr(_handle);
            }
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The object of a native pointer, or null for a null pointer.
        /// </summary>
        public static T FromPointer<T>(IntPtr pointer) where T : class
        {
            return pointer == IntPtr.Zero ? null : GCHandle.FromIntPtr(pointer).Target as T;
        }

        /// <summary>
        /// The same object under the interface <typeparamref name="T"/>, with one more reference:
        /// each reference is released by its own Dispose.
        /// </summary>
        public T QueryInterface<T>() where T : ComObject
        {
            if (!(this is T result))
                throw new InvalidCastException();
            _refCount++;
            return result;
        }

        /// <summary>
        /// Releases one reference; the object is disposed when the last one goes.
        /// </summary>
        protected void Release()
        {
            if (_refCount > 0 && --_refCount == 0)
                IsDisposed = true;
        }
    }

    public static partial class DXUtil
    {
        public static unsafe void CopyMemory(IntPtr dest, IntPtr src, int sizeInBytes)
        {
            Buffer.MemoryCopy((void*)src, (void*)dest, sizeInBytes, sizeInBytes);
        }
    }

    /// <summary>
    /// A COM result code.
    /// </summary>
    public struct HResult : IEquatable<HResult>
    {
        public readonly int Code;

        public HResult(int code)
        {
            Code = code;
        }

        public static readonly HResult Ok = new HResult(0);
        public static readonly HResult InvalidArg = new HResult(unchecked((int)0x80070057));
        public static readonly HResult InsufficientBuffer = new HResult(unchecked((int)0x8007007A));

        public bool Success => Code >= 0;

        public void CheckError()
        {
            if (!Success)
                throw new COMException(null, Code);
        }

        public bool Equals(HResult other) => Code == other.Code;
        public override bool Equals(object obj) => obj is HResult r && Equals(r);
        public override int GetHashCode() => Code;
        public static bool operator ==(HResult a, HResult b) => a.Code == b.Code;
        public static bool operator !=(HResult a, HResult b) => a.Code != b.Code;
    }

    /// <summary>
    /// The 4-byte COM boolean.
    /// </summary>
    public struct Bool
    {
        readonly int _value;

        public Bool(bool value)
        {
            _value = value ? 1 : 0;
        }

        public static readonly Bool False = new Bool(false);
        public static readonly Bool True = new Bool(true);

        public static implicit operator bool(Bool value) => value._value != 0;
        public static implicit operator Bool(bool value) => new Bool(value);
    }

    /// <summary>
    /// A block of data (a font table) that native code hands out.
    /// </summary>
    public struct DataPointer
    {
        readonly byte[] _data;

        public DataPointer(byte[] data)
        {
            _data = data;
        }

        public int Size => _data == null ? 0 : _data.Length;

        public Stream ToDataStream() => new MemoryStream(_data ?? new byte[0], false);
    }

    /// <summary>
    /// A managed object that native code calls back; the pointers handed out for it are freed
    /// when it is disposed.
    /// </summary>
    public abstract class CallbackBase : IDisposable
    {
        readonly List<GCHandle> _shadows = new List<GCHandle>();

        /// <summary>
        /// The pointer that native calls take for <paramref name="callback"/>.
        /// </summary>
        public static IntPtr ToShadow(object callback)
        {
            var handle = GCHandle.Alloc(callback);
            (callback as CallbackBase)?._shadows.Add(handle);
            return GCHandle.ToIntPtr(handle);
        }

        /// <summary>
        /// The callback of a pointer made by <see cref="ToShadow"/>.
        /// </summary>
        public static T FromShadow<T>(IntPtr pointer) where T : class
        {
            return pointer == IntPtr.Zero ? null : GCHandle.FromIntPtr(pointer).Target as T;
        }

        public void Dispose()
        {
            foreach (var handle in _shadows)
                handle.Free();
            _shadows.Clear();
        }
    }
}
