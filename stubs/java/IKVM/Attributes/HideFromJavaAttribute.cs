// Stand-in for IKVM.Attributes.HideFromJavaAttribute: marks a member IKVM hides from Java code.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class HideFromJavaAttribute : global::System.Attribute
  {
    public HideFromJavaAttribute() { }
  }
}
