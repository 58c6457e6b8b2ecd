using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using oracle.jdbc.driver;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    // A thin URL connects through a listener on this machine: the connect packet carries the
    // descriptor; a refuse ends in an SQLException with the listener's reason, an accept goes on to
    // the protocol negotiation message.
    public class ThinConnectTests
    {
        private static byte[] ReadPacket(Stream s)
        {
            var header = new byte[8];
            s.ReadExactly(header);
            var packet = new byte[header[0] << 8 | header[1]];
            header.CopyTo(packet, 0);
            s.ReadExactly(packet, 8, packet.Length - 8);
            return packet;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ThinUrlConnectsThroughTheListener(bool accept)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            const string reason = "(DESCRIPTION=(ERR=12505)(VSNNUM=0))";
            var server = Task.Run(() =>
            {
                using var client = listener.AcceptTcpClient();
                var s = client.GetStream();
                byte[] connect = ReadPacket(s);
                string descriptor = Encoding.ASCII.GetString(connect, 34, connect[24] << 8 | connect[25]);
                if (!accept)
                {
                    byte[] data = Encoding.ASCII.GetBytes(reason);
                    var refuse = new byte[12 + data.Length];
                    refuse[1] = (byte) refuse.Length;
                    refuse[4] = 4;
                    refuse[8] = 1;
                    refuse[11] = (byte) data.Length;
                    data.CopyTo(refuse, 12);
                    s.Write(refuse);
                    return (descriptor, (byte[]) null);
                }
                s.Write(new byte[] { 0, 24, 0, 0, 2, 0, 0, 0, 1, 52, 0, 0, 8, 0, 127, 255, 1, 0, 0, 0, 0, 24, 0, 0 });
                return (descriptor, ReadPacket(s));
            });

            var ex = Assert.Throws<java.sql.SQLException>(() => new OracleDriver().connect($"jdbc:oracle:thin:@127.0.0.1:{port}:ORCL", new java.util.Properties()));
            listener.Stop();
            Assert.True(server.Wait(10000), "the listener saw no connect packet");
            var (seen, negotiation) = server.Result;

            Assert.Contains("(SID=ORCL)", seen);
            Assert.Contains($"(HOST=127.0.0.1)(PORT={port})", seen);
            if (!accept)
                Assert.Contains(reason, ex.getMessage());
            else
            {
                Assert.Equal(6, negotiation[4]);
                Assert.Equal(new byte[] { 1, 6, 5, 4, 3, 2, 1, 0 }, negotiation[10..18]);
            }
        }
    }
}
