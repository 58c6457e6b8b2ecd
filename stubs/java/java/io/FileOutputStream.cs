// Stand-in for java.io.FileOutputStream (truncates the file, as Java does).
namespace java.io
{
  public class FileOutputStream : OutputStream
  {
    private readonly global::System.IO.FileStream stream;

    public FileOutputStream(string name) : this(new File(name)) { }

    public FileOutputStream(File file)
    {
      try
      {
        stream = new global::System.IO.FileStream(file.getPath(), global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
      }
      catch (global::System.IO.IOException e)
      {
        throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")");
      }
    }

    public override void write(int b) => stream.WriteByte((byte) b);
    public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);
    public override void flush() => stream.Flush();
    public override void close() => stream.Dispose();
  }
}
