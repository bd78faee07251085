using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a display value.
    /// </summary>
    public class CssDisplay : CssValue
    {
        /// <summary>
        /// Instances are made only through the named statics below or from global values, so
        /// parsing a keyword returns one of these shared objects.
        /// </summary>
        CssDisplay(string keyword) : base(keyword) { }

        /// <summary>
        /// Inline-level formatting context.
        /// </summary>
        public static CssDisplay Inline { get; } = new CssDisplay("inline");

        /// <summary>
        /// Block-level formatting context.
        /// </summary>
        public static CssDisplay Block { get; } = new CssDisplay("block");

        /// <summary>
        /// Container generates no boxes.
        /// </summary>
        public static CssDisplay Contents { get; } = new CssDisplay("contents");

        /// <summary>
        /// Block-level flex formatting context.
        /// </summary>
        public static CssDisplay Flex { get; } = new CssDisplay("flex");

        /// <summary>
        /// Block-level grid formatting context.
        /// </summary>
        public static CssDisplay Grid { get; } = new CssDisplay("grid");

        /// <summary>
        /// Inline-level block formatting context.
        /// </summary>
        public static CssDisplay InlineBlock { get; } = new CssDisplay("inline-block");

        /// <summary>
        /// Inline-level flex formatting context.
        /// </summary>
        public static CssDisplay InlineFlex { get; } = new CssDisplay("inline-flex");

        /// <summary>
        /// Inline-level grid formatting context.
        /// </summary>
        public static CssDisplay InlineGrid { get; } = new CssDisplay("inline-grid");

        /// <summary>
        /// Inline-level table formatting context.
        /// </summary>
        public static CssDisplay InlineTable { get; } = new CssDisplay("inline-table");

        /// <summary>
        /// Block-level box with principal box containing content, and optional list marker box(es) - CSS3
        /// </summary>
        public static CssDisplay ListItem { get; } = new CssDisplay("list-item");

        /// <summary>
        /// Runing heading belonging to subsequent block-level sibling element - CSS3
        /// </summary>
        public static CssDisplay RunIn { get; } = new CssDisplay("run-in");

        /// <summary>
        /// Block-level box with table box as principal box, and principal box generating an anonymous table box wrapper.
        /// </summary>
        public static CssDisplay Table { get; } = new CssDisplay("table");
        /// <summary>
        /// Table caption.
        /// </summary>
        public static CssDisplay TableCaption { get; } = new CssDisplay("table-caption");
        /// <summary>
        /// Table column group.
        /// </summary>
        public static CssDisplay TableColumnGroup { get; } = new CssDisplay("table-column-group");
        /// <summary>
        /// Table header group.
        /// </summary>
        public static CssDisplay TableHeaderGroup { get; } = new CssDisplay("table-header-group");
        /// <summary>
        /// Table footer group.
        /// </summary>
        public static CssDisplay TableFooterGroup { get; } = new CssDisplay("table-footer-group");
        /// <summary>
        /// Table row group.
        /// </summary>
        public static CssDisplay TableRowGroup { get; } = new CssDisplay("table-row-group");
        /// <summary>
        /// Table cell.
        /// </summary>
        public static CssDisplay TableCell { get; } = new CssDisplay("table-cell");
        /// <summary>
        /// Table column.
        /// </summary>
        public static CssDisplay TableColumn { get; } = new CssDisplay("table-column");
        /// <summary>
        /// Table row.
        /// </summary>
        public static CssDisplay TableRow { get; } = new CssDisplay("table-row");

        /// <summary>
        /// Display-level None, does not create an element.
        /// </summary>
        public static CssDisplay None { get; } = new CssDisplay("none");

        /// <summary>
        /// Initializes a new instance of the <see cref="CssDisplay"/> class using a global value.
        /// </summary>
        /// <param name="global">Global value.</param>
        public static implicit operator CssDisplay(CssGlobalValue global)
        {
            // Each call creates a new instance that holds only the global keyword.
            return new CssDisplay(global.Keyword);
        }

        /// <summary>
        /// Attempts to parse a display value from a string into an instance of the <see cref="CssDisplay"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <param name="display">When this method returns, contains an instance of the <see cref="CssDisplay"/> class.</param>
        /// <returns>True if the text was parsed correctly.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssDisplay display)
        {
            // Global keywords are tested first, so a global keyword never matches a display
            // keyword below.
            if (CssGlobalValue.TryParse(text, out var global))
            {
                display = (CssDisplay)global;
                return true;
            }
            else if (text.Equals(Inline.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Inline;
                return true;
            }
            else if (text.Equals(Block.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Block;
                return true;
            }
            else if (text.Equals(Contents.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Contents;
                return true;
            }
            else if (text.Equals(Flex.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Flex;
                return true;
            }
            else if (text.Equals(Grid.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Grid;
                return true;
            }
            else if (text.Equals(InlineBlock.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.InlineBlock;
                return true;
            }
            else if (text.Equals(InlineFlex.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.InlineFlex;
                return true;
            }
            else if (text.Equals(InlineGrid.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.InlineGrid;
                return true;
            }
            else if (text.Equals(InlineTable.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.InlineTable;
                return true;
            }
            else if (text.Equals(ListItem.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.ListItem;
                return true;
            }
            else if (text.Equals(RunIn.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.RunIn;
                return true;
            }
            else if (text.Equals(Table.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.Table;
                return true;
            }
            else if (text.Equals(TableCaption.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableCaption;
                return true;
            }
            else if (text.Equals(TableColumnGroup.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableColumnGroup;
                return true;
            }
            else if (text.Equals(TableHeaderGroup.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableHeaderGroup;
                return true;
            }
            else if (text.Equals(TableFooterGroup.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableFooterGroup;
                return true;
            }
            else if (text.Equals(TableRowGroup.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableRowGroup;
                return true;
            }
            else if (text.Equals(TableCell.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableCell;
                return true;
            }
            else if (text.Equals(TableColumn.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableColumn;
                return true;
            }
            else if (text.Equals(TableRow.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.TableRow;
                return true;
            }
            else if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                display = CssDisplay.None;
                return true;
            }

            // An unrecognized or empty text gives null and false.
            display = null;
            return false;
        }

        internal static CssDisplay Parse(string text)
        {
            // A null string becomes an empty span, which matches no keyword, so this returns null.
            if (TryParse(text.AsSpan(), out var result))
            {
                return result;
            }

            return null;
        }
    }
}
