/*
 * Builds a GridSettings object from the query string of a grid data request, fills defaults for
 * absent parameters and hands it to MVC as the bound model. Binding is synchronous, so each path
 * returns Task.CompletedTask.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Primitives;

namespace TalviNex
{
    public class GridModelBinder : IModelBinder
    {
        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            try
            {
                var request = bindingContext.HttpContext.Request;
                // A missing key gives empty StringValues whose ToString is an empty string, which
                // is swapped for a default: _search false, page 1, rows 10, sord asc, while sidx
                // stays empty. A repeated key is joined with commas, so page=1&page=2 yields 1,2
                // and int.Parse throws; bool.Parse likewise rejects 1 for _search.
                var settings = new GridSettings()
                {
                    IsSearch = bool.Parse(request.Query["_search"].ToString() == "" ? "false" : request.Query["_search"].ToString()),
                    PageIndex = int.Parse(request.Query["page"].ToString() == "" ? "1" : request.Query["page"].ToString()),
                    PageSize = int.Parse(request.Query["rows"].ToString() == "" ? "10" : request.Query["rows"].ToString()),
                    SortColumn = request.Query["sidx"].ToString(),
                    SortOrder = request.Query["sord"].ToString() == "" ? "asc" : request.Query["sord"].ToString(),
                    Where = Filter.Create(request.Query["filters"].ToString())
                };
                bindingContext.Result = ModelBindingResult.Success(settings);
                return Task.CompletedTask;
            }
            catch
            {
                // Any parse or Filter.Create exception lands here with Result left unset, so the
                // model counts as not bound and the request goes on without an exception.
                return Task.CompletedTask;
            }

        }
    }
}
