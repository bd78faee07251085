using System;

namespace C1.Schedule
{
    /// <summary>
    /// Converting the EventArgs parameter to a CancelAppointmentEventArgs object
    /// that has the current CancelAppointmentEventArgs object.
    /// </summary>
    /// <param name="sender">Objects raising events.</param>
    /// <param name="e">Objects used to deliver CancelAppointmentEventHandler events.</param>
    public delegate void CancelAppointmentEventHandler(object sender, CancelAppointmentEventArgs e);
}
