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

    public virtual bool ready() => false;

    /// <summary>
    /// A negative n returns 0 here, where Java's Reader throws IllegalArgumentException.
    /// </summary>
    public virtual long skip(long n)
    {
      long skipped = 0;
      while (skipped < n && read() != -1)
        skipped++;
      return skipped;
    }

    public virtual int read(char[] cbuf) => read(cbuf, 0, cbuf.Length);

    public abstract void close();

    public virtual bool markSupported() => false;

    public virtual void mark(int readAheadLimit) => throw new IOException("mark() not supported");

    public virtual void reset() => throw new IOException("reset() not supported");
  }
}
