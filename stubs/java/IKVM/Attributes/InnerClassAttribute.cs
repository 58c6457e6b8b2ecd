// Stand-in for IKVM.Attributes.InnerClassAttribute: names the Java inner class a type came from.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All)]
  public sealed class InnerClassAttribute : global::System.Attribute
  {
    public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
  }
}
