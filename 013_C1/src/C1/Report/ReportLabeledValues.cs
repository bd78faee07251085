using host = C1.Report.AllowedValuesDefinition;

namespace C1.Report 
{
    /// <summary>
    /// Represents a collection of allowed values having both underlying database value and display string.
    /// </summary>
    public class ReportLabeledValues : ReportOwnedCollection<ReportLabeledValue> {
		/// <summary>
		/// The owner is set through IOwnedObject so the base collection holds it.
		/// </summary>
		internal ReportLabeledValues(host a) {
			((C1.Document.IOwnedObject)this).Owner = a;
		}

		#region Properties
		/// <summary>
		/// Gets the owner of this collection. 
		/// </summary>
		public host Owner => (host)base.Owner;
        
        /// <summary>
        /// Returns the report to which this object belongs.
        /// </summary>
        public override FlexReport Report => Owner != null ? Owner.Owner.ParentReport : null;
		#endregion
	}
}
