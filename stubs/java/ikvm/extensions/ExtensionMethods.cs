// Stand-in for IKVM's ikvm.extensions.ExtensionMethods: Java's Throwable methods on any .NET exception.
namespace ikvm.extensions
{
  public static class ExtensionMethods
  {
    public static void printStackTrace(this global::System.Exception e) => java.lang.Throwable.instancehelper_printStackTrace(e);
  }
}
