// The DirectWrite stand-in's internal types (FontFamily) are visible to C1.WPF.Document's text layout.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("C1.WPF.Document")]
