// Stand-in for java.util.zip.ZipOutputStream over System.IO.Compression.ZipArchive.
namespace java.util.zip
{
  public class ZipOutputStream : java.io.OutputStream
  {
    private readonly java.io.OutputStream @out;
    private readonly global::System.IO.MemoryStream zip = new global::System.IO.MemoryStream();
    private readonly global::System.IO.Compression.ZipArchive archive;
    private global::System.IO.Stream entry;

    public ZipOutputStream(java.io.OutputStream @out)
    {
      this.@out = @out;
      archive = new global::System.IO.Compression.ZipArchive(zip, global::System.IO.Compression.ZipArchiveMode.Create, true);
    }

    public virtual void putNextEntry(ZipEntry e)
    {
      closeEntry();
      entry = archive.CreateEntry(e.getName()).Open();
    }

    public virtual void closeEntry()
    {
      entry?.Dispose();
      entry = null;
    }

    public override void write(int b) => write(new[] { (byte) b }, 0, 1);

    public override void write(byte[] b, int off, int len)
    {
      if (entry == null)
        throw new ZipException("no current ZIP entry");
      entry.Write(b, off, len);
    }

    /// <summary>
    /// Nothing reaches the wrapped stream until close, which then writes the whole archive at once;
    /// Java writes each entry as it goes.
    /// </summary>
    public override void close()
    {
      closeEntry();
      archive.Dispose();
      byte[] bytes = zip.ToArray();
      @out.write(bytes, 0, bytes.Length);
      @out.close();
    }
  }
}
