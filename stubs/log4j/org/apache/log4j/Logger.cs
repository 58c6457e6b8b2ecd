// Stand-in for log4j's org.apache.log4j.Logger: named loggers writing through System.Diagnostics.Trace.
namespace org.apache.log4j
{
  public class Logger : java.lang.Object
  {
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Logger> loggers = new System.Collections.Concurrent.ConcurrentDictionary<string, Logger>();
    private readonly string name;

    private Logger(string name) => this.name = name;

    public static Logger getLogger(string name) => loggers.GetOrAdd(name, n => new Logger(n));

    /// <summary>
    /// Always writes to Trace; log4j's info first checks the logger's level.
    /// </summary>
    public virtual void info(object message) =>
      System.Diagnostics.Trace.WriteLine("INFO " + (name.Length == 0 ? "root" : name) + " - " + java.lang.String.valueOf(message));
  }
}
