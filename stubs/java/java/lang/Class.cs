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

    public override string toString() => (type.IsInterface ? "interface " : "class ") + getName();
  }
}
