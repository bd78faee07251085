/// <summary>
/// An on/off state.
/// </summary>
internal enum ToggleState
{
    /// <summary>
    /// Off is 0, the default value.
    /// </summary>
    Off,
    On,
}
