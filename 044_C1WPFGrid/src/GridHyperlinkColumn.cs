using System;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Input;
using System.Windows;
using System.Reflection;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a column used for displaying hyperlink values in <see cref="C1GridControl"/>.
    /// </summary>
    public class GridHyperlinkColumn : GridColumn
    {
        private string _contentBinding;
        private Func<object, object> _contentBindingFunction;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridHyperlinkColumn"/> class.
        /// </summary>
        public GridHyperlinkColumn()
        {
            // Both constructors start the column read-only.
            IsReadOnly = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridHyperlinkColumn"/> class.
        /// </summary>
        /// <param name="property">The data property.</param>
        public GridHyperlinkColumn(PropertyInfo property)
            : base(property)
        {
            IsReadOnly = true;
        }

        /// <summary>
        /// Gets or sets the name of the target. See the <see cref="C1.WPF.Input.C1HyperlinkButton.TargetName"/> property in <see cref="C1.WPF.Input.C1HyperlinkButton"/>.
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// Gets or sets the binding path for the cell content.
        /// </summary>
        /// <value>
        /// The content binding.
        /// </value>
        public string ContentBinding
        {
            get { return _contentBinding; }
            set
            {
                _contentBinding = value;

                // The compiled function depends on this path. Clearing it makes the next bind
                // rebuild it from the new value.
                InvalidateContentBindingFunction();
            }
        }

        private void InvalidateContentBindingFunction()
        {
            _contentBindingFunction = null;
        }

        private void CacheContentBindingFunction()
        {
            // The function is built once and reused until ContentBinding changes.
            if (_contentBindingFunction != null) return;

            var type = Grid.DataCollection?.GetItemType();

            // With no item type yet nothing is cached, so the build is tried again for the next
            // cell.
            if (type == null) return;

            try
            {
                // A path that cannot be compiled is ignored and leaves the function null. Cells
                // then fall back to the link text.
                _contentBindingFunction = ExpressionEx.CreateBindingFunction(type, ContentBinding);
            }
            catch
            {
            }
        }

        private string GetContentString(object dataItem, object value)
        {
            CacheContentBindingFunction();

            if (_contentBindingFunction == null)
            {
                // Without a content function the link shows the value's text, or an empty string
                // for null.
                return value?.ToString() ?? "";
            }
            else
            {
                // The content is taken from the row's data item, not from the cell value.
                return _contentBindingFunction(dataItem)?.ToString() ?? "";
            }
        }

        /// <summary>
        /// Gets the type of the cell template to use.
        /// </summary>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override object GetCellContentType(GridCellType cellType, GridRow row)
        {
            return cellType switch
            {
                GridCellType.Cell => typeof(C1HyperlinkButton),
                _ => base.GetCellContentType(cellType, row),
            };
        }

        /// <summary>
        /// Creates the content of a cell display element based on the specified cell type.
        /// </summary>
        /// <param name="cellType">The cell type.</param>
        /// <param name="cellContentType">Type of the cell content.</param>
        /// <param name="row">The row.</param>
        /// <returns>
        /// FrameworkElement for specified cellType.
        /// </returns>
        protected internal override FrameworkElement CreateCellContent(GridCellType cellType, object cellContentType, GridRow row)
        {
            // Margin and padding start at zero because BindCellContent applies the grid cell
            // padding as the margin.
            return cellType switch
            {
                GridCellType.Cell => new C1HyperlinkButton()
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                },
                _ => base.CreateCellContent(cellType, cellContentType, row),
            };
        }

        /// <summary>
        /// Binds the content of a cell display element.
        /// </summary>
        /// <param name="cellContent">Content of the cell.</param>
        /// <param name="cellType">The cell type.</param>
        /// <param name="row">The row.</param>
        protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridRow row)
        {
            switch (cellType)
            {
                case GridCellType.Cell:
                    {
                        var hb = cellContent as C1HyperlinkButton;
                        // The cell value is read as a Uri for navigation. The same value supplies
                        // the default content text.
                        var val = GetCellDisplayValue<Uri>(cellType, row);

                        hb.TargetName = TargetName;
                        hb.NavigateUri = val;
                        hb.Content = GetContentString(row.DataItem, val);
                        hb.SetMargin(Grid.CellPadding);
                        hb.SetAlignments(HorizontalAlignment, VerticalAlignmentEx.Center);
                    }
                    break;
                default:
                    base.BindCellContent(cellContent, cellType, row);
                    break;
            }
        }
    }
}
