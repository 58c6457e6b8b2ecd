using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace STPSessionHelper
{
    /// <summary>
    /// Keeps objects in the session as JSON, in the session of the current request or a given one.
    /// </summary>
    public static class SessionHelper
    {
        public static void SetObjectAsJson(this ISession session, string key, object value)
        {
            session.SetString(key, JsonConvert.SerializeObject(value));
        }

        public static T GetObjectFromJson<T>(this ISession session, string key)
        {
            var value = session.GetString(key);
            return value == null ? default(T) : JsonConvert.DeserializeObject<T>(value);
        }

        public static void SetObjectAsJson(string key, object value)
        {
            SetObjectAsJson(HttpContextHelper.Current.Session, key, value);
        }

        /// <summary>Reads from the current request's session; outside a request there is nothing stored.</summary>
        public static T GetObjectFromJson<T>(string key)
        {
            if (HttpContextHelper.Current == null) return default(T);
            return GetObjectFromJson<T>(HttpContextHelper.Current.Session, key);
        }

        /// <summary>The client's address: the forwarding header when a proxy set one, else the connection's remote address.</summary>
        public static string GetClientIPAddress()
        {
            var context = HttpContextHelper.Current;
            if (context == null) return string.Empty;
            string forwarded = context.Request.Headers["X-Forwarded-For"].ToString();
            if (!string.IsNullOrEmpty(forwarded)) return forwarded.Split(',')[0].Trim();
            return context.Connection.RemoteIpAddress?.ToString() ?? string.Empty;
        }
    }
}
