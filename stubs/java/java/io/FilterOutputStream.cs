// Stand-in for java.io.FilterOutputStream: passes writes to the stream beneath.
namespace java.io
{
  public class FilterOutputStream : OutputStream
  {
    protected internal OutputStream @out;

    public FilterOutputStream(OutputStream @out) => this.@out = @out;

    public override void write(int b) => @out.write(b);
    public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
    public override void flush() => @out.flush();

    public override void close()
    {
      try { flush(); }
      finally { @out.close(); }
    }
  }
}
