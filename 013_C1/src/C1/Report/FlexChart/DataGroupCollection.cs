using C1.Document;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Defines the collection class of DataGroup elements.
    /// </summary>
    public class DataGroupCollection : NamedCollection<DataGroup>
    {
        /// <summary>Create a new instance.</summary>
        public DataGroupCollection()
        {
        }
    }
}
