// Stand-in for IKVM.Attributes.ImplementsAttribute: the Java interfaces a class implements.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class ImplementsAttribute : global::System.Attribute
  {
    public ImplementsAttribute(params string[] interfaces) { }
  }
}
