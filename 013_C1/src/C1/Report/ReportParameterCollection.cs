/*
 * Holds a report's parameters and asks the owning FlexReport to treat its definition as changed
 * after every insert, remove, replace or clear. A counter lets Suspend and Resume nest, and while
 * it is non-zero notifications are dropped; ClearSilently uses this to empty the list without
 * raising a change.
 */
using C1.Document;

namespace C1.Report
{
    // parameters collection
    /// <summary>
    /// Represents collection of <see cref="ReportParameter"/>.
    /// </summary>
    public class ReportParameterCollection : ParameterCollection
    {
        #region private fields 
        /// <summary>
        /// Nesting depth of Suspend calls; notifications are raised again only once every Suspend
        /// has been matched by a Resume.
        /// </summary>
        private int _updateCount;
        #endregion

        #region internals

        private bool IsUpdating
        {
            get
            {
                return _updateCount != 0;
            }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.OnItemChanged/*' />
        internal void NotifyReportChanged()
        {
            // While suspended the notification is discarded, not queued, and Resume does not raise
            // it afterwards.
            if (IsUpdating)
            {
                return;
            }

            // A collection whose owner is not a FlexReport has nobody to notify.
            var report = Report;
            if (report != null)
            {
                report.OnReportDefinitionChanged();
            }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.BeginUpdate/*' />
        internal void Suspend()
        {
            _updateCount++;
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.EndUpdate/*' />
        internal void Resume()
        {
            _updateCount--;
        }

        /// <summary>
        /// Clear goes through ClearItems, whose notification is swallowed because the counter is
        /// non-zero during the call.
        /// </summary>
        internal void ClearSilently()
        {
            Suspend();
            this.Clear();
            Resume();
        }

        #endregion

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.FlexReport/*' />
        public FlexReport Report
        {
            get { return Owner as FlexReport; }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.Item/*' />
        public new ReportParameter this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if the underlying list holds a Parameter
                // that is not a ReportParameter.
                return (ReportParameter)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.Item2/*' />
        public new ReportParameter this[string name]
        {
            get
            {
                return (ReportParameter)base[name];
            }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.ClearItems/*' />
        protected override void ClearItems()
        {
            // Each mutating override lets the base change the list first, so the report sees the
            // new contents when notified.
            base.ClearItems();
            NotifyReportChanged();
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.InsertItem/*' />
        protected override void InsertItem(int index, Parameter item)
        {
            base.InsertItem(index, item);
            NotifyReportChanged();
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.RemoveItem/*' />
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            NotifyReportChanged();
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterCollection.SetItem/*' />
        protected override void SetItem(int index, Parameter item)
        {
            base.SetItem(index, item);
            NotifyReportChanged();
        }
    }
}
