// Stand-in for java.lang.Class: one instance per .NET type, named as Java names it.
using System.Collections.Concurrent;

namespace java.lang
{
  public sealed class Class : Object
  {
    private static readonly ConcurrentDictionary<global::System.Type, Class> classes = new ConcurrentDictionary<global::System.Type, Class>();
    private readonly global::System.Type type;

    private Class(global::System.Type type) => this.type = type;

    internal static Class of(global::System.Type type) => classes.GetOrAdd(type, t => new Class(t));

    public string getName() => type.FullName.Replace('+', '$');

    /// <summary>
    /// A resource beside the program: an absolute name ("/a/b.glb") is looked up under the
    /// application's base directory, a relative one under the class's package path there.
    /// </summary>
    public java.net.URL getResource(string name)
    {
      string relative = name.StartsWith("/") ? name.Substring(1) : (type.Namespace ?? "").Replace('.', '/') + "/" + name;
      string path = global::System.IO.Path.Combine(global::System.AppContext.BaseDirectory, relative);
      return global::System.IO.File.Exists(path) ? new java.net.URL(new global::System.Uri(path).AbsoluteUri) : null;
    }

    public bool isInstance(object obj) => obj != null && type.IsInstanceOfType(obj);

    /// <summary>The class of a loaded type by its Java name (nested types written with '$').</summary>
    public static Class forName(string name)
    {
      string clr = name.Replace('$', '+');
      foreach (global::System.Reflection.Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
      {
        global::System.Type t = a.GetType(clr);
        if (t != null) return of(t);
      }
      throw new ClassNotFoundException(name);
    }

    public object newInstance() => global::System.Activator.CreateInstance(type);

    public override string toString() => (type.IsInterface ? "interface " : "class ") + getName();

    public bool isPrimitive() => type.IsPrimitive;
  }
}
