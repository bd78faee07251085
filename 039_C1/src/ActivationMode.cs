/// <summary>
/// Activation modes.
/// </summary>
internal enum ActivationMode
{
    /// <summary>
    /// Default is the only member.
    /// </summary>
    Default,
}
