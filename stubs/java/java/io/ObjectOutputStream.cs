// Stand-in for java.io.ObjectOutputStream: writes an object in Java's serialization stream format,
// its class taken as the .NET class of the same name and its fields as the instance fields that are
// not [NonSerialized] (primitives, strings, arrays and further objects).
using System.Reflection;

namespace java.io
{
  public class ObjectOutputStream : OutputStream
  {
    private readonly OutputStream @out;
    private readonly global::System.Collections.Generic.Dictionary<object, int> handles = new global::System.Collections.Generic.Dictionary<object, int>(global::System.Collections.Generic.ReferenceEqualityComparer.Instance);
    private readonly global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream();

    public ObjectOutputStream(OutputStream @out)
    {
      this.@out = @out;
      buffer.Write(new byte[] { 0xAC, 0xED, 0, 5 });
    }

    // Each object goes on to the underlying stream as soon as it is written, as in Java.
    public virtual void writeObject(object obj) { WriteValue(obj); flush(); }

    /// <summary>
    /// An empty body: Java writes the current class's non-transient fields here, and this stub
    /// writes nothing.
    /// </summary>
    public virtual void defaultWriteObject() { }

    // primitives go out big-endian, as DataOutput writes them
    public virtual void writeInt(int v) => Int(v);
    /// <summary>
    /// Primitive data goes straight into the stream here, while Java wraps it in block-data records
    /// (TC_BLOCKDATA) with a length header.
    /// </summary>
    public virtual void writeLong(long v) => Long(v);
    public virtual void writeShort(int v) => Short(v);
    public virtual void writeByte(int v) => buffer.WriteByte((byte) v);
    public virtual void writeBoolean(bool v) => buffer.WriteByte(v ? (byte) 1 : (byte) 0);
    public virtual void writeUTF(string s) => Utf(s);

    public override void write(int b) => buffer.WriteByte((byte) b);

    public override void flush()
    {
      byte[] bytes = buffer.ToArray();
      @out.write(bytes, 0, bytes.Length);
      buffer.SetLength(0);
      @out.flush();
    }

    public override void close()
    {
      flush();
      @out.close();
    }

    private void Short(int v) { buffer.WriteByte((byte) (v >> 8)); buffer.WriteByte((byte) v); }
    private void Int(int v) { Short(v >> 16); Short(v); }
    private void Long(long v) { Int((int) (v >> 32)); Int((int) v); }
    /// <summary>
    /// This writes plain UTF-8 with no length check. Java writes modified UTF-8, with a null char
    /// as two bytes and supplementary chars as two three-byte surrogates, and throws
    /// UTFDataFormatException over 65535 bytes.
    /// </summary>
    private void Utf(string s) { byte[] b = global::System.Text.Encoding.UTF8.GetBytes(s); Short(b.Length); buffer.Write(b); }

    private bool Reference(object value)
    {
      if (handles.TryGetValue(value, out int handle))
      {
        buffer.WriteByte(0x71);
        Int(0x7E0000 + handle);
        return true;
      }
      handles[value] = handles.Count;
      return false;
    }

    private void WriteValue(object value)
    {
      if (value == null)
      {
        buffer.WriteByte(0x70);
        return;
      }
      if (value is string s)
      {
        if (Reference(s))
          return;
        buffer.WriteByte(0x74);
        Utf(s);
        return;
      }
      if (value is global::System.Array array)
      {
        buffer.WriteByte(0x75);
        ClassDesc(Signature(array.GetType()), new FieldInfo[0], null);
        Reference(array);
        Int(array.Length);
        global::System.Type element = array.GetType().GetElementType();
        foreach (object item in array)
          WriteField(element, item);
        return;
      }
      if (Reference(value))
        return;
      handles.Remove(value);
      buffer.WriteByte(0x73);
      var chain = new global::System.Collections.Generic.List<global::System.Type>();
      for (global::System.Type t = value.GetType(); t != null && t != typeof(object) && t != typeof(java.lang.Object); t = t.BaseType)
        chain.Insert(0, t);
      WriteClassChain(chain, chain.Count - 1);
      handles[value] = handles.Count;
      foreach (global::System.Type t in chain)
        foreach (FieldInfo field in Fields(t))
          WriteField(field.FieldType, field.GetValue(value));
    }

    private void WriteClassChain(global::System.Collections.Generic.List<global::System.Type> chain, int index)
    {
      global::System.Type type = chain[index];
      ClassDesc(type.FullName.Replace('+', '$'), Fields(type), index > 0 ? () => WriteClassChain(chain, index - 1) : (global::System.Action) null);
    }

    private void ClassDesc(string name, FieldInfo[] fields, global::System.Action super)
    {
      buffer.WriteByte(0x72);
      Utf(name);
      // A fixed serialVersionUID of 0, where Java writes the declared one or a hash computed from
      // the class.
      Long(0);
      handles[new object()] = handles.Count;
      buffer.WriteByte(0x02);
      Short(fields.Length);
      foreach (FieldInfo field in fields)
      {
        string sig = Signature(field.FieldType);
        buffer.WriteByte((byte) sig[0]);
        Utf(field.Name);
        if (sig.Length > 1)
          WriteValue(sig);
      }
      buffer.WriteByte(0x78);
      if (super == null)
        buffer.WriteByte(0x70);
      else
        super();
    }

    private static FieldInfo[] Fields(global::System.Type type)
    {
      var fields = new global::System.Collections.Generic.List<FieldInfo>();
      foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        if (!f.IsNotSerialized)
          fields.Add(f);
      fields.Sort((a, b) => a.FieldType.IsPrimitive != b.FieldType.IsPrimitive ? (a.FieldType.IsPrimitive ? -1 : 1) : string.CompareOrdinal(a.Name, b.Name));
      return fields.ToArray();
    }

    private static string Signature(global::System.Type type)
    {
      if (type == typeof(byte) || type == typeof(sbyte)) return "B";
      if (type == typeof(char)) return "C";
      if (type == typeof(short)) return "S";
      if (type == typeof(int)) return "I";
      if (type == typeof(long)) return "J";
      if (type == typeof(float)) return "F";
      if (type == typeof(double)) return "D";
      if (type == typeof(bool)) return "Z";
      if (type.IsArray) return "[" + Signature(type.GetElementType());
      return "L" + (type == typeof(string) ? "java.lang.String" : type.FullName).Replace('.', '/').Replace('+', '$') + ";";
    }

    private void WriteField(global::System.Type type, object value)
    {
      switch (Signature(type)[0])
      {
        case 'B': buffer.WriteByte(global::System.Convert.ToByte(value is sbyte sb ? (byte) sb : value)); break;
        case 'C': Short((char) value); break;
        case 'S': Short((short) value); break;
        case 'I': Int((int) value); break;
        case 'J': Long((long) value); break;
        case 'F': Int(global::System.BitConverter.SingleToInt32Bits((float) value)); break;
        case 'D': Long(global::System.BitConverter.DoubleToInt64Bits((double) value)); break;
        case 'Z': buffer.WriteByte((bool) value ? (byte) 1 : (byte) 0); break;
        default: WriteValue(value); break;
      }
    }
  }
}
