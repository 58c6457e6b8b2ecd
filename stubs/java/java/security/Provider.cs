// Stand-in for java.security.Provider: a named provider of algorithms.
namespace java.security
{
  public abstract class Provider : java.lang.Object
  {
    private readonly string name, info;
    private readonly double version;

    protected Provider(string name, double version, string info)
    {
      this.name = name;
      this.version = version;
      this.info = info;
    }

    public virtual string getName() => name;
    public virtual double getVersion() => version;
    public virtual string getInfo() => info;
    /// <summary>
    /// A version of 1.0 prints as "1" here; Java prints "1.0".
    /// </summary>
    public override string toString() => name + " version " + version;
  }
}
