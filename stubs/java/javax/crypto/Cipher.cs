// Stand-in for javax.crypto.Cipher: DES and DESede (TripleDES) in ECB or CBC, with no or PKCS5/PKCS7
// padding, done by .NET. Input is gathered by update and transformed at doFinal.
using System.Security.Cryptography;

namespace javax.crypto
{
  public class Cipher : java.lang.Object
  {
    public const int ENCRYPT_MODE = 1;
    public const int DECRYPT_MODE = 2;

    private readonly string transformation;
    private readonly bool cbc, padded;
    private readonly bool tripleDes;
    private readonly global::System.IO.MemoryStream buffered = new global::System.IO.MemoryStream();
    private SymmetricAlgorithm algorithm;
    private int mode;

    private Cipher(string transformation, bool tripleDes, bool cbc, bool padded)
    {
      this.transformation = transformation;
      this.tripleDes = tripleDes;
      this.cbc = cbc;
      this.padded = padded;
    }

    public static Cipher getInstance(string transformation)
    {
      string[] parts = transformation.Split('/');
      string alg = parts[0].ToUpperInvariant();
      string blockMode = parts.Length > 1 ? parts[1].ToUpperInvariant() : "ECB";
      string padding = parts.Length > 2 ? parts[2].ToUpperInvariant() : "PKCS5PADDING";
      if (alg != "DES" && alg != "DESEDE" && alg != "TRIPLEDES")
        throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
      if (blockMode != "ECB" && blockMode != "CBC")
        throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
      if (padding != "NOPADDING" && padding != "PKCS5PADDING" && padding != "PKCS7PADDING")
        throw new NoSuchPaddingException("Unsupported padding " + padding);
      return new Cipher(transformation, alg != "DES", blockMode == "CBC", padding != "NOPADDING");
    }

    public virtual void init(int opmode, java.security.Key key) => init(opmode, key, null);

    /// <summary>Sets the key (and for CBC the IV) of the next operation.</summary>
    internal void init(int opmode, java.security.Key key, byte[] iv)
    {
      byte[] raw = key.getEncoded();
      if (raw == null || raw.Length != (tripleDes ? 24 : 8) && !(tripleDes && raw.Length == 16))
        throw new java.security.InvalidKeyException("Invalid key length: " + (raw == null ? 0 : raw.Length) + " bytes");
      try
      {
        algorithm = tripleDes ? TripleDES.Create() : (SymmetricAlgorithm) DES.Create();
        algorithm.Key = raw;
      }
      catch (CryptographicException e)
      {
        // .NET rejects weak and semi-weak DES keys here, and this becomes InvalidKeyException;
        // Java's DES accepts them.
        throw new java.security.InvalidKeyException(e.Message, e);
      }
      if (cbc)
        algorithm.IV = iv ?? new byte[8];
      mode = opmode;
      buffered.SetLength(0);
    }

    public virtual int getOutputSize(int inputLen)
    {
      int total = (int) buffered.Length + inputLen;
      return padded && mode == ENCRYPT_MODE ? (total / 8 + 1) * 8 : total;
    }

    /// <summary>
    /// Input is only buffered: 0 is returned and nothing is written to output, so all output comes
    /// from doFinal; Java writes each complete block to output here.
    /// </summary>
    public virtual int update(byte[] input, int inputOffset, int inputLen, byte[] output, int outputOffset)
    {
      buffered.Write(input, inputOffset, inputLen);
      return 0;
    }

    public virtual int doFinal(byte[] output, int outputOffset)
    {
      byte[] result = doFinal();
      if (output.Length - outputOffset < result.Length)
        throw new ShortBufferException("Output buffer too short");
      global::System.Array.Copy(result, 0, output, outputOffset, result.Length);
      return result.Length;
    }

    public virtual byte[] doFinal()
    {
      if (algorithm == null)
        throw new java.lang.IllegalStateException("Cipher not initialized");
      byte[] data = buffered.ToArray();
      buffered.SetLength(0);
      if ((!padded || mode == DECRYPT_MODE) && data.Length % 8 != 0)
        throw new IllegalBlockSizeException("Input length not multiple of 8 bytes");
      PaddingMode padding = padded ? PaddingMode.PKCS7 : PaddingMode.None;
      try
      {
        if (cbc)
          return mode == ENCRYPT_MODE ? algorithm.EncryptCbc(data, algorithm.IV, padding) : algorithm.DecryptCbc(data, algorithm.IV, padding);
        return mode == ENCRYPT_MODE ? algorithm.EncryptEcb(data, padding) : algorithm.DecryptEcb(data, padding);
      }
      catch (CryptographicException e)
      {
        throw new BadPaddingException("Given final block not properly padded", e);
      }
    }

    public override string toString() => "Cipher." + transformation;
  }
}
