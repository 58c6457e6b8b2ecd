// Stand-in for java.lang.StringBuilder (Java 5), the unsynchronized twin of StringBuffer, over System.Text.StringBuilder.
namespace java.lang
{
  public sealed class StringBuilder : Object
  {
    private readonly global::System.Text.StringBuilder sb;

    public StringBuilder() => sb = new global::System.Text.StringBuilder();
    public StringBuilder(int capacity) => sb = new global::System.Text.StringBuilder(capacity);
    public StringBuilder(string str) => sb = new global::System.Text.StringBuilder(str);

    public StringBuilder append(string str) { sb.Append(str ?? "null"); return this; }
    public StringBuilder append(object obj) { sb.Append(String.valueOf(obj)); return this; }
    public StringBuilder append(char c) { sb.Append(c); return this; }
    public StringBuilder append(char[] str) { sb.Append(str); return this; }
    public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
    public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
    public StringBuilder append(bool b) { sb.Append(String.valueOf(b)); return this; }

    public StringBuilder append(double d) { sb.Append(Double.toString(d)); return this; }
    public StringBuilder append(char[] str, int offset, int len) { sb.Append(str, offset, len); return this; }
    public StringBuilder insert(int offset, string str) { sb.Insert(offset, str ?? "null"); return this; }
    public StringBuilder insert(int offset, char c) { sb.Insert(offset, c); return this; }
    public char charAt(int index) => sb[index];
    public void setCharAt(int index, char ch) => sb[index] = ch;
    public void setLength(int newLength) { if (newLength < sb.Length) sb.Length = newLength; else sb.Append('\0', newLength - sb.Length); }
    /// <summary>
    /// This reverses raw chars, so a surrogate pair comes out swapped and broken, while Java's
    /// reverse keeps each pair in its original order.
    /// </summary>
    public StringBuilder reverse() { char[] c = sb.ToString().ToCharArray(); global::System.Array.Reverse(c); sb.Clear().Append(c); return this; }

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public int length() => sb.Length;

    public override string toString() => sb.ToString();
  }
}
