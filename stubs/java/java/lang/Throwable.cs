// Stand-in for java.lang.Throwable: a .NET exception, as IKVM made it, with Java's methods and the
// static instancehelper_* forms IKVM emits for calls on any System.Exception.
using System.Runtime.Serialization;

namespace java.lang
{
  [global::System.Serializable]
  public class Throwable : global::System.Exception
  {
    private readonly string detailMessage;

    public Throwable() { }
    public Throwable(string message) : base(message) => detailMessage = message;
    public Throwable(string message, global::System.Exception cause) : base(message, cause) => detailMessage = message;
    public Throwable(global::System.Exception cause) : this(cause == null ? null : instancehelper_toString(cause), cause) { }
    protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) => detailMessage = base.Message;

    public virtual string getMessage() => detailMessage;
    public virtual string getLocalizedMessage() => getMessage();
    public virtual Throwable getCause() => InnerException as Throwable;
    public virtual string toString()
    {
      string message = getLocalizedMessage();
      return message != null ? Class.of(GetType()).getName() + ": " + message : Class.of(GetType()).getName();
    }
    public virtual void printStackTrace() => instancehelper_printStackTrace(this);
    public virtual StackTraceElement[] getStackTrace() => instancehelper_getStackTrace(this);
    public override string Message => detailMessage ?? base.Message;
    public override string ToString() => toString();

    public static string instancehelper_toString(global::System.Exception e)
    {
      if (e is Throwable t)
        return t.toString();
      return e.Message != null ? e.GetType().FullName + ": " + e.Message : e.GetType().FullName;
    }

    /// <summary>IKVM's hint that the next throw needs no filled-in stack trace (a renamed __&lt;suppressFillInStackTrace&gt;).</summary>
    public static void __n350b49d78442d68bfb57f494() { }

    public static string instancehelper_getMessage(global::System.Exception e) => e is Throwable t ? t.getMessage() : e.Message;

    public static void instancehelper_printStackTrace(global::System.Exception e)
    {
      global::System.Console.Error.WriteLine(instancehelper_toString(e));
      foreach (StackTraceElement element in instancehelper_getStackTrace(e))
        global::System.Console.Error.WriteLine("\tat " + element);
      // Java prints the cause's full trace, then that cause's own cause and any suppressed
      // exceptions; here only the cause's one-line toString is written, one level deep.
      if (e.InnerException != null)
        global::System.Console.Error.WriteLine("Caused by: " + instancehelper_toString(e.InnerException));
    }

    /// <summary>
    /// A .NET exception records frames only when thrown, so a Throwable that was built but never
    /// thrown yields no elements here, while Java fills in frames at construction.
    /// </summary>
    public static StackTraceElement[] instancehelper_getStackTrace(global::System.Exception e)
    {
      var frames = new global::System.Diagnostics.StackTrace(e, true).GetFrames();
      var elements = new global::System.Collections.Generic.List<StackTraceElement>();
      foreach (var frame in frames)
      {
        var method = frame.GetMethod();
        if (method != null)
          elements.Add(new StackTraceElement(method.DeclaringType?.FullName, method.Name, frame.GetFileName(), frame.GetFileLineNumber()));
      }
      return elements.ToArray();
    }

    public virtual void printStackTrace(java.io.PrintStream s) => s.print(stackTraceText(this));

    public virtual void printStackTrace(java.io.PrintWriter s) => s.print(stackTraceText(this));

    private static string stackTraceText(global::System.Exception e)
    {
      var text = new global::System.Text.StringBuilder(instancehelper_toString(e)).Append(global::System.Environment.NewLine);
      foreach (StackTraceElement element in instancehelper_getStackTrace(e))
        text.Append("\tat ").Append(element).Append(global::System.Environment.NewLine);
      if (e.InnerException != null)
        text.Append("Caused by: ").Append(instancehelper_toString(e.InnerException)).Append(global::System.Environment.NewLine);
      return text.ToString();
    }
  }
}
