using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace ZendeFen.Classes
{
    /// <summary>Objects kept in the session as JSON under a key (the booking pages' cached search, offers, model).</summary>
    public static class SessionObjectExtensions
    {
        /// <summary>The object stored under the key; default when there is none.</summary>
        public static T Get<T>(this ISession session, string key)
        {
            string json = session.GetString(key);
            return json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        public static void Set<T>(this ISession session, string key, T value)
        {
            session.SetString(key, JsonConvert.SerializeObject(value));
        }

        public static void Put<T>(this ISession session, string key, T value)
        {
            session.Set(key, value);
        }

        public static bool HasValue(this ISession session, string key)
        {
            return session.GetString(key) != null;
        }
    }
}
