// Stand-in for javax.naming.StringRefAddr (JNDI): an address part holding a string.
namespace javax.naming
{
  [global::System.Serializable]
  public class StringRefAddr : RefAddr
  {
    private readonly string contents;

    public StringRefAddr(string addrType, string addr) : base(addrType) { contents = addr; }

    public override object getContent() => contents;
  }
}
