// Stand-in for java.lang.Thread over System.Threading.Thread: run() (or the Runnable given) on its own thread.
namespace java.lang
{
  public class Thread : Object, Runnable
  {
    private readonly Runnable target;
    private global::System.Threading.Thread thread;
    private bool daemon;

    public Thread() { }

    public Thread(Runnable target) => this.target = target;

    public virtual void run() => target?.run();

    public virtual void start()
    {
      thread = new global::System.Threading.Thread(() => { current = this; run(); }) { IsBackground = daemon };
      thread.Start();
    }

    public virtual void setDaemon(bool on) => daemon = on;

    public virtual bool isAlive() => thread != null && thread.IsAlive;

    public virtual void interrupt() => thread?.Interrupt();

    public virtual void join() => thread?.Join();

    public static void sleep(long millis)
    {
      try
      {
        global::System.Threading.Thread.Sleep(global::System.TimeSpan.FromMilliseconds(millis));
      }
      catch (global::System.Threading.ThreadInterruptedException)
      {
        throw new InterruptedException();
      }
    }

    /// <summary>Ends the thread: .NET cannot kill a thread, so it is interrupted (a sleep or wait in it ends).</summary>
    public virtual void stop() => interrupt();

    [global::System.ThreadStatic]
    private static Thread current;

    /// <summary>The Thread object of the calling thread (one is made for a thread not started through this class).</summary>
    public static Thread currentThread() => current ??= new Thread();
  }
}
