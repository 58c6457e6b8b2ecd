// Stand-in for org.xml.sax.Attributes: the attribute list of an XML element, read by name.
namespace org.xml.sax
{
  public interface Attributes
  {
    string getValue(string qName);
  }
}
