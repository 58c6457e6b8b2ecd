// Stand-in for java.lang.IllegalAccessError (Java class library as IKVM shaped it).
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class IllegalAccessError : Error
  {
    public IllegalAccessError(string message) : base(message) { }
    protected IllegalAccessError(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
