using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InfoGrid;
using Xunit;

namespace Prisarix.Tests.App;

/// <summary>
/// The list's pager as InfoGridModel runs it: the page count from the row count and the rows per
/// page, then the move buttons. ContainerLocator.Container is shared, so this joins the
/// collection of the other tests that set it.
/// </summary>
[Collection("Core database")]
public class InfoGridPagingTests
{
    private static (int Page, int Current, int Last, int All) Move(InfoGridUtils utils, MyEFPagination pagination, MoveDirections move, int pageIndex)
    {
        int current = 0, last = 0, all = 0;
        int page = utils.GetPageIndex(move, pagination, pageIndex, ref current, ref last, ref all);
        return (page, current, last, all);
    }

    [Fact]
    public void Pages_through_25_rows_ten_at_a_time()
    {
        // The user settings (pager limit) load WPF types, and paging does not read them.
        var container = new Container();
        container.RegisterInstance<UserSettingMain>(null);
        ContainerLocator.Container = container;
        var utils = new InfoGridUtils();
        var pagination = new MyEFPagination(25, 10);

        Assert.Equal((1, 1, 3, 25), Move(utils, pagination, MoveDirections.First, 2));
        Assert.Equal((3, 3, 3, 25), Move(utils, pagination, MoveDirections.Next, 3));
        Assert.Equal((3, 3, 3, 25), Move(utils, pagination, MoveDirections.Last, 1));
        Assert.Equal((1, 1, 3, 25), Move(utils, pagination, MoveDirections.Previous, 1));
        // After rows were deleted a reload past the end goes to the new last page.
        Assert.Equal((2, 2, 2, 15), Move(utils, new MyEFPagination(15, 10), MoveDirections.Reload, 3));
    }
}
