/// <summary>
/// An on/off switch.
/// </summary>
internal enum Toggle
{
    /// <summary>
    /// Off is 0, the default value.
    /// </summary>
    Off,
    On,
}
