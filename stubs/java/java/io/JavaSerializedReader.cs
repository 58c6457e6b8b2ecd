// Part of the java.io stand-in: reads one object written by Java object serialization (the
// stream format the JCEKS key store embeds for its secret-key entries) into class name + field values.
namespace java.io
{
  internal sealed class JavaSerializedReader
  {
    internal sealed class JavaObject
    {
      internal string ClassName;
      internal readonly global::System.Collections.Generic.Dictionary<string, object> Fields = new global::System.Collections.Generic.Dictionary<string, object>();
      internal object this[string field] => Fields.TryGetValue(field, out object value) ? value : null;
    }

    internal sealed class JavaEnum
    {
      internal string ClassName, Constant;
    }

    private sealed class ClassDesc
    {
      internal string Name;
      internal byte Flags;
      internal readonly global::System.Collections.Generic.List<(char Type, string Name)> Fields = new global::System.Collections.Generic.List<(char, string)>();
      internal ClassDesc Super;
    }

    private readonly BigEndianReader @in;
    private readonly global::System.Collections.Generic.List<object> handles = new global::System.Collections.Generic.List<object>();

    internal JavaSerializedReader(BigEndianReader @in)
    {
      this.@in = @in;
      if (@in.ReadUShort() != 0xACED || @in.ReadUShort() != 5)
        throw new StreamCorruptedException("invalid stream header");
    }

    internal object ReadObject()
    {
      byte tc = @in.ReadByte();
      switch (tc)
      {
        case 0x70: return null;
        case 0x71: return handles[@in.ReadInt() - 0x7E0000];
        case 0x72: case 0x7D: return ReadClassDesc(tc);
        case 0x74: return NewHandle(@in.ReadUtf(@in.ReadUShort()));
        case 0x7C: return NewHandle(@in.ReadUtf((int) @in.ReadLong()));
        case 0x73:
        {
          ClassDesc desc = (ClassDesc) ReadObject();
          var obj = new JavaObject { ClassName = desc.Name };
          NewHandle(obj);
          var chain = new global::System.Collections.Generic.List<ClassDesc>();
          for (ClassDesc d = desc; d != null; d = d.Super)
            chain.Insert(0, d);
          foreach (ClassDesc d in chain)
          {
            if ((d.Flags & 0x04) != 0)
            {
              SkipAnnotation();
              continue;
            }
            foreach (var field in d.Fields)
              obj.Fields[field.Name] = ReadValue(field.Type);
            if ((d.Flags & 0x01) != 0)
              SkipAnnotation();
          }
          return obj;
        }
        case 0x75:
        {
          ClassDesc desc = (ClassDesc) ReadObject();
          int handle = handles.Count;
          NewHandle(null);
          int size = @in.ReadInt();
          char type = desc.Name[1];
          object array;
          if (type == 'B')
            array = @in.ReadBytes(size);
          else
          {
            var values = new object[size];
            for (int i = 0; i < size; i++)
              values[i] = ReadValue(type);
            array = values;
          }
          handles[handle] = array;
          return array;
        }
        case 0x7E:
        {
          ClassDesc desc = (ClassDesc) ReadObject();
          var value = new JavaEnum { ClassName = desc.Name };
          NewHandle(value);
          value.Constant = (string) ReadObject();
          return value;
        }
        default:
          throw new StreamCorruptedException("invalid type code: " + tc.ToString("X2"));
      }
    }

    private object ReadObjectAfter(byte tc)
    {
      @in.Unread();
      return ReadObject();
    }

    private object NewHandle(object value)
    {
      handles.Add(value);
      return value;
    }

    private ClassDesc ReadClassDesc(byte tc)
    {
      var desc = new ClassDesc();
      if (tc == 0x7D)
      {
        NewHandle(desc);
        int count = @in.ReadInt();
        for (int i = 0; i < count; i++)
          @in.ReadUtf(@in.ReadUShort());
        SkipAnnotation();
        desc.Super = (ClassDesc) ReadObject();
        return desc;
      }
      desc.Name = @in.ReadUtf(@in.ReadUShort());
      @in.ReadLong();
      NewHandle(desc);
      desc.Flags = @in.ReadByte();
      int fields = @in.ReadUShort();
      for (int i = 0; i < fields; i++)
      {
        char type = (char) @in.ReadByte();
        string name = @in.ReadUtf(@in.ReadUShort());
        if (type == 'L' || type == '[')
          ReadObject();
        desc.Fields.Add((type, name));
      }
      SkipAnnotation();
      desc.Super = (ClassDesc) ReadObject();
      return desc;
    }

    private object ReadValue(char type)
    {
      switch (type)
      {
        case 'B': return (sbyte) @in.ReadByte();
        case 'Z': return @in.ReadByte() != 0;
        case 'C': return (char) @in.ReadUShort();
        case 'S': return (short) @in.ReadUShort();
        case 'I': return @in.ReadInt();
        case 'F': return global::System.BitConverter.Int32BitsToSingle(@in.ReadInt());
        case 'J': return @in.ReadLong();
        case 'D': return global::System.BitConverter.Int64BitsToDouble(@in.ReadLong());
        default: return ReadObject();
      }
    }

    private void SkipAnnotation()
    {
      while (true)
      {
        byte tc = @in.ReadByte();
        if (tc == 0x78)
          return;
        if (tc == 0x77)
          @in.ReadBytes(@in.ReadByte());
        else if (tc == 0x7A)
          @in.ReadBytes(@in.ReadInt());
        else
          ReadObjectAfter(tc);
      }
    }
  }
}
