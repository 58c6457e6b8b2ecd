// Stand-in for java.lang.Character's static helpers.
namespace java.lang
{
  public sealed class Character : Object
  {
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
