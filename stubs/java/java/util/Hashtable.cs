// Stand-in for java.util.Hashtable: keys compared by Java equals/hashCode (null keys and values refused).
namespace java.util
{
  public class Hashtable : java.lang.Object, Map
  {
    private readonly global::System.Collections.Generic.Dictionary<object, object> map = new global::System.Collections.Generic.Dictionary<object, object>();
    private readonly global::System.Collections.Generic.List<object> order = new global::System.Collections.Generic.List<object>();

    public Hashtable() { }
    public Hashtable(int initialCapacity) { }

    public virtual object get(object key)
    {
      if (key == null)
        throw new java.lang.NullPointerException();
      return map.TryGetValue(key, out object value) ? value : null;
    }

    public virtual object put(object key, object value)
    {
      if (key == null || value == null)
        throw new java.lang.NullPointerException();
      object old = get(key);
      if (old == null)
        order.Add(key);
      map[key] = value;
      return old;
    }

    public virtual int size() => map.Count;

    /// <summary>
    /// Keys come in insertion order here; Java's Hashtable gives them in its bucket order.
    /// </summary>
    public virtual Enumeration keys() => new ArrayList.ListIterator(order.ToArray());

    public virtual Enumeration elements() => new ArrayList.ListIterator(order.ConvertAll(k => map[k]));

    /// <summary>
    /// A null key throws .NET's ArgumentNullException here, where Java throws NullPointerException.
    /// </summary>
    public virtual bool containsKey(object key) => map.ContainsKey(key);

    public virtual object remove(object key)
    {
      if (!map.TryGetValue(key, out object old))
        return null;
      map.Remove(key);
      order.Remove(key);
      return old;
    }

    public virtual Set keySet() => new KeySet(order);

    private sealed class KeySet : java.lang.Object, Set
    {
      private readonly global::System.Collections.Generic.List<object> keys;
      internal KeySet(global::System.Collections.Generic.List<object> keys) => this.keys = keys;
      public int size() => keys.Count;
      public Iterator iterator() => new ArrayList.ListIterator(keys);
      public bool add(object o) => throw new java.lang.UnsupportedOperationException();
    }

    public virtual void clear()
    {
      map.Clear();
      order.Clear();
    }
  }
}
