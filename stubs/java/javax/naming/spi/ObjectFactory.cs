// Stand-in for javax.naming.spi.ObjectFactory (JNDI): builds an object from a Reference.
namespace javax.naming.spi
{
  public interface ObjectFactory
  {
    object getObjectInstance(object obj, javax.naming.Name name, javax.naming.Context nameCtx, java.util.Hashtable environment);
  }
}
