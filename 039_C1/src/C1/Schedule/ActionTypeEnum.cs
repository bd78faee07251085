namespace C1.Schedule
{
    /// <summary>
    /// Specifies an action that will be executed when reminding.
    /// </summary>
    public enum ActionTypeEnum
    {
        /// <summary>
        /// Execute the specified file or program.
        /// </summary>
        ExecuteApplication,

        /// <summary>
        /// Open the specified hypertext document or link.
        /// </summary>
        NavigateToUrl
    }
}
