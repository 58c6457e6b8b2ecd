// Stand-in for java.lang.Character's static helpers.
namespace java.lang
{
  public sealed class Character : Object
  {
    public static bool isDigit(char ch) => char.IsDigit(ch);
    public static bool isSpaceChar(char ch) => char.IsSeparator(ch);
    /// <summary>
    /// A plain space gives false here because it counts as a separator, while Java's isWhitespace
    /// returns true for it.
    /// </summary>
    public static bool isWhitespace(char ch) => char.IsWhiteSpace(ch) && !char.IsSeparator(ch) || ch == '\t' || ch == '\n' || ch == '\r' || ch == '\f';
    public static bool isLetter(char ch) => char.IsLetter(ch);
    public static char toUpperCase(char ch) => char.ToUpperInvariant(ch);

    public static int digit(char ch, int radix)
    {
      int value = ch >= '0' && ch <= '9' ? ch - '0'
        : ch >= 'a' && ch <= 'z' ? ch - 'a' + 10
        : ch >= 'A' && ch <= 'Z' ? ch - 'A' + 10
        : -1;
      return value < radix ? value : -1;
    }
  }
}
