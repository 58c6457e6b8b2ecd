// Stand-in for IKVM.Runtime.ByteCodeHelper: maps a caught .NET exception to the Java exception type a catch wants.
namespace IKVM.Runtime
{
  public static class ByteCodeHelper
  {
    public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

    public static void arraycopy_primitive_1(global::System.Array src, int srcPos, global::System.Array dest, int destPos, int length) => java.lang.System.arraycopy(src, srcPos, dest, destPos, length);
    public static void arraycopy_primitive_2(global::System.Array src, int srcPos, global::System.Array dest, int destPos, int length) => java.lang.System.arraycopy(src, srcPos, dest, destPos, length);
    public static void arraycopy_primitive_4(global::System.Array src, int srcPos, global::System.Array dest, int destPos, int length) => java.lang.System.arraycopy(src, srcPos, dest, destPos, length);
    public static void arraycopy_primitive_8(global::System.Array src, int srcPos, global::System.Array dest, int destPos, int length) => java.lang.System.arraycopy(src, srcPos, dest, destPos, length);
    public static void arraycopy(object src, int srcPos, object dest, int destPos, int length) => java.lang.System.arraycopy(src, srcPos, dest, destPos, length);

    /// <summary>Java's double-to-int: NaN is 0, out-of-range values saturate.</summary>
    public static int d2i(double d) => double.IsNaN(d) ? 0 : d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int) d;
    public static long d2l(double d) => double.IsNaN(d) ? 0 : d >= long.MaxValue ? long.MaxValue : d <= long.MinValue ? long.MinValue : (long) d;
    public static int f2i(float f) => d2i(f);

    /// <summary>A multi-dimensional Java array: nested .NET arrays of the given lengths.</summary>
    public static object multianewarray(global::System.RuntimeTypeHandle typeHandle, params int[] lengths) => make(global::System.Type.GetTypeFromHandle(typeHandle), lengths, 0);

    private static global::System.Array make(global::System.Type arrayType, int[] lengths, int level)
    {
      global::System.Type element = arrayType.GetElementType();
      var array = global::System.Array.CreateInstance(element, lengths[level]);
      if (level + 1 < lengths.Length)
        for (int i = 0; i < lengths[level]; i++)
          array.SetValue(make(element, lengths, level + 1), i);
      return array;
    }

    public static T MapException<T>(global::System.Exception x, MapFlags mode) where T : global::System.Exception
    {
      global::System.Exception mapped = x;
      if (mode != MapFlags.NoRemapping)
      {
        // Only these .NET types become Java exceptions, and any other exception passes through
        // unmapped. IKVM's own mapping covers more cases, such as ArrayTypeMismatchException to
        // ArrayStoreException.
        switch (x)
        {
          case global::System.NullReferenceException _: mapped = new java.lang.NullPointerException(x.Message, x); break;
          case global::System.InvalidCastException _: mapped = new java.lang.ClassCastException(x.Message, x); break;
          case global::System.IndexOutOfRangeException _: mapped = new java.lang.ArrayIndexOutOfBoundsException(x.Message, x); break;
          case global::System.DivideByZeroException _: mapped = new java.lang.ArithmeticException("/ by zero", x); break;
          case global::System.ArgumentOutOfRangeException _: mapped = new java.lang.IndexOutOfBoundsException(x.Message, x); break;
          case global::System.IO.EndOfStreamException _: mapped = new java.io.EOFException(x.Message, x); break;
          case global::System.IO.FileNotFoundException _: mapped = new java.io.FileNotFoundException(x.Message, x); break;
          case global::System.IO.IOException _: mapped = new java.io.IOException(x.Message, x); break;
        }
      }
      return mapped as T;
    }
  }
}
