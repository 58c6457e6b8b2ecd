/*
 * Declares a connection contract: connect with a string and properties, then exchange data through
 * Java streams.
 */
namespace oracle.net.ns
{
  public interface Communication
  {
    java.io.InputStream getInputStream();
    
    java.io.OutputStream getOutputStream();
    
    void sendReset();
    void connect(string str, java.util.Properties p);
    void disconnect();
    void sendBreak();
    
    void setO3logSessionKey(byte[] barr);
  }
}
