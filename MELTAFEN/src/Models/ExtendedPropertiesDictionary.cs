using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Extra values carried with a tracked entity, by name.
    /// </summary>
    [CollectionDataContract(Name = "ExtendedPropertiesDictionary",
        ItemName = "ExtendedProperties",
        KeyName = "Name",
        ValueName = "ExtendedProperty")]
    public class ExtendedPropertiesDictionary : Dictionary<string, object>
    {
    }
}
