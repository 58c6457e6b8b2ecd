// Stand-in for java.net.URLConnection (the HTTP kind): what is written to the output stream is
// sent when the input stream is asked for (POST when output was enabled, else GET).
namespace java.net
{
  public class URLConnection : java.lang.Object
  {
    private static readonly global::System.Net.Http.HttpClient client = new global::System.Net.Http.HttpClient();
    private readonly global::System.Uri uri;
    private readonly global::System.Collections.Generic.Dictionary<string, string> properties = new global::System.Collections.Generic.Dictionary<string, string>(global::System.StringComparer.OrdinalIgnoreCase);
    private java.io.ByteArrayOutputStream output;
    private java.io.InputStream input;
    private bool doOutput;

    internal URLConnection(global::System.Uri uri) => this.uri = uri;

    /// <summary>
    /// Ignored here; Java stores the flag.
    /// </summary>
    public virtual void setDoInput(bool doinput) { }
    public virtual void setDoOutput(bool dooutput) => doOutput = dooutput;
    /// <summary>
    /// Ignored here; Java stores the flag.
    /// </summary>
    public virtual void setUseCaches(bool usecaches) { }
    public virtual void setRequestProperty(string key, string value) => properties[key] = value;

    public virtual java.io.OutputStream getOutputStream()
    {
      // Once input has been read, Java throws ProtocolException here; this stub still returns the
      // buffer, and later writes to it are never sent.
      if (!doOutput)
        throw new java.net.ProtocolException("cannot write to a URLConnection if doOutput=false - call setDoOutput(true)");
      return output ??= new java.io.ByteArrayOutputStream();
    }

    public virtual java.io.InputStream getInputStream()
    {
      if (input != null)
        return input;
      bool post = output != null;
      var request = new global::System.Net.Http.HttpRequestMessage(post ? global::System.Net.Http.HttpMethod.Post : global::System.Net.Http.HttpMethod.Get, uri);
      if (post)
      {
        request.Content = new global::System.Net.Http.ByteArrayContent(output.toByteArray());
        request.Content.Headers.TryAddWithoutValidation("Content-Type", properties.TryGetValue("Content-Type", out string type) ? type : "application/x-www-form-urlencoded");
      }
      foreach (var property in properties)
        if (!property.Key.Equals("Content-Type", global::System.StringComparison.OrdinalIgnoreCase))
          request.Headers.TryAddWithoutValidation(property.Key, property.Value);
      try
      {
        var response = client.Send(request);
        // Any status from 400 up gives a plain IOException here; Java's HTTP connection throws
        // FileNotFoundException for 404 and 410.
        if ((int) response.StatusCode >= 400)
          throw new java.io.IOException("Server returned HTTP response code: " + (int) response.StatusCode + " for URL: " + uri.OriginalString);
        var body = new global::System.IO.MemoryStream();
        response.Content.ReadAsStream().CopyTo(body);
        body.Position = 0;
        return input = java.io.InputStream.of(body);
      }
      catch (global::System.Net.Http.HttpRequestException e)
      {
        throw new java.io.IOException(e.Message, e);
      }
    }
  }
}
