// Stand-in for javax.naming.Context (JNDI): a naming context; passed through, never read here.
namespace javax.naming
{
  public interface Context
  {
  }
}
