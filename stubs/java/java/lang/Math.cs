// Stand-in for java.lang.Math.
namespace java.lang
{
  public static class Math
  {
    public static double pow(double a, double b) => global::System.Math.Pow(a, b);
  }
}
