// Stand-in for java.util.Properties: a Hashtable of strings with defaults.
namespace java.util
{
  [global::System.Serializable]
  public class Properties : Hashtable
  {
    protected internal Properties defaults;

    public Properties() { }

    public Properties(Properties defaults) => this.defaults = defaults;

    public virtual string getProperty(string key) => get(key) as string ?? defaults?.getProperty(key);

    public virtual string getProperty(string key, string defaultValue) => getProperty(key) ?? defaultValue;

    public virtual object setProperty(string key, string value) => put(key, value);
  }
}
