// Stand-in for IKVM.Attributes.HideFromReflectionAttribute: marks a member IKVM hides from Java reflection.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class HideFromReflectionAttribute : global::System.Attribute
  {
    public HideFromReflectionAttribute() { }
  }
}
