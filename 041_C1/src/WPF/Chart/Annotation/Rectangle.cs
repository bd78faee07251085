using System.Windows;
using C1.WPF.Chart;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// Rectangle annotation element class.  
    /// </summary>
    /// <remarks>
    /// The width and height of the rectangle are determined by the <see cref="Width"/> and <see cref="Height"/>
    /// properties
    /// </remarks>
    public class Rectangle : Shape, C1.Chart.Annotation.IRectangle
    {
        /// <summary />
        public Rectangle() 
        {
        }

        /// <summary />
        public Rectangle(string value)
            : base(value)
        {
        }

        /// <summary />
        public Rectangle(string value, double width, double height) : this(value)
        {
            // Width and Height are set after the base constructor has already assigned the
            // content.
            Height = height;
            Width = width;
        }

        /// <summary>Identifies the <see cref="Width"/> dependency property.</summary>
        public static readonly DependencyProperty WidthProperty = 
            DependencyProperty.Register("Width", typeof(double), 
            typeof(Annotation.Rectangle), new PropertyMetadata(0d));

        /// <summary>Identifies the <see cref="Height"/> dependency property.</summary>
        public static readonly DependencyProperty HeightProperty = 
            DependencyProperty.Register("Height", typeof(double), 
            typeof(Annotation.Rectangle), new PropertyMetadata(0d));

        /// <summary>
        /// Gets or sets the width of the rectangle.
        /// </summary>
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
        /// <summary>
        /// Gets or sets the height of the rectangle.
        /// </summary>
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        /// <summary>
        /// The size is exactly Width by Height in whatever units the chart uses. It is not derived
        /// from the attachment, and both default to 0.
        /// </summary>
        protected override C1.Chart._Size GetSize()
        {
            return new C1.Chart._Size(Width, Height);
        }

     

    }
}
