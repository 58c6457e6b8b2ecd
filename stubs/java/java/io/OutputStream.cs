// Stand-in for java.io.OutputStream.
namespace java.io
{
  public abstract class OutputStream : java.lang.Object
  {
    public abstract void write(int b);

    public virtual void write(byte[] b) => write(b, 0, b.Length);

    /// <summary>
    /// A negative len writes nothing here, where Java's OutputStream throws
    /// IndexOutOfBoundsException.
    /// </summary>
    public virtual void write(byte[] b, int off, int len)
    {
      for (int i = 0; i < len; i++)
        write(b[off + i]);
    }

    public virtual void flush() { }

    public virtual void close() { }

    /// <summary>An OutputStream writing to a .NET stream.</summary>
    internal static OutputStream of(global::System.IO.Stream stream) => new StreamOutputStream(stream);

    private sealed class StreamOutputStream : OutputStream
    {
      private readonly global::System.IO.Stream stream;
      internal StreamOutputStream(global::System.IO.Stream stream) => this.stream = stream;
      public override void write(int b) => stream.WriteByte((byte) b);
      public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);
      public override void flush() => stream.Flush();
      public override void close() => stream.Dispose();
    }
  }
}
