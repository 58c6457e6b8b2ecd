// Stand-in for javax.naming.RefAddr (JNDI): one typed address part of a Reference.
namespace javax.naming
{
  [global::System.Serializable]
  public abstract class RefAddr : java.lang.Object
  {
    protected string addrType;

    protected RefAddr(string addrType) { this.addrType = addrType; }

    public virtual string getType() => addrType;

    public abstract object getContent();
  }
}
