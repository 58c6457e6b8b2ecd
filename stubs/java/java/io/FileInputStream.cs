// Stand-in for java.io.FileInputStream.
namespace java.io
{
  public class FileInputStream : InputStream
  {
    private readonly global::System.IO.FileStream stream;

    public FileInputStream(string name) : this(new File(name)) { }

    public FileInputStream(File file)
    {
      if (!global::System.IO.File.Exists(file.getPath()))
        throw new FileNotFoundException(file.getPath() + " (No such file or directory)");
      stream = new global::System.IO.FileStream(file.getPath(), global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read);
    }

    public override int read() => stream.ReadByte();

    public override int read(byte[] b, int off, int len)
    {
      if (len == 0)
        return 0;
      int n = stream.Read(b, off, len);
      return n == 0 ? -1 : n;
    }

    public override int available() => (int) (stream.Length - stream.Position);

    public override void close() => stream.Dispose();
  }
}
