using System.ComponentModel;
using C1.Chart;
using C1.Chart.Annotation;

namespace C1.Diagram
{
    /// <summary>
    /// Represents a base class for diagram nodes. A node stores information about its contents and is
    /// visualized in the diagram control.
    /// </summary>
    public class NodeBase : DiagramElement, INode
    {
        #region ** fields

        /// <summary>
        /// Empty by default, matching the DefaultValue attribute, so a new node serializes no
        /// legend item.
        /// </summary>
        private string _legendItem = "";
        private NodeAppearance _appearance = NodeAppearance.Visible;

        /// <summary>
        /// Represents a node title.
        /// </summary>
        protected Label title = new Label();

        /// <summary>
        /// Represents a node content.
        /// </summary>
        protected Label content = new Label();
        #endregion

        #region ** properties

        /// <summary>
        /// Gets or sets the node title.
        /// </summary>
        [Category("Title")]
        [DefaultValue("")]
        public string Title
        {
            get
            {
                return title.Text;
            }
            set
            {
                // Like the other setters, this raises PropertyChanged only when the value really
                // changes.
                if (title.Text != value)
                {
                    title.Text = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Gets or sets a node title alignment.
        /// </summary>
        [Category("Title")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment TitleAlignment
        {
            get
            {
                return title.TextAlignment;
            }
            set
            {
                if (title.TextAlignment != value)
                {
                    title.TextAlignment = value;
                    NotifyPropertyChanged("TitleAlignment");
                }
            }
        }

        /// <summary>
        /// Gets or sets a direction of a node title content and image.
        /// </summary>
        [Category("Title")]
        [DefaultValue(Direction.Horizontal)]
        public Direction TitleDirection
        {
            get
            {
                return title.Direction;
            }
            set
            {
                if (title.Direction != value)
                {
                    title.Direction = value;
                    NotifyPropertyChanged("TitleDirection");
                }
            }
        }

        /// <summary>
        /// Gets or sets a layout format between a node title and its image.
        /// </summary>
        [Category("Title")]
        [DefaultValue(LabelOrder.ImageText)]
        public LabelOrder TitleOrder
        {
            get
            {
                return title.Order;
            }
            set
            {
                if (title.Order != value)
                {
                    title.Order = value;
                    NotifyPropertyChanged("TitleOrder");
                }
            }
        }

        /// <summary>
        /// Gets or sets an alignment of a node title image.
        /// </summary>
        [Category("Title")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment TitleImageAlignment
        {
            get
            {
                return title.ImageAlignment;
            }
            set
            {
                if (title.ImageAlignment != value)
                {
                    title.ImageAlignment = value;
                    NotifyPropertyChanged("TitleImageAlignment");
                }
            }
        }

        /// <summary>
        /// Gets a size of a node title Image in pixels.
        /// </summary>
        [Category("Title")]
        public System.Drawing.Size TitleImageSize
        {
            get
            {
                // The label keeps its size as doubles; the cast truncates, so a width of 12.7
                // reads back as 12.
                return new System.Drawing.Size((int)title.ImageSize.Item1, (int)title.ImageSize.Item2);
            }
            // This setter raises PropertyChanged on every assignment, even when the size is
            // unchanged.
            set
            {
                title.ImageSize = (value.Width, value.Height);
                NotifyPropertyChanged("TitleImageSize");
            }
        }

        /// <summary>
        /// Gets or sets a node content, which appears on a diagram below a title.
        /// </summary>
        [Category("Content")]
        [DefaultValue("")]
        public string Content
        {
            get
            {
                return content.Text;
            }
            set
            {
                if (content.Text != value)
                {
                    content.Text = value;
                    NotifyPropertyChanged("Content");
                }
            }
        }

        /// <summary>
        /// Gets or sets an alignment of node content.
        /// </summary>
        [Category("Content")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment ContentAlignment
        {
            get
            {
                return content.TextAlignment;
            }
            set
            {
                if (content.TextAlignment != value)
                {
                    content.TextAlignment = value;
                    NotifyPropertyChanged("ContentAlignment");
                }
            }
        }

        /// <summary>
        /// Gets or sets a direction of node content content and image.
        /// </summary>
        [Category("Content")]
        [DefaultValue(Direction.Horizontal)]
        public Direction ContentDirection
        {
            get
            {
                return content.Direction;
            }
            set
            {
                if (content.Direction != value)
                {
                    content.Direction = value;
                    NotifyPropertyChanged("ContentDirection");
                }
            }
        }

        /// <summary>
        /// Gets or sets the content and image layout format.
        /// </summary>
        [Category("Content")]
        [DefaultValue(LabelOrder.ImageText)]
        public LabelOrder ContentOrder
        {
            get
            {
                return content.Order;
            }
            set
            {
                if (content.Order != value)
                {
                    content.Order = value;
                    NotifyPropertyChanged("ContentOrder");
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of a node content image.
        /// </summary>
        [Category("Content")]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment ContentImageAlignment
        {
            get
            {
                return content.ImageAlignment;
            }
            set
            {
                if (content.ImageAlignment != value)
                {
                    content.ImageAlignment = value;
                    NotifyPropertyChanged("ContentImageAlignment");
                }
            }
        }

        /// <summary>
        /// Gets a node content image size in pixels.
        /// </summary>
        [Category("Content")]
        public System.Drawing.Size ContentImageSize
        {
            get
            {
                return new System.Drawing.Size((int)content.ImageSize.Item1, (int)content.ImageSize.Item2);
            }
            set
            {
                content.ImageSize = (value.Width, value.Height);
                NotifyPropertyChanged("ContentImageSize");
            }
        }

        /// <inheritdoc/>
        [DefaultValue("")]
        public string Text
        {
            // Text is another name for Title, so setting either one raises the "Title"
            // notification.
            get
            {
                return Title;
            }
            set
            {
                Title = value;
            }
        }

        Shape _shape;

        /// <summary>Gets or sets a node shape.</summary>
        [DefaultValue(C1.Diagram.Shape.Default), Category("Appearance")]
        public Shape Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                    NotifyPropertyChanged("Shape");
                }
            }
        }

        /// <summary>Gets or sets a node appearance.</summary>
        [DefaultValue(NodeAppearance.Visible), Category("Appearance")]
        public NodeAppearance Appearance
        {
            get
            {
                return _appearance;
            }
            set
            {
                if (_appearance != value)
                {
                    _appearance = value;
                    NotifyPropertyChanged("Appearance");
                }
            }
        }

        /// <summary>Gets or sets a node legend item.</summary>
        [DefaultValue("")]
        public string LegendItem
        {
            get
            {
                return _legendItem;
            }
            set
            {
                if (_legendItem != value)
                {
                    _legendItem = value;
                    NotifyPropertyChanged("LegendItem");
                }
            }
        }
        #endregion

        #region ** overrides
        /// <inheritdoc/>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Title))
                return Title;

            // An untitled node falls back to the base class ToString.
            return base.ToString();
        }
        #endregion

        #region ** interface implementation

        (double, double, double, double)? INode.GetRect()
        {
            // Null while the node is not attached to a diagram.
            return diagram?.GetRect(this);
        }

        ILabel INode.Title
        {
            get { return title; }
        }

        ILabel INode.Content
        {
            get { return content; }
        }

        (double, double, double, double) INode.Margin
        {
            get
            {
                // All four sides use the shared NodeRenderer.DefaultMargin, so changing that
                // static affects every node.
                return (
                    NodeRenderer.DefaultMargin,
                    NodeRenderer.DefaultMargin,
                    NodeRenderer.DefaultMargin,
                    NodeRenderer.DefaultMargin
                );
            }
        }

        Shape INode.ActualShape
        {
            get
            {
                // A Default shape takes the diagram's node style shape; with no such style,
                // Default stays and the renderer draws no outline.
                if (Shape == Shape.Default)
                {
                    var providerShape = diagram as INodeStyle;
                    if (providerShape != null)
                        return providerShape.Shape;
                }

                return Shape;
            }
        }

        #endregion

        /// <inheritdoc/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class Label : C1.Chart.ILabel
        {
            /// <inheritdoc/>
            public object Image { get; set; }
            /// <inheritdoc/>
            public string Text { get; set; } = "";
            /// <inheritdoc/>
            public Direction Direction { get; set; }
            /// <inheritdoc/>
            public LabelOrder Order { get; set; }
            /// <inheritdoc/>
            public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleCenter;
            /// <inheritdoc/>
            public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
            /// <inheritdoc/>
            public (double, double) ImageSize { get; set; } = (0, 0);
        }
    }
}
