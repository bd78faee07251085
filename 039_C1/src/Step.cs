/// <summary>
/// Step positions.
/// </summary>
internal enum Step
{
    None,
    First,
    Second,
    /// <summary>
    /// Previous is -1, so it sits outside the sequential values starting at None = 0.
    /// </summary>
    Previous = -1
}
