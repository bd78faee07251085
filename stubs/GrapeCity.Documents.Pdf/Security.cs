// Stand-in for GcPdf's security handlers (GrapeCity.Documents.Pdf.Security), written from the PDF
// export filter's calls: the handler a document is encrypted with keeps its passwords and
// permissions; nothing is encrypted.
namespace GrapeCity.Documents.Pdf.Security
{
    public enum EncryptionAlgorithm
    {
        RC4,
        AES,
    }

    public enum PrintingPermissions
    {
        AllowPrintingNone,
        AllowPrintingAll,
    }

    public enum EditingPermissions
    {
        AllowEditAnnotations = 1,
        AllowEditContents = 2,
    }

    public abstract class SecurityHandlerBase
    {
        public string OwnerPassword { get; set; }
        public string UserPassword { get; set; }
    }

    /// <summary>
    /// The 40-bit RC4 handler.
    /// </summary>
    public class StandardSecurityHandlerRev2 : SecurityHandlerBase
    {
    }

    /// <summary>
    /// The 128-bit handler, RC4 or AES, with its permissions.
    /// </summary>
    public class StandardSecurityHandlerRev4 : SecurityHandlerBase
    {
        public EncryptionAlgorithm EncryptionAlgorithm { get; set; }
        public bool EncryptStrings { get; set; }
        public PrintingPermissions PrintingPermissions { get; set; }
        public bool CopyContent { get; set; }
        public EditingPermissions EditingPermissions { get; set; }
    }

    /// <summary>
    /// The security of a document: the handler it is encrypted with (null: none).
    /// </summary>
    public class Security
    {
        public SecurityHandlerBase EncryptHandler { get; set; }
    }
}
