using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.Admin
{
    /// <summary>
    /// A jqGrid reply: the page count, the page, the record count and the page's rows.
    /// </summary>
    internal static class Result
    {
        public static JsonResult ToSearch(int total, int page, int records, object rows)
        {
            return new JsonResult(new { Total = total, Page = page, Records = records, Rows = rows });
        }
    }
}
