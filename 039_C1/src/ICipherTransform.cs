using System;

/// <summary>
/// Transforms blocks of data for a cipher.
/// </summary>
internal interface ICipherTransform : IDisposable
{
    /// <summary>
    /// Transforms the given range of the input buffer into the output buffer at the given offset
    /// and returns the number of bytes written.
    /// </summary>
    int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);

    /// <summary>
    /// Size in bytes of the input blocks TransformBlock expects.
    /// </summary>
    int InputBlockSize { get; }

    /// <summary>
    /// Size in bytes of the output blocks TransformBlock produces.
    /// </summary>
    int OutputBlockSize { get; }

    /// <summary>
    /// Transforms the final range of the input buffer and returns the result.
    /// </summary>
    byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount);

    /// <summary>
    /// Whether the same instance can be used again after TransformFinalBlock.
    /// </summary>
    bool CanReuseTransform { get; }

    bool CanTransformMultipleBlocks { get; }
}
