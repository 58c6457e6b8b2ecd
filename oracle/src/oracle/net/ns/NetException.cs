namespace oracle.net.ns
{
	/// <summary>A Net layer failure, identified by its error number; an optional text says more.</summary>
	[global::System.Serializable]
	public class NetException : java.io.IOException
	{
		private readonly int errno;

		public NetException(int errno) : base("Net error " + errno)
		{
			this.errno = errno;
		}

		public NetException(int errno, string message) : base("Net error " + errno + (message == null ? "" : ": " + message))
		{
			this.errno = errno;
		}

		protected NetException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public virtual int getErrorNumber()
		{
			return this.errno;
		}
	}
}
