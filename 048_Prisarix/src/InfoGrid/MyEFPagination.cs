using System;
using System.Linq;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// Paging of a query result: the number of rows, the rows per page and the last page number
    /// (pages are numbered from 1).
    /// </summary>
    public class MyEFPagination
    {
        public int TotalItems { get; }
        public int ItemsPerPage { get; }
        public int MaxPage { get; }

        public MyEFPagination(int totalItems, int itemsPerPage)
        {
            if (itemsPerPage <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(itemsPerPage), "1ページの件数は1以上にしてください。");
            }
            TotalItems = totalItems;
            ItemsPerPage = itemsPerPage;
            MaxPage = (totalItems + itemsPerPage - 1) / itemsPerPage;
        }
    }

    public static class MyEFPaginationExtensions
    {
        /// <summary>
        /// The rows of page pageIndex (1 is the first page).
        /// </summary>
        public static IQueryable<T> PagedIndex<T>(this IQueryable<T> query, MyEFPagination pagination, int pageIndex)
        {
            int skip = Math.Max(pageIndex - 1, 0) * pagination.ItemsPerPage;
            return query.Skip(skip).Take(pagination.ItemsPerPage);
        }
    }
}
