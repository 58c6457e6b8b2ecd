// Stand-in for java.util.Random over System.Random.
namespace java.util
{
  public class Random : java.lang.Object
  {
    private readonly global::System.Random random;

    public Random() => random = new global::System.Random();

    /// <summary>
    /// A seeded sequence differs from Java's, which uses its own generator.
    /// </summary>
    public Random(long seed) => random = new global::System.Random((int) (seed ^ (seed >> 32)));

    public virtual int nextInt() => unchecked((int) (uint) random.NextInt64(0, 1L << 32));

    public virtual int nextInt(int bound) => random.Next(bound);
  }
}
