// Stand-in for java.lang.Object (Java class library as IKVM shaped it): a class the converted code extends.
namespace java.lang
{
  public class Object
  {
    public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());

    public virtual bool equals(object obj) => ReferenceEquals(this, obj);

    public virtual int hashCode() => global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

    public Class getClass() => Class.of(GetType());

    public override string ToString() => toString();

    public override bool Equals(object obj) => equals(obj);

    public override int GetHashCode() => hashCode();
  }
}
