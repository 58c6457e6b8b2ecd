// Stand-in for java.security.Key.
namespace java.security
{
  public interface Key
  {
    string getAlgorithm();
    string getFormat();
    byte[] getEncoded();
  }
}
