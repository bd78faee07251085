/*
 * Registers this assembly's Field and RtfField types under their XML aliases and numeric codes
 * when constructed. It also has the base serializer read nodes through this namespace's
 * C1XmlNodeReader, which decodes images from base64 strings.
 */
using System.ComponentModel;

namespace C1.WPF.Report.Serialization
{
    /// <summary>
    /// Serializes C1Report component data to and from .xml files or strings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1ReportSerializer : C1.Report.Serialization.C1ReportSerializer
    {
        public C1ReportSerializer()
        {
            s_Aliases.RegisterTypeAlias(typeof(Field), "Field", 6);
            s_Aliases.RegisterTypeAlias(typeof(RtfField), "RtfField", 37);
        }

        protected override C1.Document.Serialization.C1XmlNodeReader CreateReader(C1.Document.Serialization.XmlNodeWrapperBase node)
        {
            return new C1XmlNodeReader(this, node);
        }
    }
}
