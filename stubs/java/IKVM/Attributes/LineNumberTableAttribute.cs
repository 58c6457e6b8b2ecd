// Stand-in for IKVM.Attributes.LineNumberTableAttribute: the Java source line table of a method.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method)]
  public sealed class LineNumberTableAttribute : global::System.Attribute
  {
    public LineNumberTableAttribute(ushort lineNumber) { }
    public LineNumberTableAttribute(byte[] table) { }
  }
}
