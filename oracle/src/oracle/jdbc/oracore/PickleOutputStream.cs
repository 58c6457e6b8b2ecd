namespace oracle.jdbc.oracore
{
	/// <summary>
	/// The byte stream an image is pickled into. Lengths that are known only after the data
	/// follows are written back over the bytes reserved for them at an earlier offset.
	/// </summary>
	public class PickleOutputStream : java.io.ByteArrayOutputStream
	{
		public PickleOutputStream()
		{
		}

		public PickleOutputStream(int i) : base(i)
		{
		}

		/// <summary>The number of bytes written so far, i.e. the offset the next byte lands at.</summary>
		public virtual int offset()
		{
			return this.size();
		}

		/// <summary>Replaces the len bytes at offset i1 with barr[i2 .. i2+len).</summary>
		public virtual void overwrite(int i1, byte[] barr, int i2, int len)
		{
			byte[] bytes = this.toByteArray();
			global::System.Array.Copy(barr, i2, bytes, i1, len);
			this.reset();
			this.write(bytes, 0, bytes.Length);
		}
	}
}
