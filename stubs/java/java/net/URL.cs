// Stand-in for java.net.URL: an absolute address whose connection is made with HttpClient.
namespace java.net
{
  public sealed class URL : java.lang.Object
  {
    private readonly global::System.Uri uri;

    public URL(string spec)
    {
      if (spec == null || !global::System.Uri.TryCreate(spec, global::System.UriKind.Absolute, out uri))
        throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec);
      // Java also accepts ftp, jar and mailto.
      if (uri.Scheme != "http" && uri.Scheme != "https" && uri.Scheme != "file")
        throw new MalformedURLException("unknown protocol: " + uri.Scheme);
    }

    public java.io.InputStream openStream() => uri.IsFile ? new java.io.FileInputStream(uri.LocalPath) : openConnection().getInputStream();

    /// <summary>
    /// File URLs get the HTTP connection too, unlike Java.
    /// </summary>
    public URLConnection openConnection() => new URLConnection(uri);

    public override string toString() => uri.OriginalString;
  }
}
