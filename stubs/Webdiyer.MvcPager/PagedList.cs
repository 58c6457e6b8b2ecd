// Stands in for the PagedList<T> of the Webdiyer MvcPager kit (not served by any registry):
// one page of a list, with the page index, page size and total count the pager shows.
using System.Collections.Generic;
using System.Linq;

namespace Webdiyer.WebControls.Mvc
{
    public class PagedList<T> : List<T>
    {
        /// <summary>Takes page <paramref name="pageIndex"/> (1-based) out of all the items.</summary>
        public PagedList(IList<T> allItems, int pageIndex, int pageSize)
        {
            AddRange(allItems.Skip((pageIndex - 1) * pageSize).Take(pageSize));
            TotalItemCount = allItems.Count;
            CurrentPageIndex = pageIndex;
            PageSize = pageSize;
        }

        /// <summary>The items given are already the current page; the total is counted elsewhere.</summary>
        public PagedList(IEnumerable<T> currentPageItems, int pageIndex, int pageSize, int totalItemCount)
        {
            AddRange(currentPageItems);
            TotalItemCount = totalItemCount;
            CurrentPageIndex = pageIndex;
            PageSize = pageSize;
        }

        public int CurrentPageIndex { get; set; }
        public int PageSize { get; set; }
        public int TotalItemCount { get; set; }
        public int TotalPageCount => PageSize <= 0 ? 0 : (TotalItemCount + PageSize - 1) / PageSize;
    }
}
