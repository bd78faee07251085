using System;

namespace C1.Schedule
{
    /// <summary>
    /// Converts the EventArgs parameter to an ItemSynchronizedEventArgs object
    /// that has the current ItemSynchronizedEventArgs object.
    /// </summary>
    /// <param name="sender">Objects raising events.</param>
    /// <param name="e">Objects used to deliver ItemSynchronized event of DataSourceStorage.</param>
    public delegate void DataSourceItemSynchronizedEventHandler(object sender, ItemSynchronizedEventArgs e);
}
