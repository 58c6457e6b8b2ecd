// Stand-in for IKVM.Attributes.SourceFileAttribute: the Java source file a class came from.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
  public sealed class SourceFileAttribute : global::System.Attribute
  {
    public SourceFileAttribute(string file) { }
  }
}
