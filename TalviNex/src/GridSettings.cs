using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace TalviNex
{
    /// <summary>
    /// One jqGrid request: paging, sorting and the search filter, as GridModelBinder reads it.
    /// </summary>
    [ModelBinder(typeof(GridModelBinder))]
    public class GridSettings
    {
        public bool IsSearch { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
        public Filter Where { get; set; }
        public bool IsOutBoundCalls { get; set; }
    }
}
