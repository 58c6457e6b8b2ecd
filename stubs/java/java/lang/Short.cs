// Stand-in for java.lang.Short: a boxed 16-bit value.
namespace java.lang
{
  /// <summary>
  /// Declares no value-based equals, hashCode or toString, unlike java.lang.Short.
  /// </summary>
  public sealed class Short : Number
  {
    private readonly short value;

    public Short(short value) => this.value = value;

    public override short shortValue() => value;
    public override int intValue() => value;
    public override long longValue() => value;
    public override double doubleValue() => value;
  }
}
