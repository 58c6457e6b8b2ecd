// Stand-in for java.net.InetAddress: the local host's name, from System.Net.Dns.
namespace java.net
{
  public class InetAddress : java.lang.Object
  {
    private readonly string hostName;

    private InetAddress(string hostName) => this.hostName = hostName;

    public static InetAddress getLocalHost() => new InetAddress(global::System.Net.Dns.GetHostName());

    public virtual string getHostName() => hostName;
  }
}
