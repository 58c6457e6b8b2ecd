// Stand-in for java.security.MessageDigest over .NET's incremental hashes.
using System.Security.Cryptography;

namespace java.security
{
  public class MessageDigest : java.lang.Object
  {
    private readonly string algorithm;
    private readonly IncrementalHash hash;

    private MessageDigest(string algorithm, HashAlgorithmName name)
    {
      this.algorithm = algorithm;
      hash = IncrementalHash.CreateHash(name);
    }

    public static MessageDigest getInstance(string algorithm)
    {
      switch (algorithm.ToUpperInvariant())
      {
        case "MD5": return new MessageDigest(algorithm, HashAlgorithmName.MD5);
        case "SHA": case "SHA1": case "SHA-1": return new MessageDigest(algorithm, HashAlgorithmName.SHA1);
        case "SHA-256": return new MessageDigest(algorithm, HashAlgorithmName.SHA256);
        case "SHA-384": return new MessageDigest(algorithm, HashAlgorithmName.SHA384);
        case "SHA-512": return new MessageDigest(algorithm, HashAlgorithmName.SHA512);
        // Java also provides SHA-224 and SHA3-256, which throw here.
        default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
      }
    }

    public virtual string getAlgorithm() => algorithm;
    public virtual void update(byte input) => hash.AppendData(new[] { input });
    public virtual void update(byte[] input) => hash.AppendData(input);
    public virtual void update(byte[] input, int offset, int len) => hash.AppendData(input, offset, len);
    public virtual byte[] digest() => hash.GetHashAndReset();
    public virtual byte[] digest(byte[] input) { update(input); return digest(); }
    public virtual void reset() => hash.GetHashAndReset();
  }
}
