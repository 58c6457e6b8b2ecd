/*
 * Checks that GridModelBinder builds a GridSettings from a grid request's query string. The tests
 * cover paging, sorting, the search flag and a JSON filter, the defaults for absent keys, and no
 * model when a number does not parse.
 */
using global::TalviNex;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Routing;
using Xunit;

namespace EnterpriseApplications.Tests.TalviNex
{
    public class GridModelBinderTests
    {
        private static ModelBindingContext Bind(string query)
        {
            // Binds the query as a GridSettings named "grid". The value provider is empty, so
            // whatever the binder reads comes from the request's query string, and the binding is
            // waited on synchronously.
            var httpContext = new DefaultHttpContext();
            httpContext.Request.QueryString = new QueryString(query);
            var actionContext = new ActionContext(httpContext, new RouteData(), new ActionDescriptor());
            var metadata = new EmptyModelMetadataProvider().GetMetadataForType(typeof(GridSettings));
            var context = DefaultModelBindingContext.CreateBindingContext(actionContext, new CompositeValueProvider(), metadata, null, "grid");
            new GridModelBinder().BindModelAsync(context).Wait();
            return context;
        }

        [Fact]
        public void JqGridRequestBindsPagingSortingAndFilter()
        {
            // The filter is sent as escaped JSON in a single query value.
            string filters = Uri.EscapeDataString("{\"groupOp\":\"AND\",\"rules\":[{\"field\":\"CompanyName\",\"op\":\"cn\",\"data\":\"Travel\"}]}");

            var grid = (GridSettings)Bind("?_search=true&page=3&rows=25&sidx=CompanyName&sord=desc&filters=" + filters).Result.Model;

            Assert.True(grid.IsSearch);
            Assert.Equal(3, grid.PageIndex);
            Assert.Equal(25, grid.PageSize);
            Assert.Equal("CompanyName", grid.SortColumn);
            Assert.Equal("desc", grid.SortOrder);
            Assert.Equal("AND", grid.Where.groupOp);
            Assert.Equal("Travel", grid.Where.rules.Single().data);
            // The rule's "cn" operator parses through StringEnum to Contains.
            Assert.Equal(WhereOperation.Contains, (WhereOperation)StringEnum.Parse(typeof(WhereOperation), grid.Where.rules[0].op));
        }

        [Fact]
        public void AbsentKeysFallBackToFirstPageOfTenAscending()
        {
            // An empty query string, so every key is absent.
            var grid = (GridSettings)Bind("").Result.Model;

            Assert.False(grid.IsSearch);
            Assert.Equal(1, grid.PageIndex);
            Assert.Equal(10, grid.PageSize);
            Assert.Equal("asc", grid.SortOrder);
            Assert.Null(grid.Where);
        }

        [Fact]
        public void NonNumericPageLeavesTheModelUnbound()
        {
            Assert.False(Bind("?page=two").Result.IsModelSet);
        }
    }
}
