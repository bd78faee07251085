// The WinForms document namespaces that C1.WPF.Document's shared export graphics source imports
// (C1.Win.C1Document, C1.C1Document, C1.Win.C1RichTextEditor); no type of theirs is used in the
// WPF build, so they are declared empty.
namespace C1.Win.C1Document
{
}

namespace C1.C1Document
{
}

namespace C1.Win.C1RichTextEditor
{
}
