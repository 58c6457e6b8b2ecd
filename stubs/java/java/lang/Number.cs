// Stand-in for java.lang.Number.
namespace java.lang
{
  [global::System.Serializable]
  public abstract class Number : Object
  {
    public abstract int intValue();
    public abstract long longValue();
    /// <summary>
    /// Abstract in Java; here narrows doubleValue().
    /// </summary>
    public virtual float floatValue() => (float) doubleValue();
    public abstract double doubleValue();

    public virtual byte byteValue() => (byte) intValue();
    public virtual short shortValue() => (short) intValue();
  }
}
