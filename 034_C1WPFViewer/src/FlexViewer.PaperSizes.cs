/*
 * Pairs a System.Printing media size name with a width, height and display caption; the
 * constructor only copies its arguments, and every field stays writable afterwards.
 */
using System.Printing;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Contains a description of the paper size.
    /// </summary>
    internal class PaperSize
    {
        #region  public fields
        internal PageMediaSizeName MediaSize;
        internal double Width;
        internal double Height;
        internal string Caption;
        #endregion  public fields

        #region ctors
        internal PaperSize(PageMediaSizeName mediaSize, double width, double height, string caption)
        {
            MediaSize = mediaSize;
            Width = width;
            Height = height;
            Caption = caption;
        }
        #endregion ctors
    }
}
