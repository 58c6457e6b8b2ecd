/*
 * Declares a transport contract: connect, disconnect, and expose Java input and output streams.
 */
namespace oracle.net.nt
{
  public interface NTAdapter
  {
    void connect();
    
    void disconnect();
    
    java.io.InputStream getInputStream();
    
    java.io.OutputStream getOutputStream();
  }
}
