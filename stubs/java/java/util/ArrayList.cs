// Stand-in for java.util.ArrayList over a .NET list.
namespace java.util
{
  public class ArrayList : java.lang.Object, List
  {
    internal readonly global::System.Collections.Generic.List<object> items = new global::System.Collections.Generic.List<object>();

    public ArrayList() { }

    public ArrayList(Collection c)
    {
      for (Iterator i = c.iterator(); i.hasNext();)
        items.Add(i.next());
    }

    public virtual int size() => items.Count;
    public virtual bool add(object o) { items.Add(o); return true; }
    /// <summary>
    /// An index out of range throws .NET's ArgumentOutOfRangeException here, not Java's
    /// IndexOutOfBoundsException.
    /// </summary>
    public virtual object get(int index) => items[index];
    public virtual object set(int index, object element) { object old = items[index]; items[index] = element; return old; }
    public virtual Iterator iterator() => new ListIterator(items);

    internal sealed class ListIterator : java.lang.Object, Iterator, Enumeration
    {
      private readonly global::System.Collections.Generic.IList<object> list;
      private int cursor;
      internal ListIterator(global::System.Collections.Generic.IList<object> list) => this.list = list;
      public bool hasNext() => cursor < list.Count;
      public object next() => cursor < list.Count ? list[cursor++] : throw new NoSuchElementException();
      public bool hasMoreElements() => hasNext();
      public object nextElement() => next();
    }
  }
}
