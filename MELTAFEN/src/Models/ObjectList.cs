using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Objects added to or removed from one collection property.
    /// </summary>
    [CollectionDataContract(ItemName = "ObjectValue")]
    public class ObjectList : List<object>
    {
    }
}
