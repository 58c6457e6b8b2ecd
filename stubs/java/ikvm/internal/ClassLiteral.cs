// Stand-in for IKVM's ikvm.internal.ClassLiteral<T>: the java.lang.Class of a .NET type.
namespace ikvm.@internal
{
  public static class ClassLiteral<T>
  {
    public static java.lang.Class Value => java.lang.Class.of(typeof(T));
  }
}
