// Stand-in for java.io.File: a path on the local file system.
namespace java.io
{
  public class File : java.lang.Object
  {
    public static readonly string separator = global::System.IO.Path.DirectorySeparatorChar.ToString();
    private readonly string path;

    public File(string pathname) => path = pathname ?? throw new java.lang.NullPointerException();

    public virtual string getPath() => path;
    public virtual bool exists() => global::System.IO.File.Exists(path) || global::System.IO.Directory.Exists(path);
    public virtual bool isFile() => global::System.IO.File.Exists(path);

    public virtual bool renameTo(File dest)
    {
      try
      {
        global::System.IO.File.Move(path, dest.getPath());
        return true;
      }
      catch (global::System.IO.IOException)
      {
        return false;
      }
    }

    public virtual bool isDirectory() => global::System.IO.Directory.Exists(path);
    public virtual long length() => global::System.IO.File.Exists(path) ? new global::System.IO.FileInfo(path).Length : 0L;

    public virtual bool createNewFile()
    {
      if (exists())
        return false;
      try
      {
        using (new global::System.IO.FileStream(path, global::System.IO.FileMode.CreateNew)) { }
        return true;
      }
      catch (global::System.IO.IOException e)
      {
        throw new IOException(e.Message, e);
      }
    }

    public virtual bool delete()
    {
      if (global::System.IO.File.Exists(path)) { global::System.IO.File.Delete(path); return true; }
      if (global::System.IO.Directory.Exists(path)) { global::System.IO.Directory.Delete(path); return true; }
      return false;
    }

    public override string toString() => path;
  }
}
