// Stand-in for Cryptix's cryptix.provider.key.RawSecretKey: a secret key held as raw bytes.
namespace cryptix.provider.key
{
  public class RawSecretKey : java.lang.Object, javax.crypto.SecretKey
  {
    private readonly string algorithm;
    private readonly byte[] data;

    public RawSecretKey(string algorithm, byte[] data)
    {
      this.algorithm = algorithm;
      this.data = (byte[]) data.Clone();
    }

    public virtual string getAlgorithm() => algorithm;
    public virtual string getFormat() => "RAW";
    public virtual byte[] getEncoded() => (byte[]) data.Clone();
  }
}
