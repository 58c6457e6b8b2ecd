// Stand-in for java.util.Collections: a stable sort in natural (Comparable) order.
namespace java.util
{
  public static class Collections
  {
    public static void sort(List list)
    {
      var items = new global::System.Collections.Generic.List<object>();
      for (Iterator i = list.iterator(); i.hasNext();)
        items.Add(i.next());
      object[] sorted = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(items, x => x, Comparer.Natural));
      for (int index = 0; index < sorted.Length; index++)
        list.set(index, sorted[index]);
    }

    private sealed class Comparer : global::System.Collections.Generic.IComparer<object>
    {
      internal static readonly Comparer Natural = new Comparer();
      public int Compare(object a, object b) =>
        a is string s ? string.CompareOrdinal(s, (string) b) : ((java.lang.Comparable) a).compareTo(b);
    }
  }
}
