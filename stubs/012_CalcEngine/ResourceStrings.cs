// Stand-in for ResourceStrings, the resource strings class of C1.CalcEngine (not in the first
// commit), written from its callers in 012_CalcEngine/src. Its obfuscated members keep their names
// and give no text of their own: descriptions are absent here (null), m_f gives back the text it
// is handed, p_b gives no text and p_d only places its argument.
internal static class ResourceStrings
{
    internal static string m_b(string name) => null;

    internal static string m_c(string name) => null;

    internal static string m_d(string syntax) => null;

    internal static string m_e(string qualifiedName) => null;

    internal static string m_f(string text) => text;

    internal static string p_b => string.Empty;

    internal static string p_d => "{0}";

    internal static string InstanceNumLessThan0 => "The instance number is less than 0.";

    internal static string AliasForAliasException => "An alias cannot be given to an alias.";

    internal static string AliasAlreadyExistAsAliasException => "The alias already exists as an alias.";
}
