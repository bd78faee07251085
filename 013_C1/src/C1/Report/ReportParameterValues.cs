using System.Collections.Generic;

namespace C1.Report
{
    // List of report parameter values.
    public class ReportParameterValues : ReportNamedCollection<ReportParameterValue>
    {
        /// <summary>
        /// Hides the base method: instead of pausing events it drops each value's cached
        /// evaluation.
        /// </summary>
        internal new void SuspendNotifications()
        {
            foreach (var pv in this)
            {
                pv.Value.Deinit();
            }
        }

        /// <summary>
        /// Hides the base method: marks each expression value for recalculation on its next read.
        /// </summary>
        internal new void ResumeNotifications()
        {
            foreach (var pv in this)
            {
                pv.Value.ResetValue();
            }
        }

        /// <summary>
        /// Gets or sets the owner of this collection.
        /// </summary>
        public IReportParameterValuesOwner Owner
        {
            get { return (IReportParameterValuesOwner)base.Owner; }
            internal set { base.Owner = value; }
        }

        /// <summary>
        /// Gets a <see cref="FlexReport"/> instance.
        /// </summary>
        public override FlexReport Report
        {
            // Throws when Owner has not been set.
            get { return Owner.Report; }
        }
    }
}
