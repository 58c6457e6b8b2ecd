// Stand-in for java.security.Security: the list of installed providers.
namespace java.security
{
  public static class Security
  {
    private static readonly global::System.Collections.Generic.List<Provider> providers = new global::System.Collections.Generic.List<Provider>();

    /// <summary>Adds a provider at the end; returns its 1-based position, or -1 when one of that name is installed.</summary>
    public static int addProvider(Provider provider)
    {
      lock (providers)
      {
        if (providers.Exists(p => p.getName() == provider.getName()))
          return -1;
        providers.Add(provider);
        return providers.Count;
      }
    }
  }
}
