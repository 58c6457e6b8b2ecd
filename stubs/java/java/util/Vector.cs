// Stand-in for java.util.Vector: a synchronized growable array.
namespace java.util
{
  /// <summary>
  /// Members inherited from ArrayList, such as add, get, set and size, take no lock, unlike Java's
  /// Vector, whose methods are all synchronized.
  /// </summary>
  [global::System.Serializable]
  public class Vector : ArrayList
  {
    public Vector() { }
    public Vector(int initialCapacity) { }
    public Vector(int initialCapacity, int capacityIncrement) { }

    public virtual void setElementAt(object obj, int index) { lock (items) items[index] = obj; }
    public virtual void trimToSize() { lock (items) items.TrimExcess(); }
    public virtual Enumeration elements() => new ArrayList.ListIterator(items);

    public virtual void addElement(object obj) { lock (items) items.Add(obj); }
    public virtual object elementAt(int index) { lock (items) return items[index]; }
    public virtual bool removeElement(object obj) { lock (items) return items.Remove(obj); }
    public virtual void removeAllElements() { lock (items) items.Clear(); }
    public virtual bool isEmpty() => size() == 0;
    public virtual void removeElementAt(int index) { lock (items) items.RemoveAt(index); }
    public virtual void copyInto(object[] anArray) { lock (items) items.CopyTo(anArray, 0); }
    public virtual object firstElement() { lock (items) return items.Count > 0 ? items[0] : throw new NoSuchElementException(); }

    /// <summary>Grows with nulls or cuts the vector to the given size.</summary>
    public virtual void setSize(int newSize)
    {
      lock (items)
      {
        if (newSize < items.Count) items.RemoveRange(newSize, items.Count - newSize);
        while (items.Count < newSize) items.Add(null);
      }
    }
  }
}
