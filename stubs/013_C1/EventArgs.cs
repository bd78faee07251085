// Stand-in for the event arguments of the suite's report engine (C1.Report), written from the
// report's On* methods that create them and the handlers that read them.
using System;

namespace C1.Report
{
    public class ReportEventArgs : EventArgs
    {
        public ReportEventArgs(int page)
        {
            Page = page;
        }

        public ReportEventArgs(int page, SectionTypeEnum section)
        {
            Page = page;
            Section = section;
        }

        public int Page { get; }

        public SectionTypeEnum Section { get; } = SectionTypeEnum.Undefined;
    }

    public class ReportErrorEventArgs : EventArgs
    {
        public ReportErrorEventArgs(int page, Exception exception, bool fatal)
        {
            Page = page;
            Exception = exception;
            Fatal = fatal;
            Handled = !fatal;
        }

        public int Page { get; }
        public Exception Exception { get; }
        public bool Fatal { get; }

        /// <summary>
        /// Set by a handler that has dealt with the error; warnings start handled.
        /// </summary>
        public bool Handled { get; set; }
    }

    public class ReportGetScriptObjectEventArgs : EventArgs
    {
        public ReportGetScriptObjectEventArgs(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The object that a handler gives for <see cref="Name"/>.
        /// </summary>
        public object Object { get; set; }
    }
}
