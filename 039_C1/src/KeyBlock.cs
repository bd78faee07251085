/// <summary>
/// A structure that stores a key payload and its tag.
/// </summary>
internal struct KeyBlock
{
    /// <summary>
    /// Payload and Tag are separate arrays; a default instance holds null for both.
    /// </summary>
    public byte[] Payload;
    public byte[] Tag;
}
