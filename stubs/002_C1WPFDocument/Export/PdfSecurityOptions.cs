// Stand-in for the PDF security options of C1.WPF.Document's PDF export (PdfSecurityOptions,
// PdfEncryptionType), written from the PDF filter's use of them: the encryption, the passwords
// and what the reader of the file may do.
namespace C1.WPF.Document.Export
{
    public enum PdfEncryptionType
    {
        /// <summary>40-bit RC4; used only when a password is set.</summary>
        Standard40,
        /// <summary>128-bit RC4.</summary>
        Standard128,
        /// <summary>128-bit AES.</summary>
        Aes128,
    }

    /// <summary>
    /// The security settings of an exported PDF file.
    /// </summary>
    public class PdfSecurityOptions
    {
        public PdfEncryptionType EncryptionType { get; set; } = PdfEncryptionType.Standard40;
        public string OwnerPassword { get; set; }
        public string UserPassword { get; set; }
        public bool AllowPrint { get; set; } = true;
        public bool AllowCopyContent { get; set; } = true;
        public bool AllowEditContent { get; set; } = true;
        public bool AllowEditAnnotations { get; set; } = true;
    }
}
