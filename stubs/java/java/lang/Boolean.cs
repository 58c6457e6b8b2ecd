// Stand-in for java.lang.Boolean.
namespace java.lang
{
  /// <summary>
  /// Unlike java.lang.Boolean, this stub does not implement Comparable, so it has no compareTo.
  /// </summary>
  public sealed class Boolean : Object
  {
    public static readonly Boolean TRUE = new Boolean(true);
    public static readonly Boolean FALSE = new Boolean(false);
    private readonly bool value;

    public Boolean(bool value) => this.value = value;

    /// <summary>True only for "true" in any case, as Java parses it.</summary>
    public Boolean(string s) => value = s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase);

    public static Boolean valueOf(bool b) => b ? TRUE : FALSE;

    public static Boolean valueOf(string s) => valueOf(s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase));

    public bool booleanValue() => value;

    /// <summary>IKVM's class-initialization trigger (a renamed __&lt;clinit&gt;).</summary>
    public static void __n3f1040d18b54b1c2cd1e4b5e() { }

    public override bool equals(object obj) => obj is Boolean other && other.value == value;
    public override int hashCode() => value ? 1231 : 1237;
    public override string toString() => value ? "true" : "false";
  }
}
