/*
 * Decides whether the current call stack passes through an assembly named in a list of name and
 * public key token entries. Built-in entries are merged with those declared by assembly-level
 * instances of the attribute, and IsCallerTrusted matches each stack frame's assembly full name
 * against them. Setup reruns on every call until the executing assembly is found to carry the
 * attribute; from then on the shared dictionary is the active set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
sealed class TrustedAssemblyAttribute : Attribute
{
    static readonly List<String> defaultTokens = new List<String>
    {
        "FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",
        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",
        "GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",
        "FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
        "FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7"
    };
    /// <summary>
    /// Stays null until ActivateTokens succeeds; while null, setup repeats on each IsCallerTrusted
    /// call and the result is false.
    /// </summary>
    static IDictionary<String, Boolean> activeTokens = null;

    /// <summary>
    /// Maps each entry to whether it may match frames of this very assembly: true for built-in
    /// entries, false for ones from the attribute.
    /// </summary>
    static readonly IDictionary<String, Boolean> trustedTokens = new Dictionary<String, Boolean>();

    public TrustedAssemblyAttribute(params String[] trustedTokens)
    {
        foreach (var token in trustedTokens)
        {
            // Runs when reflection instantiates the attribute in ActivateTokens, after
            // AddDefaultTokens, so an entry listed in both ends up false.
            Tokens[token] = false;
        }
    }

    static IDictionary<String, Boolean> Tokens
    {
        get { return trustedTokens; }
    }

    internal static Boolean IsCallerTrusted()
    {
        AddDefaultTokens();
        ActivateTokens();
        if ((activeTokens == null) || (activeTokens.Count == 0)) return false;

        var thisAssemblyQualifiedName = Assembly.GetExecutingAssembly().FullName;
        if (String.IsNullOrEmpty(thisAssemblyQualifiedName)) return false;
        var thisAssemblyToken = GetPublicKeyToken(thisAssemblyQualifiedName);
        if (String.IsNullOrEmpty(thisAssemblyToken)) return false;

        var stackTrace = new StackTrace();
        var stackFrames = stackTrace.GetFrames();
        if (stackFrames == null || stackFrames.Length == 0) return false;


        // True as soon as any frame, this method's own included, matches an active entry.
        return stackFrames.Any(stackFrame => analyzeFrame(stackFrame, thisAssemblyQualifiedName, thisAssemblyToken));
    }

    static void AddDefaultTokens()
    {
        if (activeTokens != null) return;
        foreach (var token in defaultTokens)
        {
            Tokens[token] = true;
        }
    }

    static void ActivateTokens()
    {
        if (activeTokens != null) return;
        Object[] assemblyAttribs = null;
        try
        {
            assemblyAttribs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(TrustedAssemblyAttribute), false) as TrustedAssemblyAttribute[];
        }
        catch { }
        if (assemblyAttribs == null || assemblyAttribs.Length == 0) return;
        if (Tokens.Count == 0) return;
        activeTokens = Tokens;
    }

    private static Boolean analyzeFrame(StackFrame stackFrame, String thisAssemblyQualifiedName, String thisAssemblyToken)
    {
        var stackFrameAssemblyQualifiedName = extractAssemblyQualifiedName(stackFrame);
        if (String.IsNullOrEmpty(stackFrameAssemblyQualifiedName)) return false;
        var sfaToken = GetPublicKeyToken(stackFrameAssemblyQualifiedName);
        if (String.IsNullOrEmpty(sfaToken)) return false;
        // Frames from this very assembly are identified by both full name and token.
        var thisAss = String.Equals(stackFrameAssemblyQualifiedName, thisAssemblyQualifiedName) && String.Equals(sfaToken, thisAssemblyToken);

        return activeTokens.Any(token => checkToken(token.Key, stackFrameAssemblyQualifiedName, thisAss, token.Value));
    }

    private static String extractAssemblyQualifiedName(StackFrame stackFrame)
    {
        try
        {
            var mi = stackFrame.GetMethod();
            if (mi == null) return null;
            var type = mi.ReflectedType;
            if (type == null) return null;
            var assembly = type.Assembly;
            if (assembly == null) return null;
            return assembly.FullName;
        }
        catch { }

        return null;
    }

    private static String GetPublicKeyToken(String assemblyQualifiedName)
    {
        var pos = assemblyQualifiedName.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);
        if (pos == -1) return null;
        // Returns the text from the token label to the end, label included, e.g.
        // "PublicKeyToken=null" for an unsigned assembly.
        return assemblyQualifiedName.Substring(pos);
    }

    private static Boolean checkToken(String x, String assemblyQualifiedName, Boolean isThisAssembly, Boolean trusted)
    {
        // Entries from the attribute never match frames of this assembly itself.
        if (isThisAssembly && !trusted) return false;
        var parts = x?.Split(';');

        if (parts == null || parts.Length == 0) return false;
        var current = 0;
        foreach (var part in parts)
        {
            // Each semicolon-separated part must occur in order in the full name, ignoring case;
            // e.g. "Lib;PublicKeyToken=abc" matches "Lib, Culture=neutral, PublicKeyToken=abc".
            current = assemblyQualifiedName.IndexOf(part, current, StringComparison.OrdinalIgnoreCase);
            if (current == -1) break;
            current += part.Length;
        }
        return current >= 0;
    }
}
