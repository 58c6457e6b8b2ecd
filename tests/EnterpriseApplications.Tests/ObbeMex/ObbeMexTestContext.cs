using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using TalviNex;

namespace EnterpriseApplications.Tests.ObbeMex
{
    /// <summary>The settings cache and a request session, as the program fills them, for the 010 tests.</summary>
    internal static class ObbeMexTestContext
    {
        public static void Settings(params (string Key, string Value)[] settings)
        {
            OBVATOStaticData.ObvatoConfig = settings.Select(s => new global::MELTAFEN.Models.Config { KeyName = s.Key, Val = s.Value }).ToList();
        }

        public static ISession NewSession()
        {
            var context = new DefaultHttpContext { Session = new MemorySession() };
            STPSessionHelper.HttpContextHelper.Configure(new HttpContextAccessor { HttpContext = context });
            return context.Session;
        }

        private class MemorySession : ISession
        {
            private readonly Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
            public bool IsAvailable => true;
            public string Id => "test";
            public IEnumerable<string> Keys => values.Keys;
            public void Clear() => values.Clear();
            public System.Threading.Tasks.Task CommitAsync(System.Threading.CancellationToken cancellationToken = default) => System.Threading.Tasks.Task.CompletedTask;
            public System.Threading.Tasks.Task LoadAsync(System.Threading.CancellationToken cancellationToken = default) => System.Threading.Tasks.Task.CompletedTask;
            public void Remove(string key) => values.Remove(key);
            public void Set(string key, byte[] value) => values[key] = value;
            public bool TryGetValue(string key, out byte[] value) => values.TryGetValue(key, out value);
        }
    }
}
