// Stand-in for IKVM.Attributes.NonNestedOuterClassAttribute: names the Java outer class of a type compiled unnested.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All)]
  public sealed class NonNestedOuterClassAttribute : global::System.Attribute
  {
    public NonNestedOuterClassAttribute(string outerClassName) { }
  }
}
