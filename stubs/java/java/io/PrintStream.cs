// Stand-in for java.io.PrintStream: text printed to a byte stream (UTF-8).
namespace java.io
{
  public class PrintStream : FilterOutputStream
  {
    public PrintStream(OutputStream @out) : base(@out) { }

    public virtual void print(string s) => writeText(s ?? "null");
    public virtual void print(object obj) => writeText(java.lang.String.valueOf(obj));
    public virtual void println() => writeText(global::System.Environment.NewLine);
    public virtual void println(string s) => writeText((s ?? "null") + global::System.Environment.NewLine);
    public virtual void println(object obj) => println(java.lang.String.valueOf(obj));

    private void writeText(string s)
    {
      byte[] bytes = java.lang.String.DefaultCharset.GetBytes(s);
      @out.write(bytes, 0, bytes.Length);
      // Every print is flushed at once here, while Java's PrintStream built without autoflush does
      // not flush.
      @out.flush();
    }
  }
}
