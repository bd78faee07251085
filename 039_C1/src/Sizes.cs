/// <summary>
/// Size values.
/// </summary>
internal enum Sizes
{
    /// <summary>
    /// Values are explicit, so the default 0 matches neither member.
    /// </summary>
    Compact = 16,
    Standard = 100,
}
