// Stand-in for IKVM.Attributes.ModifiersAttribute: records a member's Java modifiers.
namespace IKVM.Attributes
{
  [global::System.AttributeUsage(global::System.AttributeTargets.All)]
  public sealed class ModifiersAttribute : global::System.Attribute
  {
    public ModifiersAttribute(Modifiers modifiers) => Modifiers = modifiers;
    /// <summary>
    /// The isEnum argument is dropped; unlike IKVM's attribute, this stub keeps no IsEnum to read
    /// back.
    /// </summary>
    public ModifiersAttribute(Modifiers modifiers, bool isEnum) => Modifiers = modifiers;
    public Modifiers Modifiers { get; }
  }
}
