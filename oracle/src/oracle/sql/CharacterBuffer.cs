namespace oracle.sql
{
	/// <summary>
	/// The growing byte buffer a character set encodes into: bytes holds the output and next is the
	/// first free slot (CharacterSet.need widens bytes as encode requires).
	/// </summary>
	public sealed class CharacterBuffer : java.lang.Object
	{
		internal CharacterSet charSet;
		internal byte[] bytes;
		internal int next;

		public CharacterBuffer(CharacterSet charSet)
		{
			this.charSet = charSet;
			this.bytes = new byte[32];
			this.next = 0;
		}
	}
}
