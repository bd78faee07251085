using System;
using System.IO;
using C1.Document;
using C1.Document.Serialization;
using C1.WPF.Document;

namespace C1.WPF.Report.Serialization
{
    /// <summary>
    /// Provides a set of extensions to read objects from C1Formatter.
    /// </summary>
    public class C1XmlNodeReader : C1.Document.Serialization.C1XmlNodeReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1XmlNodeReader"/> class.
        /// </summary>
        /// <param name="serializer">Instance of the <see cref="C1ReportSerializer"/> class.</param>
        /// <param name="xmlNode">A wrapped XML node.</param>
        public C1XmlNodeReader(C1.Document.Serialization.C1Serializer serializer, C1.Document.Serialization.XmlNodeWrapperBase xmlNode) : base(serializer, xmlNode)
        {
        }

        [System.CLSCompliant(false)]
        public override GrapeCity.Documents.Drawing.IImage ReadImage()
        {
            // The image is stored as base64 text; malformed input throws a FormatException from
            // Convert.FromBase64String.
            var data = ReadString();
            var base64EncodedBytes = System.Convert.FromBase64String(data);
            // The stream stays open because System.Drawing images may need their source stream for
            // as long as the image is in use.
            var str = new MemoryStream(base64EncodedBytes);
            return new C1Image( System.Drawing.Image.FromStream(str));
        }
    }
}
