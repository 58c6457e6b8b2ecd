/*
 * Drives the thin driver against a TcpListener on loopback that replays fixed packets. The first
 * test answers the connect packet with a refuse and checks the descriptor and the error text. The
 * second accepts and then answers each client call with one canned data packet, in strict turn, so
 * the replies must match the driver's call order exactly.
 */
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
    // the logon and the query's calls.
    public class ThinConnectTests
    {
        /// <summary>
        /// The first two header bytes give the total packet length, big-endian and header included.
        /// For example 0x00 0x3A means 58 bytes, so 50 more are read after the header.
        /// </summary>
        private static byte[] ReadPacket(Stream s)
        {
            var header = new byte[8];
            s.ReadExactly(header);
            var packet = new byte[header[0] << 8 | header[1]];
            header.CopyTo(packet, 0);
            s.ReadExactly(packet, 8, packet.Length - 8);
            return packet;
        }

        [Fact]
        public void ThinUrlConnectsThroughTheListener()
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
                // The test relies on the descriptor length being at bytes 24–25 and the text
                // starting at offset 34.
                string descriptor = Encoding.ASCII.GetString(connect, 34, connect[24] << 8 | connect[25]);
                byte[] data = Encoding.ASCII.GetBytes(reason);
                // The reason is 35 bytes, so the packet is 47 bytes and its length and data length
                // each fit in the low byte of their fields.
                var refuse = new byte[12 + data.Length];
                refuse[1] = (byte) refuse.Length;
                refuse[4] = 4;
                refuse[8] = 1;
                refuse[11] = (byte) data.Length;
                data.CopyTo(refuse, 12);
                s.Write(refuse);
                return descriptor;
            });

            // Port 0 gave a free port; the driver must take it from the URL into the descriptor.
            var ex = Assert.Throws<java.sql.SQLException>(() => new OracleDriver().connect($"jdbc:oracle:thin:@127.0.0.1:{port}:ORCL", new java.util.Properties()));
            listener.Stop();
            // The server task returns only after the whole connect packet has been read.
            Assert.True(server.Wait(10000), "the listener saw no connect packet");
            string seen = server.Result;

            Assert.Contains("(SID=ORCL)", seen);
            Assert.Contains($"(HOST=127.0.0.1)(PORT={port})", seen);
            Assert.Contains(reason, ex.getMessage());
        }

        [Fact]
        public void QueryRunsThroughTheThinProtocol()
        {
            // The listener's replies, in turn, to the calls after the accept: negotiation (protocol 6,
            // UTF8), session key, logon status, version 8.1.0, open cursor 1, parse status, describe
            // (VARCHAR2(20) CITY), the execute's row header, two rows and ORA-1403 after 2, the end
            // of the close the last next() sends, and a status that ends the statement's close.
            string status = "04" + new string('0', 94);
            // There are ten replies, one for each call the client makes after the accept.
            string[] replies =
            {
                "01 06 00 00 6703 00 0000 000B 0000000000000000000000 00 00",
                "08 1000 00112233445566778899AABBCCDDEEFF" + status,
                status,
                "08 0500 4F7261636C 08100000 09",
                "08 00000001 09",
                status,
                "08 0100 01 00 00 00 00000014 00000000 00000000 00000000 0000 6703 01 01 04 00000004 04 43495459 00000000 00000000 09",
                "06 00 0000 0000 0000 0000 07 05 5061726973 0000 07 04 526F6D65 0000 04 00000002 7B05" + new string('0', 82) + "01 2E",
                "09",
                status,
            };
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var server = Task.Run(() =>
            {
                using var client = listener.AcceptTcpClient();
                var s = client.GetStream();
                ReadPacket(s);
                // This fixed accept packet is 24 bytes, its own length in byte 1, and it is sent
                // before any call is read.
                s.Write(new byte[] { 0, 24, 0, 0, 2, 0, 0, 0, 1, 52, 0, 0, 8, 0, 127, 255, 1, 0, 0, 0, 0, 24, 0, 0 });
                var calls = new List<string>();
                foreach (string reply in replies)
                {
                    // The call is read before its reply is sent, so calls[i] is the request that
                    // drew replies[i].
                    calls.Add(Encoding.ASCII.GetString(ReadPacket(s)));
                    byte[] data = Convert.FromHexString(reply.Replace(" ", ""));
                    // Data packets get a 10-byte header: the length big-endian in bytes 0–1, type
                    // 6 in byte 4, and two bytes left zero before the data.
                    var packet = new byte[10 + data.Length];
                    packet[0] = (byte) (packet.Length >> 8);
                    packet[1] = (byte) packet.Length;
                    packet[4] = 6;
                    data.CopyTo(packet, 10);
                    s.Write(packet);
                }
                return calls;
            });

            // Registering the driver lets DriverManager pick it for the thin URL.
            java.sql.DriverManager.registerDriver(new OracleDriver());
            var connection = java.sql.DriverManager.getConnection($"jdbc:oracle:thin:@127.0.0.1:{((IPEndPoint) listener.LocalEndpoint).Port}:ORCL", "scott", "tiger");
            var statement = connection.createStatement();
            var rs = statement.executeQuery("SELECT city FROM airports");

            Assert.True(rs.next());
            Assert.Equal("Paris", rs.getString(1));
            Assert.True(rs.next());
            Assert.Equal("Rome", rs.getString(1));
            Assert.False(rs.next());
            // Closing the statement sends the last call, so the server loop can finish only after
            // this line.
            statement.close();
            Assert.True(server.Wait(10000));
            listener.Stop();
            // Index 1 is the logon call and index 5 the parse call carrying the SQL text.
            Assert.Contains("scott", server.Result[1]);
            Assert.Contains("SELECT city FROM airports", server.Result[5]);
        }
    }
}
