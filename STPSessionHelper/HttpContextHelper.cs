using Microsoft.AspNetCore.Http;

namespace STPSessionHelper
{
    /// <summary>
    /// Gives static code the HttpContext of the request being served. The start calls
    /// Configure with the application's IHttpContextAccessor; outside a request Current is null.
    /// </summary>
    public static class HttpContextHelper
    {
        private static IHttpContextAccessor _accessor;

        public static void Configure(IHttpContextAccessor httpContextAccessor)
        {
            _accessor = httpContextAccessor;
        }

        public static HttpContext Current => _accessor?.HttpContext;
    }
}
