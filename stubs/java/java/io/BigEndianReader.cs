// Part of the java.io stand-in: big-endian reads over a byte array (Java's DataInput order);
// running out of bytes is Java's EOFException.
namespace java.io
{
  internal sealed class BigEndianReader
  {
    private readonly byte[] data;

    internal BigEndianReader(byte[] data) => this.data = data;

    internal int Position { get; private set; }

    internal byte[] ReadBytes(int count)
    {
      if (count < 0 || Position + count > data.Length)
        throw new EOFException();
      byte[] bytes = new byte[count];
      global::System.Array.Copy(data, Position, bytes, 0, count);
      Position += count;
      return bytes;
    }

    internal byte ReadByte() => ReadBytes(1)[0];
    internal void Unread() => Position--;
    internal int ReadUShort() { byte[] b = ReadBytes(2); return b[0] << 8 | b[1]; }
    internal int ReadInt() { byte[] b = ReadBytes(4); return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]; }
    internal long ReadLong() => (long) ReadInt() << 32 | (uint) ReadInt();
    internal string ReadUtf(int length) => global::System.Text.Encoding.UTF8.GetString(ReadBytes(length));
  }
}
