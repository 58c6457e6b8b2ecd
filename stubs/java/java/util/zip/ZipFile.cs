// Stand-in for java.util.zip.ZipFile over System.IO.Compression.ZipArchive.
namespace java.util.zip
{
  public class ZipFile : java.lang.Object
  {
    private readonly global::System.IO.Compression.ZipArchive archive;

    public ZipFile(string name)
    {
      try
      {
        archive = global::System.IO.Compression.ZipFile.OpenRead(name);
      }
      catch (global::System.IO.InvalidDataException e)
      {
        throw new ZipException(e.Message);
      }
      catch (global::System.IO.IOException e)
      {
        throw new java.io.IOException(e.Message, e);
      }
    }

    /// <summary>
    /// The entry carries only its name; Java's entry also holds size, time and compression data.
    /// </summary>
    public virtual ZipEntry getEntry(string name) => archive.GetEntry(name) == null ? null : new ZipEntry(name);

    public virtual java.io.InputStream getInputStream(ZipEntry entry)
    {
      var data = new global::System.IO.MemoryStream();
      using (var stream = archive.GetEntry(entry.getName()).Open())
        stream.CopyTo(data);
      data.Position = 0;
      return java.io.InputStream.of(data);
    }

    public virtual void close() => archive.Dispose();
  }
}
