// Stand-in for IKVM's ikvm.internal.Serialization: .NET serialization of a Java-serializable object,
// each non-[NonSerialized] instance field written to / read from the SerializationInfo by name.
using System.Reflection;
using System.Runtime.Serialization;

namespace ikvm.@internal
{
  public static class Serialization
  {
    private static global::System.Collections.Generic.IEnumerable<FieldInfo> Fields(object obj)
    {
      for (global::System.Type t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
          if (!f.IsNotSerialized)
            yield return f;
    }

    public static void writeObject(object obj, SerializationInfo info)
    {
      foreach (FieldInfo f in Fields(obj))
        info.AddValue(f.DeclaringType.FullName + "." + f.Name, f.GetValue(obj), f.FieldType);
    }

    public static void readObject(object obj, SerializationInfo info)
    {
      foreach (FieldInfo f in Fields(obj))
        f.SetValue(obj, info.GetValue(f.DeclaringType.FullName + "." + f.Name, f.FieldType));
    }
  }
}
