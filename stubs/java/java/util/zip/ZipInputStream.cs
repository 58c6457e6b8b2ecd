// Stand-in for java.util.zip.ZipInputStream: reads the entries of a zip stream one after another.
namespace java.util.zip
{
  public class ZipInputStream : java.io.InputStream
  {
    private readonly java.io.InputStream @in;
    private global::System.Collections.Generic.IEnumerator<global::System.IO.Compression.ZipArchiveEntry> entries;
    private global::System.IO.Stream current;

    public ZipInputStream(java.io.InputStream @in) => this.@in = @in;

    public virtual ZipEntry getNextEntry()
    {
      if (entries == null)
      {
        // Unlike Java's ZipInputStream, which reads entries as it goes, this stub reads the whole
        // input into memory on the first getNextEntry call.
        var data = new global::System.IO.MemoryStream();
        byte[] buffer = new byte[8192];
        int n;
        while ((n = @in.read(buffer, 0, buffer.Length)) > 0)
          data.Write(buffer, 0, n);
        data.Position = 0;
        entries = new global::System.IO.Compression.ZipArchive(data).Entries.GetEnumerator();
      }
      current?.Dispose();
      current = null;
      if (!entries.MoveNext())
        return null;
      current = entries.Current.Open();
      return new ZipEntry(entries.Current.FullName);
    }

    // 1 until getNextEntry has found no further entry, then 0.
    public override int available() => entries != null && current == null ? 0 : 1;

    public override int read() => current == null ? -1 : current.ReadByte();

    public override int read(byte[] b, int off, int len)
    {
      if (current == null)
        return -1;
      int n = current.Read(b, off, len);
      return n == 0 ? -1 : n;
    }

    public override void close()
    {
      current?.Dispose();
      @in.close();
    }
  }
}
