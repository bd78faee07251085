using System;
using System.Windows;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents arguments of the <see cref="C1DockingTab.PositionChanged"/> event.
    /// </summary>
    public class PositionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PositionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="previousPosition">Previous position value.</param>
        public PositionChangedEventArgs(Point previousPosition)
        {
            // Stored once at construction and never changed afterwards, so handlers can compare
            // the old position with the control's current one.
            this.PreviousPosition = previousPosition;
        }

        /// <summary>
        /// Gets previous position value.
        /// </summary>
        public Point PreviousPosition { get; private set; }
    }
}
