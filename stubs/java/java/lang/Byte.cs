// Stand-in for java.lang.Byte's static parse (signed byte range, as Java).
namespace java.lang
{
  /// <summary>
  /// Extends Object here, while java.lang.Byte extends Number.
  /// </summary>
  public sealed class Byte : Object
  {
    public static sbyte parseByte(string s, int radix)
    {
      int value = Integer.parseInt(s, radix);
      if (value < sbyte.MinValue || value > sbyte.MaxValue)
        throw new NumberFormatException("Value out of range. Value:\"" + s + "\" Radix:" + radix);
      return (sbyte) value;
    }

    private readonly byte value;

    public Byte(byte value) => this.value = value;

    public byte byteValue() => value;
  }
}
