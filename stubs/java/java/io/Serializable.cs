// Stand-in for java.io.Serializable as IKVM shaped it: a "ghost" interface, a struct wrapping the
// object, with the interface (__Interface) that classes implement.
namespace java.io
{
  public struct Serializable
  {
    public interface __Interface { }

    public object __n419d09ce27d40ccf8a2fb2a7;

    public static Serializable Cast(object obj) => new Serializable { __n419d09ce27d40ccf8a2fb2a7 = obj };
  }
}
