/// <summary>
/// Result kinds.
/// </summary>
internal enum ResultKind
{
    /// <summary>
    /// Unknown is 0 and the only member.
    /// </summary>
    Unknown,
}
