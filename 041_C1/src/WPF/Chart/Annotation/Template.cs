using System.Windows;
using C1.WPF.Chart;

namespace C1.WPF.Chart.Annotation
{
    /// <summary>
    /// Templated annotation element class used for adding an annotation to a chart using XAML template.  
    /// Set the <see cref="AnnoTemplate"/> value to your <see cref="DataTemplate"/> containing the content of the annotation 
    /// element.
    /// </summary>
    /// <example>
    /// <c>IT IS THE RESPONSIBILITY OF YOUR APPLICATION TO DEFINE THE TEMPLATE</c>
    /// <code lang="XAML">
    /// <UserControl.Resources>
    ///  
    ///   <!-- First add Annotation Template to Resources: -->
    ///   <DataTemplate x:Key="myTemplate">
    ///       ... Control(s) to be displayed in annotation....
    ///   </DataTemplate>
    /// 
    /// </UserControl.Resources>
    /// </code>
    /// <code lang="Xaml">
    /// <c1:FlexChart Grid.ColumnSpan="3"
    ///       BindingX="Date" Name="flexChart1">  
    ///       <c1:FlexChart.Annotations>
    ///        <c1:Template SeriesIndex="0" PointIndex="0" AnnoTemplate="{StaticResource myTemplate}" />
    ///       </c1:FlexChart.Annotations>
    /// </c1:FlexChart>
    /// </code>
    /// </example>
    public class Template : AnnotationBase
    {
        /// <summary />
        public Template()
        {
        }

        /// <summary>Identifies the <see cref="AnnoTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty AnnoTemplateProperty = 
            DependencyProperty.Register("AnnoTemplate", typeof(DataTemplate), 
            typeof(Annotation.Template), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the template containing the content of the annotation element.  
        /// </summary>
        public DataTemplate AnnoTemplate
        {
            get { return (DataTemplate)GetValue(AnnoTemplateProperty); }
            set { SetValue(AnnoTemplateProperty, value); }
        }

        /// <summary>
        /// Measures a fresh instance of the template with unlimited space, so the size is the
        /// content's natural size. A new element is created on every call.
        /// </summary>
        protected override C1.Chart._Size GetSize()
        {
            // assuming framework element
            if (AnnoTemplate != null)
            {
                // The code assumes the template root is a UIElement. If the as-cast returns null,
                // the Measure call below fails.
                var element = AnnoTemplate.LoadContent() as UIElement;

                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var sz = element.DesiredSize;
                return new C1.Chart._Size(sz.Width, sz.Height);
            }
            // Without a template, sizing falls back to the base annotation.
            return base.GetSize();
        }
    }
}
