namespace oracle.net.nt
{
	/// <summary>
	/// The options address resolution produced, tried in order by execute until one connects.
	/// </summary>
	public class ConnStrategy : java.lang.Object
	{
		public java.util.Vector cOpts;
		private ConnOption connected;

		public ConnStrategy()
		{
			this.cOpts = new java.util.Vector(1, 10);
		}

		public virtual void addOption(ConnOption option)
		{
			this.cOpts.addElement(option);
		}

		/// <summary>True once an option has connected.</summary>
		public virtual bool optAvailable()
		{
			return this.connected != null;
		}

		public virtual ConnOption getOption()
		{
			return this.connected;
		}

		public virtual void clearElements()
		{
			this.cOpts.removeAllElements();
			this.connected = null;
		}

		/// <summary>Connects the first option that can be reached; none reachable is NetException 20.</summary>
		[IKVM.Attributes.Throws(new string[] { "oracle.net.ns.NetException" })]
		public virtual ConnOption execute()
		{
			string failure = null;
			for (int i = 0; i < this.cOpts.size(); i++)
			{
				ConnOption option = (ConnOption) this.cOpts.elementAt(i);
				try
				{
					option.connect();
					this.connected = option;
					return option;
				}
				catch (java.io.IOException ex)
				{
					failure = ex.getMessage();
				}
			}
			throw new oracle.net.ns.NetException(20, failure);
		}
	}
}
