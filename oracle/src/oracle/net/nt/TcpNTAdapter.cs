/*
 * Opens a TCP socket to a fixed host and port and hands out its streams; connect must run before
 * either stream getter.
 */
namespace oracle.net.nt
{
	/// <summary>The TCP transport: a socket to host:port and its two byte streams.</summary>
	public class TcpNTAdapter : java.lang.Object, NTAdapter
	{
		private readonly string host;
		private readonly int port;
		private java.net.Socket socket;

		public TcpNTAdapter(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void connect()
		{
			// Connects at once, blocking until the connection is made or an IOException is thrown.
			this.socket = new java.net.Socket(this.host, this.port);
		}

		public virtual void disconnect()
		{
			// Also works when never connected; the field is cleared so a later connect makes a new
			// socket.
			if (this.socket != null)
				this.socket.close();
			this.socket = null;
		}

		public virtual java.io.InputStream getInputStream()
		{
			return this.socket.getInputStream();
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			return this.socket.getOutputStream();
		}
	}
}
