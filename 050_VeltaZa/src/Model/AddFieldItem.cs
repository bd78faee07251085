/*
 * Describes one insertable entry: either a text snippet, or an image with its display width and
 * height, tagged with the group it came from.
 */
using System;
using System.Windows.Media;

namespace VeltaZa.Model
{
    public class AddFieldItem
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public AddFieldType Type { get; set; }

        public AddFieldInfoType InfoType { get; set; }

        public ImageSource ImageSource { get; set; }

        public double ImageWidth { get; set; }

        public double ImageHeight { get; set; }
    }
}
