// Stand-in for java.lang.Object (Java class library as IKVM shaped it): a class the converted code extends.
namespace java.lang
{
  public class Object
  {
    public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());

    public virtual bool equals(object obj) => ReferenceEquals(this, obj);

    public virtual int hashCode() => global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

    public Class getClass() => Class.of(GetType());

    /// <summary>IKVM's form of getClass() for any .NET object.</summary>
    public static Class instancehelper_getClass(object obj) => Class.of(obj.GetType());

    public static string instancehelper_toString(object obj) => obj is Object o ? o.toString() : obj.GetType().FullName + "@" + Integer.toHexString(obj.GetHashCode());

    public static bool instancehelper_equals(object obj, object other) => obj.Equals(other);

    public static int instancehelper_hashCode(object obj) => obj.GetHashCode();

    public override string ToString() => toString();

    public override bool Equals(object obj) => equals(obj);

    public override int GetHashCode() => hashCode();

    /// <summary>IKVM's form of Object.wait(long) on any object: the caller holds its monitor (lock).</summary>
    public static void instancehelper_wait(object obj, long timeout)
    {
      try
      {
        if (timeout == 0) global::System.Threading.Monitor.Wait(obj);
        else global::System.Threading.Monitor.Wait(obj, global::System.TimeSpan.FromMilliseconds(timeout));
      }
      catch (global::System.Threading.ThreadInterruptedException)
      {
        throw new InterruptedException();
      }
    }

    public static void instancehelper_notify(object obj) => global::System.Threading.Monitor.Pulse(obj);
  }
}
