using System;
using System.Windows;
using C1.WPF.Chart;
using System.Xml.Serialization;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// Text annotation element containing the <see cref="Content"/> string.
    /// </summary>
    public class Text : AnnotationBase, C1.Chart.Annotation.IText
    {
        /// <summary />
        public Text() 
        {
        }

        /// <summary />
        public Text(string value) 
        {
            Content = value;
        }

        /// <summary>Identifies the <see cref="Content"/> dependency property.</summary>
        public static readonly DependencyProperty ContentProperty = 
            DependencyProperty.Register("Content", typeof(string), 
            typeof(Annotation.Text), new PropertyMetadata(String.Empty));

        /// <summary>
        /// Gets or sets the string content to be displayed in the annotation element.
        /// </summary>
        public string Content
        {
            get { return (string)this.GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        // IText
        /// <summary>
        /// Angle
        /// </summary>
        public double Angle
        {
            // This is a plain auto-property, not a dependency property, so it cannot be bound or
            // styled from XAML.
            get;
            set;
        }
    }
}
