// Stand-in for java.util.EventObject.
namespace java.util
{
  [global::System.Serializable]
  public class EventObject : java.lang.Object
  {
    protected internal object source;

    public EventObject(object source) => this.source = source ?? throw new java.lang.IllegalArgumentException("null source");

    public virtual object getSource() => source;
  }
}
