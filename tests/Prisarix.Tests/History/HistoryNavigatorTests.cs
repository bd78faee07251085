/*
 * Checks how HistoryNavigator pages over a fixed number of items by comparing its start row,
 * current page and last page after each move. Each test puts a fresh DryIoc container, holding
 * only a TableMain singleton, into the shared ContainerLocator.Container. It then builds the
 * navigator with a page size and an item count, and calls CalculatePageNo to derive the page
 * numbers before any move.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.History;
using Xunit;

namespace Prisarix.Tests.History;

/// <summary>
/// Paging of the history list. ContainerLocator.Container is shared, so these join the collection
/// of the other tests that set it.
/// </summary>
[Collection("Core database")]
public class HistoryNavigatorTests
{
    /// <summary>
    /// The shared container is replaced on every call, so each test starts from its own TableMain.
    /// FetchRows and AllItemsCount are both set before CalculatePageNo reads them.
    /// </summary>
    private static HistoryNavigator NewNavigator(int items, int rows)
    {
        var container = new Container();
        container.Register<TableMain>(Reuse.Singleton);
        ContainerLocator.Container = container;
        var navigator = new HistoryNavigator { FetchRows = rows, AllItemsCount = items };
        navigator.CalculatePageNo();
        return navigator;
    }

    /// <summary>
    /// Packs the three values into one tuple so that each step needs a single assertion.
    /// </summary>
    private static (int StartRow, int Page, int LastPage) State(HistoryNavigator x) => (x.StartRow, x.CurrentPageNo, x.LastPageNo);

    [Fact]
    public void Pages_through_25_items_ten_at_a_time()
    {
        var navigator = NewNavigator(25, 10);
        // With 25 items and 10 rows a page, the pages start at rows 1, 11 and 21, which gives 3
        // pages.
        Assert.Equal((1, 1, 3), State(navigator));

        navigator.GoNext();
        Assert.Equal((11, 2, 3), State(navigator));
        navigator.GoNext();
        Assert.Equal((21, 3, 3), State(navigator));
        // Past the end it stays on the last page.
        navigator.GoNext();
        // A move past the last page leaves the start row and the page number as they were.
        Assert.Equal((21, 3, 3), State(navigator));

        navigator.GoPrevious();
        Assert.Equal((11, 2, 3), State(navigator));
        navigator.GoFirst();
        Assert.Equal((1, 1, 3), State(navigator));
        navigator.GoPrevious();
        Assert.Equal((1, 1, 3), State(navigator));
    }

    [Fact]
    public void A_full_last_page_is_shown_whole()
    {
        var navigator = NewNavigator(30, 10);

        navigator.GoLast();
        // 30 items divide exactly into 3 pages of 10, so the last page starts at row 21 and no
        // empty page starts at row 31.
        Assert.Equal((21, 3, 3), State(navigator));
        navigator.GoNext();
        Assert.Equal((21, 3, 3), State(navigator));
    }

    [Fact]
    public void An_empty_history_has_no_pages()
    {
        var navigator = NewNavigator(0, 10);

        navigator.GoNext();
        // With no items, the page numbers stay at 0 while the start row stays at 1, and no move
        // changes either.
        Assert.Equal((1, 0, 0), State(navigator));
        navigator.GoLast();
        Assert.Equal((1, 0, 0), State(navigator));
    }
}
