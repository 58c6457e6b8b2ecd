// Stand-in for java.util.StringTokenizer: splits a string at any of the delimiter chars.
namespace java.util
{
  public class StringTokenizer : java.lang.Object
  {
    private readonly string[] tokens;
    private int next;

    public StringTokenizer(string str, string delim) =>
      tokens = str.Split(delim.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries);

    public virtual int countTokens() => tokens.Length - next;

    public virtual string nextToken()
    {
      if (next >= tokens.Length) throw new NoSuchElementException();
      return tokens[next++];
    }
  }
}
