// Stand-in for java.io.Writer.
namespace java.io
{
  public abstract class Writer : java.lang.Object
  {
    public abstract void write(char[] cbuf, int off, int len);

    public virtual void write(int c) => write(new[] { (char) c }, 0, 1);

    public virtual void write(char[] cbuf) => write(cbuf, 0, cbuf.Length);

    public virtual void write(string str) => write(str.ToCharArray(), 0, str.Length);

    public virtual void write(string str, int off, int len) => write(str.ToCharArray(off, len), 0, len);

    public abstract void flush();

    public abstract void close();

    /// <summary>The object the writer's operations synchronize on: the writer itself unless a subclass sets another.</summary>
    protected object @lock;

    protected Writer() => @lock = this;
  }
}
