using System.Net;
using System.Net.Sockets;
using System.Text;

namespace EnterpriseApplications.Tests
{
    /// <summary>A supplier or gateway on a free port of 127.0.0.1, for the URL a setting names.</summary>
    internal sealed class TestListener : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public TestListener()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{Port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
        }

        public int Port { get; }

        /// <summary>http://127.0.0.1:port/</summary>
        public string Url { get; }

        /// <summary>Answers the next call with reply; hands back the call's path, the body it carried and the call.</summary>
        public Task<(string Path, string Body, HttpListenerRequest Request)> Answer(string reply, string contentType = null)
        {
            return Answer((call, body) => reply, contentType);
        }

        /// <summary>Answers the next call with what reply makes of it and its body.</summary>
        public Task<(string Path, string Body, HttpListenerRequest Request)> Answer(Func<HttpListenerContext, string, string> reply, string contentType = null)
        {
            return Task.Run(async () =>
            {
                HttpListenerContext call = await listener.GetContextAsync();
                string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(reply(call, body));
                if (contentType != null) call.Response.ContentType = contentType;
                await call.Response.OutputStream.WriteAsync(bytes);
                call.Response.Close();
                return (call.Request.Url.AbsolutePath, body, call.Request);
            });
        }

        /// <summary>Answers the next count calls in turn; hands back each call.</summary>
        public Task<List<(string Path, string Body, HttpListenerRequest Request)>> Answer(int count, Func<HttpListenerContext, string, string> reply, string contentType = null)
        {
            return Task.Run(async () =>
            {
                var calls = new List<(string Path, string Body, HttpListenerRequest Request)>();
                for (int i = 0; i < count; i++) calls.Add(await Answer(reply, contentType));
                return calls;
            });
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
