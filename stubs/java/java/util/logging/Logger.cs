// Stand-in for java.util.logging.Logger: named loggers writing through System.Diagnostics.Trace.
namespace java.util.logging
{
  public class Logger : java.lang.Object
  {
    private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<string, Logger> loggers = new global::System.Collections.Concurrent.ConcurrentDictionary<string, Logger>();
    private readonly string name;

    protected Logger(string name) => this.name = name;

    public static Logger getLogger(string name) => loggers.GetOrAdd(name, n => new Logger(n));

    /// <summary>
    /// Always traced here, with none of the level check Java's Logger makes.
    /// </summary>
    public virtual void info(string msg) => global::System.Diagnostics.Trace.WriteLine("INFO " + name + " - " + msg);
  }
}
