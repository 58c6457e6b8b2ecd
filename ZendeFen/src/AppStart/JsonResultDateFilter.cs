using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ZendeFen.AppStart
{
    /// <summary>
    /// The pages' Json(...) results as MVC wrote them: names as declared and dates as /Date(ms)/, which
    /// the pages parse. The partner APIs answer through Ok(...), whose output keeps ISO dates.
    /// </summary>
    public class JsonResultDateFilter : IResultFilter
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver(),
            DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
        };

        public void OnResultExecuting(ResultExecutingContext context)
        {
            if (context.Result is JsonResult json && json.SerializerSettings == null)
                json.SerializerSettings = settings;
        }

        public void OnResultExecuted(ResultExecutedContext context)
        {
        }
    }
}
