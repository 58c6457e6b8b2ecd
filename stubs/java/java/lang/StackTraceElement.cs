// Stand-in for java.lang.StackTraceElement: one frame of a stack trace.
namespace java.lang
{
  public sealed class StackTraceElement : Object
  {
    private readonly string declaringClass, methodName, fileName;
    private readonly int lineNumber;

    public StackTraceElement(string declaringClass, string methodName, string fileName, int lineNumber)
    {
      this.declaringClass = declaringClass;
      this.methodName = methodName;
      this.fileName = fileName;
      this.lineNumber = lineNumber;
    }

    /// <summary>
    /// Directories are cut from fileName here, while Java prints fileName as given.
    /// </summary>
    public override string toString() =>
      declaringClass + "." + methodName + "(" + (fileName == null ? "Unknown Source" : global::System.IO.Path.GetFileName(fileName) + (lineNumber > 0 ? ":" + lineNumber : "")) + ")";
  }
}
