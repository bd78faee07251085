namespace C1.Schedule
{
    /// <summary>
    /// Represents the methods that will handle the CancelReminder event of the AppointmentStorage.
    /// </summary>
    /// <param name="sender">The source event for the launch event.</param>
    /// <param name="e">An object containing the properties and methods used to process this event.</param>
    public delegate void CancelReminderEventHandler(object sender, CancelReminderEventArgs e);
}
