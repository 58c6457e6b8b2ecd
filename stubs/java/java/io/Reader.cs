// Stand-in for java.io.Reader.
namespace java.io
{
  public abstract class Reader : java.lang.Object
  {
    public abstract int read(char[] cbuf, int off, int len);

    public virtual int read()
    {
      char[] c = new char[1];
      return read(c, 0, 1) == -1 ? -1 : c[0];
    }

    public abstract void close();
  }
}
