using Microsoft.AspNetCore.Http;
using STPSessionHelper;

namespace ZendeFen.Classes
{
    /// <summary>
    /// Objects kept in the session as JSON under a key (the booking pages' cached search, offers, model),
    /// under the names the booking pages call; the JSON is SessionHelper's.
    /// </summary>
    public static class SessionObjectExtensions
    {
        /// <summary>The object stored under the key; default when there is none.</summary>
        public static T Get<T>(this ISession session, string key)
        {
            return session.GetObjectFromJson<T>(key);
        }

        public static void Set<T>(this ISession session, string key, T value)
        {
            session.SetObjectAsJson(key, value);
        }

        public static void Put<T>(this ISession session, string key, T value)
        {
            session.SetObjectAsJson(key, value);
        }

        public static bool HasValue(this ISession session, string key)
        {
            return session.GetString(key) != null;
        }
    }
}
