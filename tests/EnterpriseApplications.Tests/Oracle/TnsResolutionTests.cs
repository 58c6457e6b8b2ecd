/*
 * Resolves connect descriptors against real local listeners and checks the parsed host, port and
 * service and the rewritten descriptor text. The second test puts a closed port first in a
 * description list, so resolution moves on to the second description.
 */
using System.Net;
using System.Net.Sockets;
using oracle.net.resolver;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    public class TnsResolutionTests
    {
        [Fact]
        public void ConnectDescriptorIsParsedIntoAConnectedOption()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            string descriptor = $"(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT={port}))(CONNECT_DATA=(SERVICE_NAME=orcl)))";

            // resolveAndExecute opens a connection, which is why a real listener must be bound
            // first.
            var option = new AddrResolution(descriptor, new java.util.Properties()).resolveAndExecute(descriptor);

            Assert.Equal("127.0.0.1", option.host);
            Assert.Equal(port, option.port);
            Assert.Equal("orcl", option.service_name);
            // The rewrite wraps the address in ADDRESS_LIST and inserts a CID block before
            // SERVICE_NAME.
            Assert.Equal($"(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT={port})))(CONNECT_DATA=(CID=(PROGRAM=)(HOST=__jdbc__)(USER=))(SERVICE_NAME=orcl)))", option.conn_data.toString());
            // The connection is accepted before disconnect so that both ends are released before
            // the listener stops.
            using var accepted = listener.AcceptTcpClient();
            option.nt.disconnect();
            listener.Stop();
        }

        [Fact]
        public void NextDescriptionOfAListCarriesOneDescriptionPrefix()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint) closed.LocalEndpoint).Port;
            // Binding and then stopping yields a port with nothing listening, so the first
            // description's connect is refused.
            closed.Stop();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            string descriptor = $"(DESCRIPTION_LIST=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT={closedPort}))(CONNECT_DATA=(SERVICE_NAME=orcl)))(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT={port}))(CONNECT_DATA=(SERVICE_NAME=orcl))))";

            var option = new AddrResolution(descriptor, new java.util.Properties()).resolveAndExecute(descriptor);

            // Only the description that connected is kept, under a single DESCRIPTION_LIST prefix.
            Assert.Equal($"(DESCRIPTION_LIST=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT={port})))(CONNECT_DATA=(CID=(PROGRAM=)(HOST=__jdbc__)(USER=))(SERVICE_NAME=orcl)))", option.conn_data.toString());
            using var accepted = listener.AcceptTcpClient();
            option.nt.disconnect();
            listener.Stop();
        }
    }
}
