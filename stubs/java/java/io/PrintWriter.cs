// Stand-in for java.io.PrintWriter: text lines to a Writer or an OutputStream.
namespace java.io
{
  public class PrintWriter : Writer
  {
    private readonly Writer writer;
    private readonly OutputStream stream;

    public PrintWriter(Writer @out) => writer = @out;

    public PrintWriter(OutputStream @out) => stream = @out;

    /// <summary>
    /// autoFlush is ignored here, while Java's PrintWriter with it set flushes on each println.
    /// </summary>
    public PrintWriter(OutputStream @out, bool autoFlush) => stream = @out;

    public override void write(char[] cbuf, int off, int len)
    {
      if (writer != null)
        writer.write(cbuf, off, len);
      else
      {
        byte[] bytes = java.lang.String.DefaultCharset.GetBytes(cbuf, off, len);
        stream.write(bytes, 0, bytes.Length);
      }
    }

    public virtual void print(string s) => write(s ?? "null");
    public virtual void print(object obj) => write(java.lang.String.valueOf(obj));
    public virtual void println() => write(global::System.Environment.NewLine);
    public virtual void println(string s) => write((s ?? "null") + global::System.Environment.NewLine);
    public virtual void println(object obj) => println(java.lang.String.valueOf(obj));

    public override void flush()
    {
      writer?.flush();
      stream?.flush();
    }

    public override void close()
    {
      writer?.close();
      stream?.close();
    }
  }
}
