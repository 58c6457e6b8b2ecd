// Stand-in for javax.naming.Reference (JNDI): a class name and factory with named address parts.
namespace javax.naming
{
  [global::System.Serializable]
  public class Reference : java.lang.Object
  {
    private readonly string className;
    private readonly string factory;
    private readonly string factoryLocation;
    private readonly java.util.Vector addrs = new java.util.Vector();

    public Reference(string className, string factory, string factoryLocation)
    {
      this.className = className;
      this.factory = factory;
      this.factoryLocation = factoryLocation;
    }

    public virtual string getClassName() => className;

    public virtual string getFactoryClassName() => factory;

    public virtual string getFactoryClassLocation() => factoryLocation;

    public virtual void add(RefAddr addr) => addrs.addElement(addr);

    /// <summary>The first address of the given type, or null.</summary>
    public virtual RefAddr get(string addrType)
    {
      for (int i = 0; i < addrs.size(); i++)
      {
        RefAddr a = (RefAddr)addrs.elementAt(i);
        if (a.getType() == addrType) return a;
      }
      return null;
    }
  }
}
