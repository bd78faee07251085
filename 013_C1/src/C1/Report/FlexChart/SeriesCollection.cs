using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using C1.Document;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Represents a collection of <see cref="Series"/> objects.
    /// </summary>
    /// <seealso cref="Series"/>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1805:DoNotInitializeUnnecessarily", Justification = "Purpose is to show defaults.")]
    public class SeriesCollection : NamedCollection<Series>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesCollection"/> class.
        /// </summary>
        public SeriesCollection()
        {
        }
    }
}
