// Stand-in for java.io.ByteArrayOutputStream.
namespace java.io
{
  public class ByteArrayOutputStream : OutputStream
  {
    private readonly global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream();

    public ByteArrayOutputStream() { }
    public ByteArrayOutputStream(int size) { }

    public override void write(int b) => buffer.WriteByte((byte) b);
    public override void write(byte[] b, int off, int len) => buffer.Write(b, off, len);
    public virtual byte[] toByteArray() => buffer.ToArray();
    public virtual int size() => (int) buffer.Length;
    public virtual void reset() => buffer.SetLength(0);
    public override string toString() => java.lang.String.newhelper(buffer.ToArray());
  }
}
