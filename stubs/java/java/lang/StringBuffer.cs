// Stand-in for java.lang.StringBuffer over System.Text.StringBuilder.
namespace java.lang
{
  /// <summary>
  /// No method here takes a lock, unlike Java's synchronized StringBuffer.
  /// </summary>
  public sealed class StringBuffer : Object
  {
    private readonly global::System.Text.StringBuilder sb;

    public StringBuffer() => sb = new global::System.Text.StringBuilder();
    public StringBuffer(int capacity) => sb = new global::System.Text.StringBuilder(capacity);
    public StringBuffer(string str) => sb = new global::System.Text.StringBuilder(str);

    public StringBuffer append(string str) { sb.Append(str ?? "null"); return this; }
    public StringBuffer append(object obj) { sb.Append(String.valueOf(obj)); return this; }
    public StringBuffer append(char c) { sb.Append(c); return this; }
    public StringBuffer append(char[] str) { sb.Append(str); return this; }
    public StringBuffer append(int i) { sb.Append(String.valueOf(i)); return this; }
    public StringBuffer append(long l) { sb.Append(String.valueOf(l)); return this; }
    public StringBuffer append(bool b) { sb.Append(String.valueOf(b)); return this; }

    public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }
    public StringBuffer append(char[] str, int offset, int len) { sb.Append(str, offset, len); return this; }
    public StringBuffer insert(int offset, string str) { sb.Insert(offset, str ?? "null"); return this; }
    public StringBuffer insert(int offset, char c) { sb.Insert(offset, c); return this; }
    public char charAt(int index) => sb[index];
    public void setCharAt(int index, char ch) => sb[index] = ch;
    public void setLength(int newLength) { if (newLength < sb.Length) sb.Length = newLength; else sb.Append('\0', newLength - sb.Length); }
    /// <summary>
    /// This reverses raw chars, so a surrogate pair comes out swapped, while Java's reverse keeps
    /// each pair in order.
    /// </summary>
    public StringBuffer reverse() { char[] c = sb.ToString().ToCharArray(); global::System.Array.Reverse(c); sb.Clear().Append(c); return this; }

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public int length() => sb.Length;

    public override string toString() => sb.ToString();
  }
}
