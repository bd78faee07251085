using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using C1.Chart;
using C1.Chart.Serialization;
using ContentAlignment = C1.Chart.ContentAlignment;

namespace C1.Diagram.Serialization
{
    /// <summary>
    /// Represents a serializable data-contract for a node element.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DataContract]
    [Serializable]
    public class NodeModel
    {

        /// <summary>
        /// Gets or sets the shape for the node.
        /// The default value is <see cref="C1.Diagram.Shape.Rectangle"/>.
        /// </summary>
        [DataMember]
        public Shape Shape { get; set; } = Shape.Rectangle;

        /// <summary>
        /// Gets or sets the appearance for the node.
        /// The default value is <see cref="C1.Diagram.NodeAppearance.Visible"/>.
        /// </summary>
        [DataMember]
        public NodeAppearance Appearance { get; set; } = global::C1.Diagram.NodeAppearance.Visible;


        /// <summary>
        /// Initializes a new instance of the <see cref="NodeModel"/> class.
        /// </summary>
        public NodeModel() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeModel"/> class with the specified node.
        /// </summary>
        /// <remarks>
        /// Initializes a new instance of the <see cref="NodeModel"/> class with the specified node
        /// model.
        /// </remarks>
        /// <param name="node">The node for which to create the data-contract object.</param>
        public NodeModel(INode node)
        {
            // Shape and Appearance keep their property defaults only when built by the
            // parameterless constructor; here they are always copied from the node.
            Shape = node.Shape;
            Appearance = node.Appearance;

            LegendItem = node.LegendItem;

            // Title and Content are read without null checks, so the node must always provide
            // both.
            TitleText = node.Title.Text;
            TitleDirection = node.Title.Direction;
            TitleOrder = node.Title.Order;
            TitleTextAlignment = node.Title.TextAlignment;
            TitleImageAlignment = node.Title.ImageAlignment;
            // ImageSize is a pair of numbers narrowed to float; a pair (0, 0) becomes SizeF.Empty
            // and is then skipped when saving.
            TitleImageSize = new SizeF((float)node.Title.ImageSize.Item1, (float)node.Title.ImageSize.Item2);

            ContentText = node.Content.Text;
            ContentDirection = node.Content.Direction;
            ContentOrder = node.Content.Order;
            ContentTextAlignment = node.Content.TextAlignment;
            ContentImageAlignment = node.Content.ImageAlignment;
            ContentImageSize = new SizeF((float)node.Content.ImageSize.Item1, (float)node.Content.ImageSize.Item2);

            // The node style and the "Title" style are flattened to strings against the node's
            // diagram so they can be stored as plain data.
            Style = StyleSerializer.StyleToString(node.GetStyle(), node.Diagram, null);
            TitleStyle = StyleSerializer.StyleToString(node.GetStyle("Title"), node.Diagram, null);

        }

        /// <summary>
        /// Determines whether the shape for the edge needs to be saved.
        /// </summary>
        public bool ShouldSerializeShape() => Shape != Shape.Rectangle;


        /// <summary>
        /// Determines whether the appearance for the edge needs to be saved.
        /// </summary>
        public bool ShouldSerializeAppearance() => Appearance != NodeAppearance.Visible;

        /// <summary>
        /// Gets or sets the legend item where the node appears.
        /// </summary>
        /// <remarks>
        /// This value is <c>null</c> for nodes that do not yet appear in the legend.
        /// </remarks>
        [DataMember]
        public string LegendItem { get; set; }

        /// <summary>
        /// Gets or sets the text for title.
        /// </summary>
        [DataMember]
        public string TitleText { get; set; }
        /// <summary>
        /// Determines whether the title text for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleText() => !string.IsNullOrEmpty(TitleText);
        /// <summary>
        /// Gets or sets the text direction for title.
        /// The default value is <see cref="C1.Chart.Direction.Horizontal"/>.
        /// </summary>
        [DataMember]
        public Direction TitleDirection { get; set; }
        /// <summary>
        /// Determines whether the title direction for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleDirection() => TitleDirection != Direction.Horizontal;
        /// <summary>
        /// Gets or sets the label layout order for title.
        /// The default value is <see cref="C1.Chart.LabelOrder.TextImage"/>.
        /// </summary>
        [DataMember]
        public LabelOrder TitleOrder {
            // No initializer, so the default is the enum's zero value; ShouldSerializeTitleOrder
            // assumes that equals TextImage.
            get; set;
        }
        /// <summary>
        /// Determines whether the title order for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleOrder() => TitleOrder != LabelOrder.TextImage;
        /// <summary>
        /// Gets or sets the alignment of the text relative to the bounds of title.
        /// The default value is <see cref="C1.Chart.ContentAlignment.MiddleCenter"/>.
        /// </summary>
        [DataMember]
        public ContentAlignment TitleTextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Determines whether the title text alignment for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleTextAlignment() => TitleTextAlignment != ContentAlignment.MiddleCenter;
        /// <summary>
        /// Gets or sets the alignment of the image relative to the bounds of title.
        /// The default value is <see cref="C1.Chart.ContentAlignment.MiddleCenter"/>.
        /// </summary>
        [DataMember]
        public ContentAlignment TitleImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Determines whether the title image alignment for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleImageAlignment() => TitleImageAlignment != ContentAlignment.MiddleCenter;
        /// <summary>
        /// Gets or sets the size of image for title.
        /// </summary>
        [DataMember]
        public SizeF TitleImageSize { get; set; } = SizeF.Empty;
        /// <summary>
        /// Determines whether the title image size for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleImageSize() => !TitleImageSize.IsEmpty;

        /// <summary>
        /// Gets or sets the text for content.
        /// </summary>
        [DataMember]
        public string ContentText { get; set; }
        /// <summary>
        /// Determines whether the content text for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentText() => !string.IsNullOrEmpty(ContentText);
        /// <summary>
        /// Gets or sets the text direction for content.
        /// The default value is <see cref="C1.Chart.Direction.Horizontal"/>.
        /// </summary>
        [DataMember]
        public Direction ContentDirection { get; set; }
        /// <summary>
        /// Determines whether the content direction for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentDirection() => ContentDirection != Direction.Horizontal;
        /// <summary>
        /// Gets or sets the label layout order for content.
        /// The default value is <see cref="C1.Chart.LabelOrder.TextImage"/>.
        /// </summary>
        [DataMember]
        public LabelOrder ContentOrder
        {
            // No initializer, so the default is the enum's zero value; ShouldSerializeContentOrder
            // assumes that equals TextImage.
            get; set;
        }
        /// <summary>
        /// Determines whether the content order for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentOrder() => ContentOrder != LabelOrder.TextImage;
        /// <summary>
        /// Gets or sets the alignment of the text relative to the bounds of content.
        /// The default value is <see cref="C1.Chart.ContentAlignment.MiddleCenter"/>.
        /// </summary>
        [DataMember]
        public ContentAlignment ContentTextAlignment { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Determines whether the content text alignment for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentTextAlignment() => ContentTextAlignment != ContentAlignment.MiddleCenter;
        /// <summary>
        /// Gets or sets the alignment of the image relative to the bounds of content.
        /// The default value is <see cref="C1.Chart.ContentAlignment.MiddleCenter"/>.
        /// </summary>
        [DataMember]
        public ContentAlignment ContentImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Determines whether the content image alignment for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentImageAlignment() => ContentImageAlignment != ContentAlignment.MiddleCenter;
        /// <summary>
        /// Gets or sets the size of image for content.
        /// </summary>
        [DataMember]
        public SizeF ContentImageSize { get; set; } = SizeF.Empty;
        /// <summary>
        /// Determines whether the content image size for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeContentImageSize() => !ContentImageSize.IsEmpty;

        /// <summary>
        /// Gets or sets the style for a node.
        /// </summary>
        [DataMember]
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets the style for title of a node.
        /// </summary>
        [DataMember]
        public string TitleStyle { get; set; }
        /// <summary>
        /// Determines whether the title style for the node needs to be saved.
        /// </summary>
        public bool ShouldSerializeTitleStyle() => TitleStyle != Style;

        /// <summary>
        /// Creates a new corresponding <see cref="INode"/> object and adds it to specified <see cref="IDiagram"/> object.
        /// </summary>
        /// <param name="diagram">The <see cref="IDiagram"/> for the node.</param>
        /// <returns>A <see cref="INode"/> object.</returns>
        public INode CreateNode(IDiagram diagram)
        {
            // The node is created through the diagram first so that its Title and Content parts
            // exist before they are filled.
            INode node = diagram.CreateNode();
            node.Shape = Shape;
            node.Appearance = Appearance;

            node.LegendItem = LegendItem;

            // Title values are applied in the same order they were read in the constructor,
            // keeping the two methods symmetric.
            node.Title.Text = TitleText;
            node.Title.Direction = TitleDirection;
            node.Title.Order = TitleOrder;
            node.Title.TextAlignment = TitleTextAlignment;
            node.Title.ImageAlignment = TitleImageAlignment;
            // SizeF.Empty restores as (0, 0), matching a node whose image size was never set.
            node.Title.ImageSize = (TitleImageSize.Width, TitleImageSize.Height);

            node.Content.Text = ContentText;
            node.Content.Direction = ContentDirection;
            node.Content.Order = ContentOrder;
            node.Content.TextAlignment = ContentTextAlignment;
            node.Content.ImageAlignment = ContentImageAlignment;
            node.Content.ImageSize = (ContentImageSize.Width, ContentImageSize.Height);

            // The whole-node style is applied before the "Title" style so the title-specific entry
            // is set last.
            node.SetStyle(StyleSerializer.StyleFromString(Style, null));
            // When TitleStyle was not saved because it equalled Style, it comes back null here
            // rather than as a copy of Style.
            node.SetStyle(StyleSerializer.StyleFromString(TitleStyle, null), "Title");

            return node;
        }
    }
}
