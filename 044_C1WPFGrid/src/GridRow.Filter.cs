/*
 * Adds a quick-filter row whose cells are text boxes; typing in one stores a filter string and
 * expression for that column's binding, and after a delay merges all stored expressions into the
 * grid's data collection filter. Each keystroke goes through OnAutoComplete, which may complete
 * the text from the column's data map or source, records it in Filters and starts
 * PerformFiltering. PerformFiltering waits, drops out if Filters changed in the meantime, and runs
 * one filter pass at a time under the semaphore. OnFilterChanged works the other way, re-reading
 * the collection's filter after outside changes so the stored strings follow it. The header cell
 * shows an activity indicator while IsFiltering is set, and each cell's drop-down hosts the
 * column's data filter with apply and clear commands.
 */
using C1.WPF.Core;
using System;
using C1.WPF.DataFilter;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Text.RegularExpressions;
using C1.WPF.Input;
using C1.DataCollection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace C1.WPF.Grid
{
  /// <summary>
  /// Represents a row with text boxes for quick filtering of items.
  /// </summary>
  /// <remarks>
  /// If the type of the cell value is boolean a <see cref="CheckBox" /> will be used instead of a text box.
  /// </remarks>
  public class GridFilterRow : GridRow
  {
    /// <summary>
    /// Maps each column binding to the text typed in its cell and the expression built from it. The
    /// expression is null when the text is empty, meaning the binding's scope should be removed.
    /// The text is what BindCellContent shows again when a cell is rebound.
    /// </summary>
    private Dictionary<string, (string, FilterExpression)> Filters { get; set; } = new Dictionary<string, (string, FilterExpression)>();

    /// <summary>
    /// Gets or sets the amount of time to wait when filtering items in the collection.
    /// Default is 400ms.
    /// </summary>
    /// <value>
    /// The delay.
    /// </value>
    public TimeSpan Delay { get; set; } = TimeSpan.FromMilliseconds(400);

    /// <summary>
    /// An initial count of one lets a single PerformFiltering pass build and apply the filter at a
    /// time; later passes wait here.
    /// </summary>
    private SemaphoreSlim _semaphore = new SemaphoreSlim(1);

    /// <summary>
    /// Gets or sets the text displayed in the cell when it has no value.
    /// </summary>
    public string Placeholder { get; set; } = "";

    /// <summary>
    /// Default constructor.
    /// </summary>
    public GridFilterRow()
    {
      // The filter row stays in place and cannot be dragged like a data row.
      AllowDragging = false;
    }

    /// <summary>
    /// Gets or sets a value indicating whether to perform case-sensitive quick filters.
    /// </summary>
    public bool MatchCase { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the quick filter should find matches by whole words.
    /// </summary>
    public bool MatchWholeWord { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to enable auto-complete in the quick filter.
    /// </summary>
    public bool AutoComplete { get; set; }

    /// <summary>
    /// Gets a value indicating whether the grid is currently performing quick filtering.
    /// </summary>
    public bool IsFiltering { get; private set; }

    /// <summary>
    /// Method to register handlers during row being attached to a grid.
    /// </summary>
    protected override void OnAttached()
    {
      base.OnAttached();

      // Subscribed here and removed in OnDetached, so the row only listens while it belongs to a
      // grid and Grid is set.
      Grid.FilterChanged += OnFilterChanged;
    }

    /// <summary>
    /// Method to unregister handlers during row being detached from a grid.
    /// </summary>
    protected override void OnDetached()
    {
      base.OnDetached();

      Grid.FilterChanged -= OnFilterChanged;
    }

    private void OnFilterChanged(object sender, EventArgs e)
    {
      // Changes raised by this row's own PerformFiltering are skipped; only outside changes are
      // folded back into Filters.
      if (!IsFiltering)
      {
        var filter = Grid.DataCollection.GetFilterExpression();
        // ToList copies the entries so Filters can be changed inside the loop.
        foreach (var pair in Filters.ToList())
        {
          FilterExpression expression = filter.GetExpresssionInScope(pair.Key);

          // When the scope for this binding no longer holds the stored expression, the entry is
          // rebuilt from what the collection now holds. It is dropped if no matching Contains
          // condition remains.
          if (expression != pair.Value.Item2)
          {
            var filterInfo = GetFilterInfo(pair.Key, pair.Value.Item1, pair.Value.Item2, expression);
            if (filterInfo is null)
            {
              Filters.Remove(pair.Key);
            }
            else
            {
              Filters[pair.Key] = filterInfo.Value;
            }
          }
        }
      }

      // Cells are refreshed in every case, so their text and option icons follow the current
      // filter.
      Refresh(GridRowColType.Cell);
    }

    private (string, FilterExpression)? GetFilterInfo(string filterPath, string filterString, FilterExpression filterExpression, FilterExpression expression)
    {
      // Descends only into And groups and returns the first child that yields a match; Or groups
      // and any other operation give null. For example, And(Contains Name "ab", Equals Age 3) read
      // for Name gives ("ab", Contains Name "ab").
      if (expression is FilterNaryExpression naryExpression && naryExpression.FilterCombination == FilterCombination.And)
      {
        foreach (var child in naryExpression.Expressions)
        {
          var filter = GetFilterInfo(filterPath, filterString, filterExpression, child);
          if (filter != null)
          {
            return filter;
          }
        }
      }
      else if (expression is FilterOperationExpression operationExpression &&
          operationExpression.FilterOperation == FilterOperation.Contains &&
          operationExpression.FilterPath == filterPath)
      {
        return (operationExpression.Value?.ToString(), new FilterOperationExpression(
            operationExpression.FilterPath,
            FilterOperation.Contains,
            operationExpression.Value?.ToString() ?? ""));
      }

      return null;
    }

    /// <inheritdoc />
    protected internal override object GetCellContentType(GridCellType cellType, GridColumn col)
    {
      // The header cell of this row shows a spinner while a filter pass runs and the filter icon
      // otherwise. Columns that cannot filter get a plain object content type, so no filter cell
      // is created for them.
      if (cellType.GetColumnType() == GridRowColType.Header)
      {
        return IsFiltering
            ? typeof(C1ActivityIndicator)
            : (Grid?.FilterIconTemplate ?? C1IconTemplate.Filter);
      }
      if (!AllowFilteringColumn(col))
      {
        return typeof(object);
      }
      return typeof(GridFilterCell);
    }

    /// <inheritdoc />
    protected internal override FrameworkElement CreateCellContent(GridCellType cellType, GridColumn col, object cellContentType)
    {
      // The branches match the values GetCellContentType returns; the icon template is compared
      // using the same fallback expression so the two stay in step.
      if (cellContentType as Type == typeof(C1ActivityIndicator))
      {
        return new C1ActivityIndicator { Width = C1GridControl.DefaultIconSize, Height = C1GridControl.DefaultIconSize };
      }
      else if (cellContentType == (Grid?.FilterIconTemplate ?? C1IconTemplate.Filter))
      {
        var filterIconPresenter = DataTemplateEx.CreateContent<C1Icon>(Grid?.FilterIconTemplate ?? C1IconTemplate.Filter);
        filterIconPresenter.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
        return filterIconPresenter;
      }
      else if (cellContentType as Type == typeof(GridFilterCell))
      {
        var cell = new GridFilterCell();
        cell.SetBackground(BrushEx.Transparent);
        return cell;
      }
      return base.CreateCellContent(cellType, col, cellContentType);
    }

    /// <inheritdoc />
    protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn col)
    {
      if (cellContent is GridFilterCell filterCell)
      {
        filterCell.Placeholder = Placeholder;
        filterCell.Column = col;
        Filters.TryGetValue(col.Binding, out var value);
        filterCell.Text = value.Item1 ?? "";
        // The cell itself does not wait; the waiting is done once per row by PerformFiltering
        // using Delay.
        filterCell.Delay = TimeSpan.Zero;
        // Handlers are added on every bind and removed in UnbindCellContent, so a recycled cell
        // does not raise them twice.
        filterCell.AutoComplete += OnAutoComplete;
        filterCell.Padding = Grid.CellPadding;
        // The options icon switches to the filter icon when the column's filter collection already
        // has an expression.
        filterCell.OptionsIconTemplate = col.FilterDataCollection.GetFilterExpression() != null ? Grid.FilterIconTemplate : Grid.ColumnOptionsIconTemplate;
        filterCell.IsDropDownOpenChanged += OnDropDownOpenChanged;
        filterCell.ApplyExecuted += OnApplyExecuted;
        filterCell.ClearExecuted += OnClearExecuted;
      }
      else
      {
        base.BindCellContent(cellContent, cellType, col);
      }
    }

    /// <inheritdoc />
    protected internal override void UnbindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn col)
    {
      if (cellContent is GridFilterCell filterCell)
      {
        filterCell.AutoComplete -= OnAutoComplete;
        filterCell.IsDropDownOpenChanged -= OnDropDownOpenChanged;
        filterCell.ApplyExecuted -= OnApplyExecuted;
        filterCell.ClearExecuted -= OnClearExecuted;
      }
      else
      {
        base.UnbindCellContent(cellContent, cellType, col);
      }
    }

    internal override bool IsDataRow()
    {
      return false;
    }

    private bool AllowFilteringColumn(GridColumn col)
    {
      return col.AllowFiltering && col.FilterDataCollection.CanFilter();
    }

    /// <inheritdoc />
    protected internal override bool AllowEditing(GridColumn column)
    {
      return false;
    }

    private async void OnAutoComplete(object sender, TextBoxAutoCompleteEventArgs e)
    {
      // The deferral keeps the text box waiting for the updated Text and AutoComplete values until
      // the finally block completes it.
      var deferral = e.GetDeferral();
      try
      {
        var filterCell = (GridFilterCell)sender;
        var column = filterCell.Column;
        var filterString = e.Text;
        if (AutoComplete && e.Text.Length > 0)
        {
          // yields before loading the data source for auto complete, allowing the user to continue typing
          // and preventing a frame rate drop as the user types.
          await Task.Yield();
          var filterText = "";
          if (column.DataMap != null)
          {
            filterText = column.DataMap.DisplayValues.FirstOrDefault(item => item.StartsWith(e.Text, StringComparison.InvariantCultureIgnoreCase));
          }
          else
          {
            var source = Grid.DataCollection.GetSource();
            // The source is only scanned when its item type equals the collection's, because
            // column values are read from each item. Any failure while reading leaves filterText
            // empty, so no completion is offered.
            if (source?.GetItemType() == Grid.DataCollection.GetItemType())
            {
              try
              {
                filterText = source.Cast<object>().Select(item => column.GetCellValue(item)).
                  Distinct().Select(item => column.GetCellDisplayValue(item)).
                  Where(text => text?.StartsWith(e.Text, StringComparison.InvariantCultureIgnoreCase) ?? false).FirstOrDefault();
              }
              catch
              {

              }
            }
          }
          if (!string.IsNullOrWhiteSpace(filterText))
          {
            // The typed part takes the casing of the matched value and the rest becomes the
            // suggestion: typing "ca" against "Canada" sets Text to "Ca" and AutoComplete to
            // "nada".
            filterString = filterText.Substring(0, e.Text.Length);
            e.Text = filterString;
            e.AutoComplete = filterText.Substring(e.Text.Length);
          }

        }

        // Keep the filter string even if the expression is not set.
        Filters[column.Binding] = (filterString, GetFilterExpression(column, filterString));
      }
      finally
      {
        deferral.Complete();
      }
      // Started without awaiting, after the deferral is released; the delay check and the
      // semaphore in PerformFiltering handle overlapping calls.
      PerformFiltering();
    }

    private FilterExpression GetFilterExpression(GridColumn column, string filterString)
    {
      // An empty string yields null, which PerformFiltering turns into removing this binding's
      // scope from the collection filter.
      if (string.IsNullOrEmpty(filterString))
      {
        return null;
      }
      if (column.DataMap != null)
      {
        // With a data map, the typed text is matched against the display values. The filter keeps
        // rows whose value is among the matching entries' selected values.
        var values = column.DataMap.DataCollection.Where(item => Match(filterString, MatchCase, MatchWholeWord, item.GetPropertyValue<string>(column.DataMap.DisplayMemberPath))).Select(item => item.GetPropertyValue<object>(column.DataMap.SelectedValuePath)).ToArray();
        return new FilterOperationExpression(column.Binding, FilterOperation.IsIn, values);
      }
      return new FilterTextExpression(column.Binding, FilterOperation.Contains, filterString, MatchCase, MatchWholeWord);
    }

    private async Task PerformFiltering()
    {
      var grid = Grid;
      try
      {
        // The snapshot is compared after the delay; if another keystroke changed Filters
        // meanwhile, this pass does nothing and the later call applies the newer state. Typing "a"
        // then "ab" within the delay therefore filters only once, for "ab".
        var filters = Filters.ToArray();
        await Task.Delay(Delay); // this allows user to continue typing allowing less queries to be perfomers and a more fluid experience.
        await _semaphore.WaitAsync();
        if (filters.SequenceEqual(Filters.ToArray()))
        {
          // Starts from the collection's current filter, so conditions on bindings this row never
          // stored are kept. Each stored binding is then replaced or removed in its own scope.
          var expression = Grid.DataCollection.GetFilterExpression();
          foreach (var filter in filters)
          {
            var column = grid.Columns[filter.Key];
            if (filter.Value.Item2 == null)
            {
              expression = expression.RemoveExpressionInScope(filter.Key);
            }
            else
            {
              expression = expression.ReplaceExpressionInScope(filter.Key, filter.Value.Item2);
            }
          }
          // Set before FilterAsync so that OnFilterChanged ignores the change this pass causes and
          // the header shows the activity indicator.
          IsFiltering = true;
          Refresh(GridRowColType.Header);
          if (grid.DataCollection != null)
          {
            await grid.DataCollection.FilterAsync(expression);
          }
        }
      }
      catch
      {// any exception bubbling up here can crash application
       // e.g. double.ParseException during filter.              
      }
      finally
      {
        // Runs even when the pass was skipped or threw, restoring the filter icon and freeing the
        // semaphore for the next pass.
        IsFiltering = false;
        Refresh(GridRowColType.Header);
        _semaphore.Release();
      }
    }

    static bool Match(string query, bool matchCase, bool matchWholeWord, string value)
    {
      if (matchWholeWord)
      {
        // Whole-word mode wraps the escaped query in word boundaries, so "an" matches "an apple"
        // but not "Canada".
        return Regex.IsMatch(value, $@"\b{Regex.Escape(query)}\b", matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
      }
      // Otherwise this is a plain substring test using invariant culture, ignoring case unless
      // MatchCase is set.
      return value.Contains(query, matchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
    }

    private void OnDropDownOpenChanged(object sender, PropertyChangedEventArgs<bool> e)
    {
      var filterCell = (GridFilterCell)sender;
      if (e.NewValue)
      {
        // On opening, the column supplies the data filter and which buttons to show. Focus is set
        // through the dispatcher so it runs after the drop-down content has been placed.
        var args = filterCell.Column.GetFilter();
        filterCell.DropDownContent = args.DataFilter;
        filterCell.ApplyButtonVisibility = args.ShowApplyButton ? Visibility.Visible : Visibility.Collapsed;
        filterCell.ClearButtonVisibility = args.ShowClearButton ? Visibility.Visible : Visibility.Collapsed;
        DispatcherEx.BeginInvoke(filterCell.Dispatcher, () =>
        {
          args.DataFilter.Focus();
        });
      }
      else
      {
        // Closing the drop-down detaches the data filter from the cell until the drop-down opens
        // again.
        filterCell.DropDownContent = null;
      }
    }

    private async void OnApplyExecuted(object sender, EventArgs e)
    {
      var filterCell = (GridFilterCell)sender;
      try
      {
        if (filterCell.DropDownContent is C1DataFilter filter)
        {
          // The cell is disabled while the filter applies, so the command cannot run again until
          // the finally block re-enables it.
          filterCell.IsEnabled = false;
          await filter.ApplyFilterAsync();
        }
      }
      finally
      {
        filterCell.IsEnabled = true;
      }
    }

    private async void OnClearExecuted(object sender, EventArgs e)
    {
      var filterCell = (GridFilterCell)sender;
      try
      {
        if (filterCell.DropDownContent is C1DataFilter filter)
        {
          filterCell.IsEnabled = false;
          // Reset clears the data filter's conditions, and applying it then pushes the cleared
          // state to the data.
          filter.Reset();
          await filter.ApplyFilterAsync();
        }
      }
      finally
      {
        filterCell.IsEnabled = true;
      }
    }
  }
}
