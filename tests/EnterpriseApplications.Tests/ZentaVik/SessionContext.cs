using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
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
        /// A request with a working session, made the current one for STPSessionHelper.
        /// </summary>
        public static HttpContext Start()
        {
            var context = new DefaultHttpContext();
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            var session = new DistributedSession(cache, Guid.NewGuid().ToString(), TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            context.Features.Set<ISessionFeature>(new SessionFeature { Session = session });
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = context });
            return context;
        }
    }
}
