// Stand-in for IKVM.Attributes.ThrowsAttribute: the Java exceptions a method declares (its throws clause).
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class ThrowsAttribute : global::System.Attribute
  {
    public ThrowsAttribute(params string[] classes) { }
    public ThrowsAttribute(params global::System.Type[] types) { }
  }
}
