// Stand-in for java.lang.Math.
namespace java.lang
{
  /// <summary>
  /// Holds only these few java.lang.Math members, each passed to System.Math; round, random and the
  /// trigonometric functions are absent here.
  /// </summary>
  public static class Math
  {
    public static double pow(double a, double b) => global::System.Math.Pow(a, b);
    public static int min(int a, int b) => global::System.Math.Min(a, b);
    public static long min(long a, long b) => global::System.Math.Min(a, b);
    public static int max(int a, int b) => global::System.Math.Max(a, b);
    public static long max(long a, long b) => global::System.Math.Max(a, b);
    public static int abs(int a) => a < 0 ? -a : a;
    public static long abs(long a) => a < 0 ? -a : a;
    public static float abs(float a) => global::System.Math.Abs(a);
    public static double abs(double a) => global::System.Math.Abs(a);
    public static double log(double a) => global::System.Math.Log(a);
    public static double floor(double a) => global::System.Math.Floor(a);
    public static double ceil(double a) => global::System.Math.Ceiling(a);
    public static double sqrt(double a) => global::System.Math.Sqrt(a);
  }
}
