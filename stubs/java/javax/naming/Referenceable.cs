// Stand-in for javax.naming.Referenceable (JNDI): an object that can describe itself as a Reference.
namespace javax.naming
{
  public interface Referenceable
  {
    Reference getReference();
  }
}
