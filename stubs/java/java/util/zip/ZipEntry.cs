// Stand-in for java.util.zip.ZipEntry.
namespace java.util.zip
{
  public class ZipEntry : java.lang.Object
  {
    private readonly string name;

    /// <summary>
    /// A null name is stored here; Java throws NullPointerException.
    /// </summary>
    public ZipEntry(string name) => this.name = name;

    public virtual string getName() => name;

    public override string toString() => name;
  }
}
