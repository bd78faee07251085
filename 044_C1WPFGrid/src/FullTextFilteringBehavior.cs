using C1.CodeGeneration;
using C1.DataCollection;
using C1.WPF.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xaml;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a behavior which simplifies filtering of the entire C1FlexGrid, using a TextBox.
    /// </summary>
    [C1Behavior]
    public partial class FullTextFilterBehavior : C1Behavior<FlexGrid>, IDependencyObject
    {
        /// <summary>
        /// Initial count 1, so at most one delayed typing filter runs FilterBy at a time.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Attached <see cref="FlexGrid"/>.
        /// </summary>
        private FlexGrid Grid = null;

        HighlightCellFactory _highlightCellFactory;

        private static readonly FontWeight DefaultHighlightFont = FontWeights.Bold;

        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="FilterEntry"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private TextBox _filterEntry;

        /// <summary>
        /// Identifies the <see cref="Mode"/> dependency property.
        /// </summary>
        [C1DependencyProperty]
        private FullTextFilterMode _mode;

        /// <summary>
        /// Identifies the <see cref="TreatSpacesAsAndOperator"/> dependency.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private bool _treatSpacesAsAndOperator = true;

        /// <summary>
        /// Identifies the <see cref="MatchNumbers"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private bool _matchNumbers;

        /// <summary>
        /// Identifies the <see cref="MatchCase"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private bool _matchCase;

        /// <summary>
        /// Identifies the <see cref="MatchWholeWord"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private bool _matchWholeWord;

        /// <summary>
        /// Identifies the <see cref="MatchBooleans"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private bool _matchBooleans;

        /// <summary>
        /// Identifies the <see cref="FilteredFields"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private IEnumerable<string> _filteredFields;

        /// <summary>
        /// Identifies the <see cref="HighlightColor"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private Brush _highlightColor = BrushEx.Default;

        /// <summary>
        /// Identifies the <see cref="HighlightFontAttributes"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFilter))]
        private FontWeight _highlightFontAttributes = DefaultHighlightFont;

        #endregion DependencyProperties

        #region Attaching/Detaching

        /// <inheritdoc />
        protected override void OnAttachedTo(FlexGrid grid)
        {
            base.OnAttachedTo(grid);
            Grid = grid;
            InitializeGrid();
        }

        /// <inheritdoc />
        protected override void OnDetachingFrom(FlexGrid grid)
        {
            FinalizeGrid();
            Grid = null;
            base.OnDetachingFrom(grid);
        }

        /// <summary>
        /// Method used to initialize a Grid.
        /// </summary>
        private void InitializeGrid()
        {
            // The highlight factory is pushed first and the grid is then refreshed, so cells that
            // already exist are rebuilt through it.
            _highlightCellFactory = new HighlightCellFactory(this);
            Grid.PushCellFactory(_highlightCellFactory);
            Grid.Refresh();
            Grid.FilterChanged += OnFilterChanged;
            Grid.ItemsSourceChanged += OnItemsSourceChanged;
        }

        /// <summary>
        /// Method used to terminate a Grid.
        /// </summary>
        private void FinalizeGrid()
        {
            // Undoes InitializeGrid in reverse order and pops the same factory instance that was
            // pushed.
            Grid.ItemsSourceChanged -= OnItemsSourceChanged;
            Grid.FilterChanged -= OnFilterChanged;
            Grid.PopCellFactory(_highlightCellFactory);
            Grid.Refresh();
        }

        #endregion Attaching/Detaching

        #region Filtering

        /// <summary>
        /// True while this behavior applies its own filter, so that OnFilterChanged ignores the
        /// FilterChanged event this causes instead of rewriting the text box.
        /// </summary>
        private bool IsFiltering
        {
            get;
            set;
        }
        /// <summary>
        /// True while the text box is being written from the grid's filter, so that the TextChanged
        /// handler does not filter again.
        /// </summary>
        private bool IsSettingText { get; set; }

        /// <summary>
        /// Handles all properties that impact filtering.
        /// </summary>
        private async void UpdateFilter()
        {
            // Does nothing until a grid with a data collection is attached.
            if (Grid?.DataCollection != null)
            {
                await FilterBy(Grid.DataCollection, FilterString);
            }
        }

        private async Task FilterBy(IDataCollection<object> dataCollection, string query)
        {
            if (Grid.Columns == null)
                return;

            // Columns listed in FilteredFields, or else columns allowed by the type rules in
            // GetFieldsFromGrid.
            var fields = GetFieldsFromGrid(FilteredFields);
            // A null or empty query gives a null expression and is never parsed.
            var exp = string.IsNullOrEmpty(query)
                ? null
                : FilterExpression.FromString(query, fields.ToArray(), TreatSpacesAsAndOperator, MatchCase, MatchWholeWord);

            try
            {
                // The flag is held across the await and is reset in finally even if FilterAsync
                // throws.
                IsFiltering = true;
                await dataCollection.FilterAsync(exp);
                // The refresh rebinds the cells, so highlighting follows the new filter text.
                Grid.Refresh();
            }
            finally
            {
                IsFiltering = false;
            }
        }
        /// <summary>
        /// Lazy iterator that yields nothing when the item type is unknown. A non-empty field list
        /// picks columns by member path alone; otherwise number, boolean and date columns are
        /// dropped unless their flags allow them.
        /// </summary>
        private IEnumerable<string> GetFieldsFromGrid(IEnumerable<string> fields = null)
        {
            Type itemType = Grid.DataCollection?.GetItemType();
            if (itemType == null) yield break;

            foreach (var col in Grid.Columns) 
            {
                if (fields != null && fields.Any())
                {
                    if (fields.Contains(col.ActualFilterMemberPath))
                    {
                        yield return col.ActualFilterMemberPath;
                    }
                    continue;
                }
                var colType = GetColumnFilterPathType(itemType, col.ActualFilterMemberPath);
                if (colType == null)
                    continue;

                // Nullable types are unwrapped, so an int? column follows MatchNumbers just as an
                // int column does.
                colType = colType.GetNonNullableType();
                if (!MatchNumbers && colType.IsNumeric())
                    continue;
                if (!MatchBooleans && colType == typeof(bool))
                    continue;
                // DateTime columns are governed by MatchNumbers, not by a flag of their own.
                if (!MatchNumbers && colType == typeof(DateTime))
                    continue;

                yield return col.ActualFilterMemberPath;
            }
        }
        /// <summary>
        /// Builds the expression ((ItemType)dataItem).Path only to learn the type of the path; any
        /// failure to resolve the path returns null, and the column is skipped.
        /// </summary>
        private static Type GetColumnFilterPathType(Type itemType, string filterMemberPath)
        {
            try
            {
                // the dataItem parameter should be an object
                var dataItemParam = System.Linq.Expressions.Expression.Parameter(typeof(object), "dataItem");
                var dataItemParamCast = System.Linq.Expressions.Expression.Convert(dataItemParam, itemType);
                var expByFilterMemberPath = dataItemParamCast.GetPropertyPathExpression(filterMemberPath, true);
                return expByFilterMemberPath.Type;
            }
            catch
            {
            }

            return null;
        }

        #endregion Filtering

        #region FilterChanged/ItemsSourceChanged

        private async void OnFilterChanged(object sender, EventArgs e)
        {
            if (IsFiltering) return;

            // When the filter is changed by something other than this behavior, the text box is
            // rewritten to the query form of the grid's current filter expression.
            var query = Grid.DataCollection.GetFilterExpression().QueryFromExpression(GetFieldsFromGrid(FilteredFields).ToArray());

            if (FilterEntry != null)
            {
                try
                {
                    // Setting the text raises TextChanged, and this flag keeps that from starting
                    // another filter.
                    IsSettingText = true;
                    FilterEntry.SetText(query);
                }
                finally
                {
                    IsSettingText = false;
                }
            }
        }

        #endregion FilterChanged/ItemsSourceChanged

        #region FilterString

        /// <summary>
        /// Gets the filter string from the active TextBox.
        /// </summary>
        internal string FilterString
        {
            get { return FilterEntry?.GetText(); }
        }

        /// <summary>
        /// Updates the FilterString when Enter is pressed (for <see cref="FullTextFilterMode.WhenCompleted"/>).
        /// </summary>
        private async void OnFilterEntryCompleted(object sender, KeyEventArgs e)
        {
            // Only the Enter key triggers filtering in WhenCompleted mode; all other keys are
            // ignored.
            if (e.Key != Key.Enter) return;

            try
            {
                if (Mode == FullTextFilterMode.WhenCompleted && Grid != null)
                {
                    await FilterBy(Grid.DataCollection, FilterEntry.GetText());
                }
            }
            catch
            {
                // should not bother, given async void
            }
        }

        /// <summary>
        /// Updates the FilterString when something is typed in the TextBox (for <see cref="FullTextFilterMode.WhileTyping"/>).
        /// </summary>
        private void OnFilterEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            OnFilterEntryTextChanged();
        }


        /// <summary>
        /// Updates the FilterString when something is typed in the TextBox (for <see cref="FullTextFilterMode.WhileTyping"/>).
        /// </summary>
        private async void OnFilterEntryTextChanged()
        {
            if (!IsSettingText && Mode == FullTextFilterMode.WhileTyping && Grid is not null)
            {
                try
                {
                    var filterString = FilterEntry.GetText();
                    // 300 ms debounce: the text is captured before the delay and is filtered only
                    // if it is unchanged afterwards. For example, when "a" and then "ab" are typed
                    // quickly, the handler for "a" sees "ab" and skips, so only "ab" is filtered.
                    await Task.Delay(300);
                    // The semaphore makes overlapping keystroke handlers run their filters one
                    // after another.
                    await _semaphore.WaitAsync();
                    if (filterString == FilterEntry.GetText())
                    {
                        await FilterBy(Grid.DataCollection, filterString);
                    }
                }
                catch
                {
                    // should not bother, given async void
                }
                finally
                {
                    _semaphore.Release();
                }
            }
        }

        #endregion FilterString

        #region FilterEntry

        /// <summary>
        /// Gets or sets the TextBox used to enter the filter text.
        /// </summary>
        public TextBox FilterEntry
        {
            get { return (TextBox)GetValue(FilterEntryProperty); }
            set { SetValue(FilterEntryProperty, value); }
        }

        /// <summary>
        /// Handles changes to the FilterEntry.
        /// </summary>
        private void OnFilterEntryChanged(TextBox oldValue, TextBox newValue)
        {
            // The handlers move from the old text box to the new one, so only one text box drives
            // the filter.
            if (oldValue != null)
            {
                oldValue.TextChanged -= OnFilterEntryTextChanged;
                oldValue.KeyDown -= OnFilterEntryCompleted;
            }
            if (newValue != null)
            {
                newValue.TextChanged += OnFilterEntryTextChanged;
                newValue.KeyDown += OnFilterEntryCompleted;

                // A newly assigned text box that already contains text is applied at once; empty
                // or whitespace-only text is not.
                if (Grid != null && !string.IsNullOrWhiteSpace(newValue.GetText()))
                {
                    FilterBy(Grid.DataCollection, newValue.GetText());
                }
            }
        }

        private void OnItemsSourceChanged(object sender, EventArgs e)
        {
            if (FilterEntry != null)
            {
                if ((Grid?.DataCollection != null))
                {
                    // After the items source changes, the text box shows the query form of the new
                    // collection's filter.
                    FilterEntry.Text = Grid.DataCollection.GetFilterExpression().QueryFromExpression(GetFieldsFromGrid(FilteredFields).ToArray());
                }
            }
        }

        #endregion FilterEntry

        #region Public properties
        /// <summary>
        /// Gets or sets a value indicating the mode in which the filter should operate. The default is <see cref="FullTextFilterMode.WhileTyping"/>.
        /// </summary>
        public FullTextFilterMode Mode
        {
            get { return (FullTextFilterMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether spaces are treated as a logical AND between filter tokens, e.g. "apples banana" is the same as "apples AND banana". The default is true.
        /// </summary>
        public bool TreatSpacesAsAndOperator
        {
            get { return (bool)GetValue(TreatSpacesAsAndOperatorProperty); }
            set { SetValue(TreatSpacesAsAndOperatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether numbers can be matched by filtering. The default is false.<br/>
        /// Note that when numeric columns are filtered, it is not currently possible for a user to isolate
        /// a sub-string portion of a number. E.g. if the number "1001" is in a column, when filtering on "00"
        /// the entire number will either match or not match, but there will not be highlighting of the matched
        /// sub-string.
        /// </summary>
        public bool MatchNumbers
        {
            get { return (bool)GetValue(MatchNumbersProperty); }
            set { SetValue(MatchNumbersProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the case of the filter is matched. The default is false.
        /// </summary>
        public bool MatchCase
        {
            get { return (bool)GetValue(MatchCaseProperty); }
            set { SetValue(MatchCaseProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a whole word should be matched. The default is false.
        /// </summary>
        public bool MatchWholeWord
        {
            get { return (bool)GetValue(MatchWholeWordProperty); }
            set { SetValue(MatchWholeWordProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether booleans can be matched by filtering. The default is false.
        /// </summary>
        public bool MatchBooleans
        {
            get { return (bool)GetValue(MatchBooleansProperty); }
            set { SetValue(MatchBooleansProperty, value); }
        }

        /// <summary>
        /// Gets or sets the members of Grid.Columns over which the filter is considered.
        /// </summary>
        public IEnumerable<string> FilteredFields
        {
            get { return (IEnumerable<string>)GetValue(FilteredFieldsProperty); }
            set { SetValue(FilteredFieldsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a color that should be used when highlighting the filter instances in output.
        /// </summary>
        public Brush HighlightColor
        {
            get { return (Brush)GetValue(HighlightColorProperty); }
            set { SetValue(HighlightColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value representing the font weight that should be used when highlighting the filter instances in output.
        /// </summary>
        public FontWeight HighlightFontAttributes
        {
            get { return (FontWeight)GetValue(HighlightFontAttributesProperty); }
            set { SetValue(HighlightFontAttributesProperty, value); }
        }

        #endregion Public properties
    }

    class HighlightCellFactory : GridLinkedCellFactory
    {
        private FullTextFilterBehavior _behavior;
        private C1Font _highlightingFont;

        public HighlightCellFactory(FullTextFilterBehavior fullTextFilterBehavior)
        {
            _behavior = fullTextFilterBehavior;
            // Only the weight comes from the behavior, and it is read each time the font is used,
            // so changes to HighlightFontAttributes take effect without rebuilding the factory.
            _highlightingFont = new C1Font(
                () => double.NaN,
                () => null,
                () => _behavior.HighlightFontAttributes,
                () => FontStyleEx.Normal
                );
        }

        public override void BindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            // The base factory binds first, so the text block already holds the cell's value
            // before it is highlighted.
            base.BindCellContent(cellType, range, cellContent);

            if(cellType == GridCellType.Cell)
            {
                // Cells in templated columns are skipped, because their content is not assumed to
                // be a plain text block.
                if (Grid.Columns[range.Column].CellTemplate != null)
                    return;

                // Cells in non-data rows, such as detail rows, are never highlighted.
                if(!Grid.Rows[range.Row].IsDataRow())
                    return;

                var filterString = _behavior.FilterEntry?.GetText() ?? "";

                if (!string.IsNullOrWhiteSpace(filterString))
                {
                    // The template is applied first so that its child text block exists before the
                    // search for it.
                    cellContent.ApplyTemplate();
                    var textBlock = cellContent.GetChildren(true, true).OfType<TextBlock>().FirstOrDefault();
                    if (textBlock != null)
                    {
                        // Tokens are split the same way the filter treats spaces: with AND
                        // enabled, "red car" highlights "red" and "car" separately; otherwise the
                        // whole string, spaces included, is highlighted.
                        var queries = _behavior.TreatSpacesAsAndOperator
                            ? filterString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                            : new[] { filterString };
                        textBlock.Highlight(queries, _behavior.HighlightColor, _highlightingFont, HighLightMode.All, _behavior.MatchCase, _behavior.MatchWholeWord);
                    }
                }
            }
        }
    }
}
