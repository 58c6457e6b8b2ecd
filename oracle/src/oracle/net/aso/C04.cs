namespace oracle.net.aso
{
	/// <summary>A failure of the advanced security option, identified by its error number.</summary>
	[System.Serializable]
	public class C04 : java.io.IOException
	{
		private readonly int errno;

		public C04(int errno) : base("Advanced security error " + errno)
		{
			this.errno = errno;
		}

		protected C04(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public virtual int getErrorNumber()
		{
			return this.errno;
		}
	}
}
