// Stand-in for java.io.UTFDataFormatException: malformed or too long modified UTF-8.
namespace java.io
{
  [global::System.Serializable]
  public class UTFDataFormatException : IOException
  {
    public UTFDataFormatException(string message) : base(message) { }
  }
}
