/*
 * Maps an integer error code plus detail text to a message string.
 */
namespace oracle.net.ns
{
  public interface Message
  {
    string getMessage(int errorCode, string detail);
  }
}
