// Stand-in for java.lang.InterruptedException: a waiting thread was interrupted.
namespace java.lang
{
  [global::System.Serializable]
  public class InterruptedException : Exception
  {
    public InterruptedException() { }
    public InterruptedException(string message) : base(message) { }
    protected InterruptedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
  }
}
