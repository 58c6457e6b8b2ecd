/*
 * Fakes an SMTP server on the loopback interface so tests can capture the mail the program sends.
 * The constructor starts listening and sets off a background loop that serves one connection at a
 * time. That loop greets, advertises AUTH PLAIN and accepts any AUTH. It reads DATA up to a lone
 * dot, parses it with MimeKit, stores it in Mails and runs Received, and only then acknowledges.
 * ForSite swaps the program's static mail settings to this port, and Dispose stops the listener
 * and puts the earlier settings back.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using MimeKit;
using TalviNex;
using TalviNex.Comman;

namespace EnterpriseApplications.Tests
{
    /// <summary>A mail server on a free port of 127.0.0.1 that takes every mail sent to it (any login) and keeps it.</summary>
    internal sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the real one is read from LocalEndpoint after
        /// Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private Action restore;

        public SmtpListener()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Not awaited: the loop runs for the listener's lifetime and ends through the
            // exception that Stop causes.
            _ = Accept();
        }

        public int Port { get; }

        /// <summary>The mails received, in order.</summary>
        public List<MimeMessage> Mails { get; } = new List<MimeMessage>();

        /// <summary>Called with each mail as it arrives, before the sender hears it was taken.</summary>
        public Action<MimeMessage> Received { get; set; }

        /// <summary>Points the site's mail (OBVATOStaticData.EmailConfiguration) at this listener, until disposed.</summary>
        public SmtpListener ForSite()
        {
            var before = OBVATOStaticData.EmailConfiguration;
            // Captures the settings in force now so Dispose can put them back.
            restore = () => OBVATOStaticData.EmailConfiguration = before;
            OBVATOStaticData.EmailConfiguration = new EmailConfiguration { SmtpServer = "127.0.0.1", Port = Port, UserName = "site", Password = "p", From = "site@example.com" };
            return this;
        }

        private async Task Accept()
        {
            try
            {
                // Connections are served one after another; a second client waits until the
                // current one sends QUIT or closes.
                while (true)
                {
                    using TcpClient client = await listener.AcceptTcpClientAsync();
                    using NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    await writer.WriteLineAsync("220 localhost");
                    string line;
                    while ((line = await reader.ReadLineAsync()) != null)
                    {
                        // Only the first word counts, uppercased, so "ehlo host" is handled as
                        // EHLO.
                        string command = line.Split(' ')[0].ToUpperInvariant();
                        if (command == "EHLO")
                        {
                            await writer.WriteLineAsync("250-localhost");
                            await writer.WriteLineAsync("250 AUTH PLAIN");
                        }
                        else if (command == "AUTH")
                        {
                            await writer.WriteLineAsync("235 accepted");
                        }
                        else if (command == "DATA")
                        {
                            await writer.WriteLineAsync("354 go on");
                            var text = new StringBuilder();
                            while ((line = await reader.ReadLineAsync()) != null && line != ".")
                            {
                                // Undoes SMTP dot-stuffing: a sent line "..x" is stored as ".x".
                                text.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                            }
                            var mail = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(text.ToString())));
                            // Locked because Mails is also read from the tests' own thread.
                            lock (Mails) Mails.Add(mail);
                            // Runs before the 250 reply, so the sending code has not yet been told
                            // the mail was taken.
                            Received?.Invoke(mail);
                            await writer.WriteLineAsync("250 queued");
                        }
                        else if (command == "QUIT")
                        {
                            await writer.WriteLineAsync("221 bye");
                            break;
                        }
                        else
                        {
                            // Every other command, such as MAIL FROM or RCPT TO, is simply
                            // accepted.
                            await writer.WriteLineAsync("250 ok");
                        }
                    }
                }
            }
            catch (Exception e) when (e is ObjectDisposedException || e is SocketException)
            {
            }
        }

        public void Dispose()
        {
            // Stopping makes the pending accept fail, and the loop's catch absorbs that; restore
            // is null when ForSite was never called.
            listener.Stop();
            restore?.Invoke();
        }
    }
}
