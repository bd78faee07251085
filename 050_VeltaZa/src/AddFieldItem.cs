/*
 * Holds one insertable field: its name, the text of a text field or an image with its size, and
 * the kind and category that insertion and filtering switch on.
 */
using Prisarix.Core;
using System.Windows.Media;

namespace VeltaZa
{
    /// <summary>
    /// 印紙プロパティ
    /// </summary>
    public class AddFieldItem : NotifyBase
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public AddFieldTypes Type { get; set; }
        public AddFieldInfoTypes InfoType { get; set; }
        public ImageSource ImageSource { get; set; }
        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }
    }
}
