// Stand-in for java.util.Stack: a last-in first-out Vector.
namespace java.util
{
  [global::System.Serializable]
  public class Stack : Vector
  {
    public Stack() { }

    public virtual bool empty() => size() == 0;

    public virtual object push(object item) { addElement(item); return item; }

    public virtual object peek() { lock (items) return items.Count > 0 ? items[items.Count - 1] : throw new EmptyStackException(); }

    public virtual object pop()
    {
      lock (items)
      {
        object top = peek();
        items.RemoveAt(items.Count - 1);
        return top;
      }
    }
  }
}
