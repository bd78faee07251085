using System;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines event data for the <see cref="FlexChartCore.LegendItemFormat"/> event.
    /// </summary>
    public class LegendItemFormatEventArgs : EventArgs
    {
        /// <summary>
        /// Only code inside the assembly can create these. Item is fixed here, and Text starts as
        /// null.
        /// </summary>
        internal LegendItemFormatEventArgs(object item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets or sets this element's text.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Gets the item data object associated with this element.
        /// </summary>
        public object Item { get; }
    }
}
