/*
 * Wraps an SSRSSessionReportLocation as a document source context whose equality and hash code
 * come from the wrapped location, which defines neither, so two contexts match only when they hold
 * the same instance.
 */
using System;

namespace C1.WPF.Document
{
    internal class SSRSSessionReportLocationDataContext : C1DocumentSourceContext
    {
        public readonly SSRSSessionReportLocation _SSRSSessionReportLocation;

        public SSRSSessionReportLocationDataContext(SSRSSessionReportLocation ssrsSessionReportLocation)
        {
            this._SSRSSessionReportLocation = ssrsSessionReportLocation;
        }

        public override int GetHashCode()
        {
            // A null location hashes to 0, consistent with Equals, where object.Equals treats two
            // null locations as equal.
            if (_SSRSSessionReportLocation != null)
                return _SSRSSessionReportLocation.GetHashCode();
            return 0;
        }

        public override bool Equals(object obj)
        {
            var dc = obj as SSRSSessionReportLocationDataContext;
            if (dc == null)
                return false;

            return object.Equals(_SSRSSessionReportLocation, dc._SSRSSessionReportLocation);
        }
    }
}
