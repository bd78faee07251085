using System.Windows;
using C1.WPF.Chart;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// Square annotation element class.
    /// </summary>
    public class Square : Shape, C1.Chart.Annotation.ISquare
    {
        /// <summary />
        public Square()
        {
        }
        /// <summary />
        public Square(string value) : base(value)
        {
        }
        /// <summary />
        /// <param name="value">A string containing the body of the annotation.</param>
        /// <param name="length">An integer containing the length of each side of the square.</param>
        public Square(string value, int length) : this(value)
        {
            // The int argument widens to the double Length property.
            Length = length;
        }

        /// <summary>Identifies the <see cref="Length"/> dependency property.</summary>
        public static readonly DependencyProperty LengthProperty = 
            DependencyProperty.Register("Length", typeof(double), 
            typeof(Annotation.Square), new PropertyMetadata(0d));

        /// <summary>
        /// Gets or sets the length of the sides of the square.
        /// </summary>
        public double Length
        {
            get { return (double)GetValue(LengthProperty); }
            set { SetValue(LengthProperty, value); }
        }

        /// <summary>
        /// Both sides use Length, so the square keeps its proportions. With the default of 0 it has
        /// no size.
        /// </summary>
        protected override C1.Chart._Size GetSize()
        {
            return new C1.Chart._Size(Length, Length);
        }

   
    }
}
