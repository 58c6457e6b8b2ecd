// Stand-in for BouncyCastle's org.bouncycastle.jce.provider.BouncyCastleProvider: the provider named "BC".
namespace org.bouncycastle.jce.provider
{
  public sealed class BouncyCastleProvider : java.security.Provider
  {
    public BouncyCastleProvider() : base("BC", 1.0, "BouncyCastle Security Provider (stand-in: algorithms done by .NET)") { }
  }
}
