// Stand-in for java.lang.StringBuffer over System.Text.StringBuilder.
namespace java.lang
{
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

    public int length() => sb.Length;

    public override string toString() => sb.ToString();
  }
}
