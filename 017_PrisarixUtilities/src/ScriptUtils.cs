/*
 * Hands links to the system shell. OpenBrowser joins up to ten values into one address for
 * CoreUtil.OpenBrowser. SendMail builds a mailto link and launches it through the shell, and
 * SendMailWithName first puts a printable name from the record in front of the body. Both catch
 * every exception, so failures are silent.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using System;
using System.Diagnostics;

namespace Prisarix.Utilities
{
    public static class ScriptUtils
    {
        /// <summary>
        /// Null arguments add nothing; e.g. "x", null, "y" gives "xy". An empty result opens
        /// nothing, and any exception is swallowed.
        /// </summary>
        public static void OpenBrowser(object o1 = null, object o2 = null, object o3 = null, object o4 = null, object o5 = null,
                 object o6 = null, object o7 = null, object o8 = null, object o9 = null, object o10 = null)
        {
            try
            {
                string url = GetString(o1)
                          + GetString(o2)
                          + GetString(o3)
                          + GetString(o4)
                          + GetString(o5)
                          + GetString(o6)
                          + GetString(o7)
                          + GetString(o8)
                          + GetString(o9)
                          + GetString(o10);

                if (string.IsNullOrEmpty(url)) return;
                Core.Utils.CoreUtil.OpenBrowser(url);
            }
            catch (Exception)
            {
            }
        }

        private static string GetString(object obj)
        {
            return obj?.ToString() ?? "";
        }

        public static void SendMailWithName(string target, object subject, object body, InfoInterface info)
        {
            char fullParenthesis = '\u2003';
            char halfParenthesis = '\u2002';
            string fullStr = fullParenthesis.ToString();
            string halfStr = halfParenthesis.ToString();

            string name = TextUtils.GetNameForPrint(info);
            // U+2003 and U+2002 space characters and CRLF breaks in the name become plain spaces,
            // which keeps the name on one line.
            name = name.Replace(fullStr, " ").Replace(halfStr, " ").Replace("\r\n", " ");
            string bodyContent = (body == null) ? "" : body.ToString();
            // The name is joined to the body with no separator between them.
            SendMail(target, subject, name + bodyContent);
        }

        public static void SendMail(object target, object subject, object body)
        {
            string to = target == null ? "" : target.ToString();
            string subjectStr = subject == null ? "" : subject.ToString();
            string bodyStr = body == null ? "" : body.ToString();
            // An empty subject becomes a single space, so the subject parameter is never empty.
            subjectStr = string.IsNullOrEmpty(subjectStr) ? " " : subjectStr;
            // Subject and body are escaped, so '&' or '?' in them do not change how the mail
            // client splits the link.
            string url = $"mailto:{to}?subject={Uri.EscapeDataString(subjectStr)}&body={Uri.EscapeDataString(bodyStr)}";
            try
            {
                // UseShellExecute hands the mailto link to the system's default mail handler, and
                // any launch failure is ignored.
                var processStartInfo = new ProcessStartInfo(url);
                processStartInfo.UseShellExecute = true;
                Process.Start(processStartInfo);
            }
            catch (Exception)
            { }
        }
    }
}
