using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Objects removed from each collection property, by property name.
    /// </summary>
    [CollectionDataContract(Name = "ObjectsRemovedFromCollectionProperties",
        ItemName = "DeletedObjectsForProperty",
        KeyName = "CollectionPropertyName",
        ValueName = "DeletedObjects")]
    public class ObjectsRemovedFromCollectionProperties : Dictionary<string, ObjectList>
    {
    }
}
