using System;
using System.ComponentModel;

namespace C1.WPF.Document
{
    /// <summary>
    /// Specifies settings to create a document source that represents the portion of a single report hosted by a <see cref="C1SSRSSession"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SSRSSessionReportLocation
    {
        /// <summary>
        /// Gets the report server SOAP API endpoint URL (ReportService2010.asmx).
        /// </summary>
        public Uri ReportServerEndPoint { get; }

        /// <summary>
        /// Gets the report server (management service) SOAP API endpoint URL (ReportService2006.asmx).
        /// </summary>
        public Uri ReportServerEndPointManagement { get; }

        /// <summary>
        /// Gets the session ID produced by <see cref="C1SSRSSession.CreateSession"/>.
        /// </summary>
        public string SessionID { get; }

        /// <summary>
        /// Gets the full path of the report to be integrated in the source target.
        /// </summary>
        public string ItemPath { get; }

        /// <summary>
        /// Gets the parameters specific for the report item.
        /// </summary>
        public C1SSRSReportParameterCollection Parameters { get; }
    }
}
