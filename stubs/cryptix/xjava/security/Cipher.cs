// Stand-in for Cryptix's IJCE cipher class xjava.security.Cipher ("ALG/MODE/PADDING", initEncrypt/
// initDecrypt, crypt); DES and DESede are done by .NET's DES and TripleDES.
using System.Security.Cryptography;

namespace xjava.security
{
  public class Cipher : java.lang.Object
  {
    private readonly string algorithm;
    private readonly bool padded;
    private SymmetricAlgorithm cipher;
    private bool encrypt;

    private Cipher(string algorithm, bool padded)
    {
      this.algorithm = algorithm;
      this.padded = padded;
    }

    public static Cipher getInstance(string algorithm, string provider)
    {
      string[] parts = algorithm.Split('/');
      string name = parts[0].ToUpperInvariant();
      string mode = parts.Length > 1 ? parts[1].ToUpperInvariant() : "ECB";
      string padding = parts.Length > 2 ? parts[2].ToUpperInvariant() : "NONE";
      // Accepts only DES or DESede in ECB mode with no padding or PKCS#5 padding. The provider
      // name is never looked up, only quoted in the error, unlike Cryptix, which resolves the
      // named provider.
      if (name != "DES" && name != "DESEDE" && name != "TRIPLEDES" || mode != "ECB" || padding != "NONE" && padding != "PKCS5" && padding != "PKCS#5")
        throw new java.security.NoSuchAlgorithmException(algorithm + " not found in provider " + provider);
      return new Cipher(algorithm, padding != "NONE");
    }

    public void initEncrypt(java.security.Key key) => init(key, true);

    public void initDecrypt(java.security.Key key) => init(key, false);

    private void init(java.security.Key key, bool encrypt)
    {
      try
      {
        cipher = algorithm.StartsWith("DES/", System.StringComparison.OrdinalIgnoreCase) || algorithm.Equals("DES", System.StringComparison.OrdinalIgnoreCase)
          ? DES.Create() : TripleDES.Create();
        cipher.Key = key.getEncoded();
      }
      catch (System.Exception e) when (e is CryptographicException || e is System.ArgumentException)
      {
        throw new java.security.InvalidKeyException(e.Message, e);
      }
      this.encrypt = encrypt;
    }

    /// <summary>Encrypts or decrypts the whole input (a multiple of the 8-byte block when unpadded).</summary>
    public byte[] crypt(byte[] data)
    {
      if (cipher == null)
        throw new java.lang.IllegalStateException("Cipher not initialized");
      if (!padded && data.Length % 8 != 0)
        throw new java.lang.IllegalArgumentException("input is not a multiple of the block size");
      PaddingMode padding = padded ? PaddingMode.PKCS7 : PaddingMode.None;
      return encrypt ? cipher.EncryptEcb(data, padding) : cipher.DecryptEcb(data, padding);
    }
  }
}
