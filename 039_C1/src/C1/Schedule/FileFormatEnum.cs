using System;

namespace C1.Schedule
{
    /// <summary>
    /// File format used in data serializing.
    /// </summary>
    public enum FileFormatEnum
    {
        /// <summary>
        /// XML format.
        /// </summary>
        XML,
        /// <summary>
        /// iCal format.
        /// </summary>
        iCal,
        /// <summary>
        /// Binary format.
        /// Obsolete, please use XML or iCal format instead. Binary serialization will fail at runtime starting from .Net 9.
        /// </summary>
        [Obsolete("Binary format is obsolete, please use XML or iCal format instead. Binary serialization will fail at runtime starting from .Net 9.")]
        Binary,
    }
}
