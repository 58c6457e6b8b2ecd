// Stand-in for java.util.BitSet.
namespace java.util
{
  public class BitSet : java.lang.Object
  {
    private global::System.Collections.BitArray bits;

    public BitSet() : this(64) { }

    public BitSet(int nbits) => bits = new global::System.Collections.BitArray(global::System.Math.Max(nbits, 1));

    /// <summary>
    /// A negative index throws .NET's ArgumentOutOfRangeException, not IndexOutOfBoundsException.
    /// </summary>
    public virtual bool get(int bitIndex) => bitIndex < bits.Length && bits[bitIndex];

    public virtual void set(int bitIndex)
    {
      if (bitIndex >= bits.Length)
        bits.Length = bitIndex + 1;
      bits[bitIndex] = true;
    }
  }
}
