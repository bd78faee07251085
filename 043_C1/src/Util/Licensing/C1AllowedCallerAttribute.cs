/*
 * Decides whether the current call chain passes through an approved assembly. Token strings come
 * from two places that share the static AllowedAssemblies dictionary: a built-in list added with
 * the value true, and the constructor arguments of this attribute on the executing assembly, added
 * with false when FillTokens reads those attributes. Once that dictionary is non-empty it is
 * cached in _tokens. IsAllowedAssembly then returns true if any stack frame's assembly full name
 * matches some entry, and the bool value says whether frames from this very assembly may count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

#nullable enable

namespace C1.Util.Licensing
{
    /// <summary>
    /// Specifies a list of tokens of allowed assemblies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
    internal sealed class C1AllowedCallerAttribute : Attribute
    {
        /// <summary>
        /// Runs when the attribute is instantiated by reflection in FillTokens; a token already
        /// present is overwritten with false.
        /// </summary>
        public C1AllowedCallerAttribute(params string[] tokens)
        {
            foreach (var token in tokens)
            {
                AllowedAssemblies[token] = false;
            }
        }

        static readonly List<string> _allowedToSelfCheck = new List<string>
        {
            "FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
            "FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",
            "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
            "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",
            "GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
            "GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",
            "FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
            "FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7",
        };
        static IDictionary<string, bool>? _tokens = null;

        static IDictionary<string, bool> AllowedAssemblies { get; } = new Dictionary<string, bool>();

        internal static bool IsAllowedAssembly()
        {
            // The built-in entries go in first, so a token also listed in an attribute ends up
            // false, because the constructors run later during FillTokens.
            AddSelfChecked();
            FillTokens();

            // _tokens stays null when the assembly carries no such attribute, so the result is
            // false and both fill steps are retried on the next call.
            if (_tokens == null || _tokens.Count == 0)
                return false;

            var thisAssemblyQualifiedName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            if (String.IsNullOrEmpty(thisAssemblyQualifiedName))
                return false;

            var thisAssemblyToken = GetTokenFromAssemblyQualifiedName(thisAssemblyQualifiedName!);
            if (String.IsNullOrEmpty(thisAssemblyToken))
                return false;

            // Frames include this method and its callers; frames from this assembly only count
            // against entries whose value is true.
            var stackFrames = new StackTrace().GetFrames();
            if (stackFrames == null || stackFrames.Length == 0)
                return false;

            return stackFrames.Any(stackFrame => IsStackFrameAllowed(stackFrame, thisAssemblyQualifiedName!, thisAssemblyToken!));
        }

        private static void AddSelfChecked()
        {
            if (_tokens != null)
                return;

            foreach (string cr in _allowedToSelfCheck)
                AllowedAssemblies[cr] = true;
        }

        private static void FillTokens()
        {
            if (_tokens != null)
                return;

            C1AllowedCallerAttribute[]? allowedCallers = null;
            try
            {
                allowedCallers = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(C1AllowedCallerAttribute), false) as C1AllowedCallerAttribute[];
            }
            catch {}

            if (allowedCallers == null || allowedCallers.Length == 0)
                return;

            if (AllowedAssemblies.Count == 0)
                return;

            _tokens = AllowedAssemblies;
        }

        private static bool IsStackFrameAllowed(StackFrame stackFrame, string thisAssemblyQualifiedName, string thisAssemblyToken)
        {
            var stackFrameAssemblyQualifiedName = GetStackframeAssemblyName(stackFrame);
            if (string.IsNullOrEmpty(stackFrameAssemblyQualifiedName))
                return false;
            var stackFrameToken = GetTokenFromAssemblyQualifiedName(stackFrameAssemblyQualifiedName!);
            if (String.IsNullOrEmpty(stackFrameToken))
                return false;

            // A frame is treated as this assembly only when both the full name and the extracted
            // token match.
            bool isThisAssembly = string.Equals(stackFrameAssemblyQualifiedName, thisAssemblyQualifiedName) && string.Equals(stackFrameToken, thisAssemblyToken);
            return _tokens!.Any(token => IsTokenAllowed(token.Key, stackFrameAssemblyQualifiedName!, isThisAssembly, token.Value));
        }

        private static string? GetStackframeAssemblyName(StackFrame stackFrame)
        {
            // Frames without a method or reflected type, or whose lookup throws, yield null and
            // are rejected.
            try
            {
                return stackFrame.GetMethod()?.ReflectedType?.Assembly?.FullName;
            }
            catch
            {
            }
            return null;
        }

        private static string? GetTokenFromAssemblyQualifiedName(string assemblyQualifiedName)
        {
            var index = assemblyQualifiedName.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);
            if (index == -1)
                return null;
            return assemblyQualifiedName.Substring(index);
        }

        /// <summary>
        /// Each semicolon-separated piece must appear, case-insensitively, in the full name after
        /// the previous piece's match. For "Lib;PublicKeyToken=abc" against the name above, "Lib"
        /// is found at 0, the search resumes at 3, and "PublicKeyToken=abc" is found later, so the
        /// result is true. Matching is by substring, so "MyLib" would also satisfy "Lib".
        /// </summary>
        private static bool IsTokenAllowed(string tokenString, string assemblyQualifiedName, bool isThisAssembly, bool checkThisAssembly)
        {
            if (isThisAssembly && !checkThisAssembly)
                return false;

            var tokens = tokenString?.Split(';');
            if (tokens == null || tokens.Length == 0)
                return false;

            var offset = 0;
            foreach (var token in tokens)
            {
                offset = assemblyQualifiedName.IndexOf(token, offset, StringComparison.OrdinalIgnoreCase);
                if (offset == -1)
                    break;
                offset += token.Length;
            }
            // A failed search leaves offset at -1 after the break; otherwise it sits just past the
            // last match.
            return offset >= 0;
        }
    }
}
