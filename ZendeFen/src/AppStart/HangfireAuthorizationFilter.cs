/*
 * Decides access to the Hangfire dashboard: a request is allowed only when it has an HTTP context,
 * its user is authenticated, and CommonBL.Is_DevAdmin returns true.
 */
using Hangfire.Annotations;
using Hangfire.Dashboard;

using Microsoft.AspNetCore.Http;

namespace ZendeFen.AppStart
{
    public class HangfireAuthorizationFilter : IDashboardAuthorizationFilter
    {
        public bool Authorize(DashboardContext context)
        {
            bool isAuthorized = false;
            HttpContext httpcontext = context.GetHttpContext();

            if (httpcontext != null)
            {
                isAuthorized = httpcontext.User.Identity.IsAuthenticated;

                if (isAuthorized)
                {
                    // This check runs only for signed-in users; otherwise the result stays false.
                    isAuthorized = VALDEDOR.CommonBL.Is_DevAdmin();
                }
            }

            return isAuthorized;
        }
    }
}
