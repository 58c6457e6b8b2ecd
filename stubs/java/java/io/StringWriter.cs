// Stand-in for java.io.StringWriter.
namespace java.io
{
  public class StringWriter : Writer
  {
    private readonly global::System.Text.StringBuilder buf = new global::System.Text.StringBuilder();

    public StringWriter() { }

    public override void write(char[] cbuf, int off, int len) => buf.Append(cbuf, off, len);

    public override void flush() { }

    public override void close() { }

    public override string toString() => buf.ToString();
  }
}
