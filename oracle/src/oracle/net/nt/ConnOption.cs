namespace oracle.net.nt
{
	/// <summary>
	/// One way to reach the server found by address resolution: the transport address, the
	/// connect data to send, and once connect has succeeded, the open transport.
	/// </summary>
	public class ConnOption : java.lang.Object
	{
		public string addr;
		public string protocol;
		public string host;
		public int port;
		public int sdu;
		public int tdu;
		public string sid;
		public string service_name;
		public string instance_name;
		public java.lang.StringBuffer conn_data;
		public bool done;
		public NTAdapter nt;

		public ConnOption()
		{
			this.conn_data = new java.lang.StringBuffer();
			this.sdu = 2048;
			this.tdu = 32767;
		}

		/// <summary>Opens the TCP transport to host:port (read from the ADDRESS when not given).</summary>
		[IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void connect()
		{
			if (this.host == null)
			{
				oracle.net.nl.NVNavigator navigator = new oracle.net.nl.NVNavigator();
				oracle.net.nl.NVPair address;
				try
				{
					address = navigator.findNVPairRecurse(new oracle.net.nl.NVFactory().createNVPair(this.addr), "ADDRESS");
				}
				catch (oracle.net.nl.NLException)
				{
					throw new oracle.net.ns.NetException(501);
				}
				oracle.net.nl.NVPair protocolPair = navigator.findNVPair(address, "PROTOCOL");
				oracle.net.nl.NVPair hostPair = navigator.findNVPair(address, "HOST");
				oracle.net.nl.NVPair portPair = navigator.findNVPair(address, "PORT");
				if (hostPair == null || portPair == null)
					throw new oracle.net.ns.NetException(hostPair == null ? 103 : 104);
				this.protocol = protocolPair == null ? "TCP" : protocolPair.getAtom();
				this.host = hostPair.getAtom();
				this.port = java.lang.Integer.parseInt(portPair.getAtom());
			}
			NTAdapter adapter = new TcpNTAdapter(this.host, this.port);
			adapter.connect();
			this.nt = adapter;
		}
	}
}
