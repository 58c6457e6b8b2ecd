// Stand-in for java.text.ParsePosition.
namespace java.text
{
  public class ParsePosition : java.lang.Object
  {
    private int index, errorIndex = -1;

    public ParsePosition(int index) => this.index = index;

    public virtual int getIndex() => index;
    public virtual void setIndex(int index) => this.index = index;
    public virtual int getErrorIndex() => errorIndex;
    public virtual void setErrorIndex(int index) => errorIndex = index;
  }
}
