// Stand-in for IKVM.Runtime.ByteCodeHelper: maps a caught .NET exception to the Java exception type a catch wants.
namespace IKVM.Runtime
{
  public static class ByteCodeHelper
  {
    public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

    public static T MapException<T>(global::System.Exception x, MapFlags mode) where T : global::System.Exception
    {
      global::System.Exception mapped = x;
      if (mode != MapFlags.NoRemapping)
      {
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
