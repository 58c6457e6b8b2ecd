using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Original values of changed properties, by property name.
    /// </summary>
    [CollectionDataContract(Name = "OriginalValuesDictionary",
        ItemName = "OriginalValues")]
    public class OriginalValuesDictionary : Dictionary<string, object>
    {
    }
}
