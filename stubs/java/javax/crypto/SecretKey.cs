// Stand-in for javax.crypto.SecretKey.
namespace javax.crypto
{
  public interface SecretKey : java.security.Key
  {
  }
}
