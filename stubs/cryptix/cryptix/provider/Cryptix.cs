// Stand-in for Cryptix's cryptix.provider.Cryptix: the provider named "Cryptix".
namespace cryptix.provider
{
  public sealed class Cryptix : java.security.Provider
  {
    public Cryptix() : base("Cryptix", 3.2, "Cryptix JCE provider (stand-in: ciphers done by .NET)") { }
  }
}
