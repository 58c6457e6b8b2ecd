// Stand-in for java.net.Socket: a TCP client connection over System.Net.Sockets.TcpClient.
namespace java.net
{
  public class Socket : java.lang.Object
  {
    private readonly global::System.Net.Sockets.TcpClient client;

    public Socket(string host, int port)
    {
      try
      {
        client = new global::System.Net.Sockets.TcpClient(host, port);
      }
      catch (global::System.Net.Sockets.SocketException e)
      {
        // Unknown hosts give a plain IOException here, not Java's UnknownHostException.
        throw new java.io.IOException(e.Message, e);
      }
    }

    public virtual java.io.InputStream getInputStream() => java.io.InputStream.of(client.GetStream());

    public virtual java.io.OutputStream getOutputStream() => java.io.OutputStream.of(client.GetStream());

    public virtual void close() => client.Dispose();
  }
}
