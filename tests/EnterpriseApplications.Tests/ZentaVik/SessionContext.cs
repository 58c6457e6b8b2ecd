using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Xunit;

namespace EnterpriseApplications.Tests.ZentaVik
{
    /// <summary>
    /// Tests that set the process-wide request, session and settings run one at a time.
    /// </summary>
    [CollectionDefinition("ZentaVik static state", DisableParallelization = true)]
    public class StaticStateCollection
    {
    }

    internal static class SessionContext
    {
        /// <summary>
        /// A request with a working session (and the started site's services, if given), made the current one for STPSessionHelper.
        /// </summary>
        public static HttpContext Start(IServiceProvider services = null)
        {
            var context = new DefaultHttpContext { RequestServices = services };
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            var session = new DistributedSession(cache, Guid.NewGuid().ToString(), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            context.Features.Set<ISessionFeature>(new SessionFeature { Session = session });
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = context });
            return context;
        }

        /// <summary>A controller of the area on the request, as routing hands it over.</summary>
        public static T Controller<T>(HttpContext context, string area) where T : Controller, new()
        {
            var values = new RouteData();
            values.Values["area"] = area;
            return new T { ControllerContext = new ControllerContext(new ActionContext(context, values, new ControllerActionDescriptor())) };
        }
    }
}
