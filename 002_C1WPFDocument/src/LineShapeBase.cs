using System.Windows;
using C1.WPF.Document;
using C1.WPF.Document.Serialization;
using C1.WPF.Document.Util;

namespace C1.WPF.Document
{
    /// <summary>
    /// Base class for lines.
    /// </summary>
    public abstract class LineShapeBase : ShapeBase
    {
    }
}
