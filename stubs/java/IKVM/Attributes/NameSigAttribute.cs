// Stand-in for IKVM.Attributes.NameSigAttribute: a member's Java name and signature.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class NameSigAttribute : global::System.Attribute
  {
    public NameSigAttribute(string name, string sig) { }
  }
}
