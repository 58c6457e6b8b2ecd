// Stand-in for javax.crypto.spec.SecretKeySpec: raw key bytes and their algorithm name.
namespace javax.crypto.spec
{
  public class SecretKeySpec : java.lang.Object, SecretKey
  {
    private readonly byte[] key;
    private readonly string algorithm;

    public SecretKeySpec(byte[] key, string algorithm)
    {
      // An empty key or a null algorithm is accepted here; Java throws IllegalArgumentException.
      this.key = (byte[]) key.Clone();
      this.algorithm = algorithm;
    }

    public virtual string getAlgorithm() => algorithm;
    public virtual string getFormat() => "RAW";
    public virtual byte[] getEncoded() => (byte[]) key.Clone();
  }
}
