// Stand-in for javax.naming.Name (JNDI): a composite name; passed through, never read here.
namespace javax.naming
{
  public interface Name
  {
  }
}
