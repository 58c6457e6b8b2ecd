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

    protected Properties(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }

    /// <summary>The keys of this list and of its defaults, each once.</summary>
    public virtual Enumeration propertyNames()
    {
      var names = new global::System.Collections.Generic.List<object>();
      for (Properties p = this; p != null; p = p.defaults)
        for (Enumeration e = p.keys(); e.hasMoreElements();)
        {
          object k = e.nextElement();
          // Keys that are not strings are kept here, where Java's propertyNames throws
          // ClassCastException.
          if (!names.Contains(k)) names.Add(k);
        }
      return new ArrayList.ListIterator(names.ToArray());
    }

    /// <summary>Prints key=value lines, values over 40 chars cut to 37 and "...".</summary>
    public virtual void list(java.io.PrintStream @out)
    {
      @out.println("-- listing properties --");
      for (Enumeration e = propertyNames(); e.hasMoreElements();)
      {
        string k = (string) e.nextElement();
        string v = getProperty(k) ?? "";
        @out.println(k + "=" + (v.Length > 40 ? v.Substring(0, 37) + "..." : v));
      }
    }
  }
}
