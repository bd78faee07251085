/*
 * Names a paper size, with a display label and its width and height.
 */
namespace VeltaZa.Model
{
    public class PaperType
    {
        public string Name { get; set; }

        public string DisplayName  { get; set;}

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
