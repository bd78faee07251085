using System.IO;
using System.Windows.Markup;
using System.Xml;
using SmartAssembly.Attributes;

namespace C1.WPF.Core;

/// <summary>
/// Provides a wrapper for the XAML Serialization functionality.
/// </summary>
[DoNotObfuscateType]
internal static class XamlReaderEx
{
    #region Methods
    /// <summary>
    /// Parses the XML Data and creates a copy of the XAML object graph.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the object.
    /// </typeparam>
    /// <param name="strXaml">
    /// The serialized XML Data that contains the XAML Object graph.
    /// </param>
    /// <returns>
    /// Returns the deserialized <typeparamref name="T"/>.
    /// </returns>
    internal static T Parse<T>(string strXaml) where T : class
    {
        // Result is cast directly, so markup whose root is not a T throws InvalidCastException
        // rather than returning null.
        return (T)XamlReader.Load(XmlReader.Create(new StringReader(strXaml)));
    }
    #endregion Methods
}
