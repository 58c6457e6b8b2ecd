// Stand-in for java.security.KeyStore, type JCEKS (also reads JKS files): the key store file format
// (magic, version, entries, keyed SHA-1 check) and its secret-key entries, each a serialized sealed
// object encrypted with PBEWithMD5AndTripleDES under the key password.
using System.Security.Cryptography;

using java.io;

namespace java.security
{
  public class KeyStore : java.lang.Object
  {
    private readonly string type;
    private global::System.Collections.Generic.Dictionary<string, object> entries;

    private KeyStore(string type) => this.type = type;

    public static KeyStore getInstance(string type)
    {
      // Java also provides PKCS12, which throws here.
      if (!type.Equals("JCEKS", global::System.StringComparison.OrdinalIgnoreCase) && !type.Equals("JKS", global::System.StringComparison.OrdinalIgnoreCase))
        throw new KeyStoreException(type + " not found");
      return new KeyStore(type);
    }

    public string getType() => type;

    public void load(java.io.InputStream stream, char[] password)
    {
      var loaded = new global::System.Collections.Generic.Dictionary<string, object>();
      if (stream != null)
      {
        var bytes = new global::System.IO.MemoryStream();
        byte[] buffer = new byte[4096];
        int n;
        while ((n = stream.read(buffer)) > 0)
          bytes.Write(buffer, 0, n);
        byte[] data = bytes.ToArray();
        var @in = new BigEndianReader(data);
        int magic = @in.ReadInt(), version = @in.ReadInt();
        if (magic != unchecked((int) 0xCECECECE) && magic != unchecked((int) 0xFEEDFEED) || version != 1 && version != 2)
          throw new java.io.IOException("Invalid keystore format");
        int count = @in.ReadInt();
        for (int i = 0; i < count; i++)
        {
          int tag = @in.ReadInt();
          string alias = @in.ReadUtf(@in.ReadUShort());
          @in.ReadLong();
          if (tag == 1)
          {
            @in.ReadBytes(@in.ReadInt());
            int certs = @in.ReadInt();
            for (int c = 0; c < certs; c++)
              ReadCertificate(@in, version);
            loaded[alias.ToLowerInvariant()] = tag;
          }
          else if (tag == 2)
          {
            ReadCertificate(@in, version);
            loaded[alias.ToLowerInvariant()] = tag;
          }
          else if (tag == 3)
            loaded[alias.ToLowerInvariant()] = new JavaSerializedReader(@in).ReadObject();
          else
            throw new java.io.IOException("Unrecognized keystore entry: " + tag);
        }
        if (password != null)
        {
          int end = @in.Position;
          byte[] expected = @in.ReadBytes(20);
          using var sha1 = IncrementalHash.CreateHash(HashAlgorithmName.SHA1);
          foreach (char c in password)
            sha1.AppendData(new[] { (byte) (c >> 8), (byte) c });
          sha1.AppendData(global::System.Text.Encoding.UTF8.GetBytes("Mighty Aphrodite"));
          sha1.AppendData(data, 0, end);
          if (!CryptographicOperations.FixedTimeEquals(sha1.GetHashAndReset(), expected))
            throw new java.io.IOException("Keystore was tampered with, or password was incorrect", new UnrecoverableKeyException("Password verification failed"));
        }
      }
      entries = loaded;
    }

    private static void ReadCertificate(BigEndianReader @in, int version)
    {
      if (version == 2)
        @in.ReadUtf(@in.ReadUShort());
      @in.ReadBytes(@in.ReadInt());
    }

    public Key getKey(string alias, char[] password)
    {
      if (entries == null)
        throw new KeyStoreException("Uninitialized keystore");
      if (!entries.TryGetValue(alias.ToLowerInvariant(), out object entry) || entry is int tag && tag == 2)
        return null;
      // Java decrypts and returns private keys; this stub throws instead.
      if (!(entry is JavaSerializedReader.JavaObject sealedKey))
        throw new UnrecoverableKeyException("private key entries are not read by this stand-in");
      if (password == null)
        throw new UnrecoverableKeyException("Password must not be null");
      byte[] content;
      try
      {
        content = Unseal(sealedKey, password);
      }
      catch (CryptographicException e)
      {
        throw new UnrecoverableKeyException("Given final block not properly padded: " + e.Message);
      }
      var key = new JavaSerializedReader(new BigEndianReader(content)).ReadObject() as JavaSerializedReader.JavaObject;
      byte[] raw = (key?["encoded"] ?? key?["key"]) as byte[];
      if (raw == null)
        throw new UnrecoverableKeyException("not a secret key: " + key?.ClassName);
      return new javax.crypto.spec.SecretKeySpec(raw, (string) key["algorithm"] ?? "DESede");
    }

    /// <summary>Decrypts a sealed key: PBEWithMD5AndTripleDES, salt and iteration count from its DER parameters.</summary>
    private static byte[] Unseal(JavaSerializedReader.JavaObject sealedKey, char[] password)
    {
      byte[] parameters = (byte[]) sealedKey["encodedParams"];
      int pos = 2 + (parameters[1] > 0x80 ? parameters[1] - 0x80 : 0);
      byte[] salt = new byte[parameters[pos + 1]];
      global::System.Array.Copy(parameters, pos + 2, salt, 0, salt.Length);
      pos += 2 + salt.Length;
      int iterations = 0;
      for (int i = 0; i < parameters[pos + 1]; i++)
        iterations = iterations << 8 | parameters[pos + 2 + i];

      byte[] passwordBytes = new byte[password.Length];
      for (int i = 0; i < password.Length; i++)
        passwordBytes[i] = (byte) (password[i] & 0x7f);
      int same = 0;
      while (same < 4 && salt[same] == salt[same + 4])
        same++;
      if (same == 4)
      {
        for (int i = 0; i < 2; i++)
        {
          byte tmp = salt[i];
          salt[i] = salt[3 - i];
          salt[3 - 1] = tmp;
        }
      }
      byte[] derived = new byte[32];
      for (int half = 0; half < 2; half++)
      {
        byte[] toBeHashed = new byte[4];
        global::System.Array.Copy(salt, half * 4, toBeHashed, 0, 4);
        for (int j = 0; j < iterations; j++)
          toBeHashed = MD5.HashData(Concat(toBeHashed, passwordBytes));
        global::System.Array.Copy(toBeHashed, 0, derived, half * 16, 16);
      }
      using TripleDES des = TripleDES.Create();
      des.Key = derived[..24];
      return des.DecryptCbc((byte[]) sealedKey["encryptedContent"], derived[24..], PaddingMode.PKCS7);
    }

    private static byte[] Concat(byte[] a, byte[] b)
    {
      byte[] result = new byte[a.Length + b.Length];
      a.CopyTo(result, 0);
      b.CopyTo(result, a.Length);
      return result;
    }
  }
}
