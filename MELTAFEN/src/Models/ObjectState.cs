namespace MELTAFEN.Models
{
    /// <summary>
    /// State of an entity tracked by ObjectChangeTracker.
    /// </summary>
    [Flags]
    public enum ObjectState
    {
        Unchanged = 0x1,
        Added = 0x2,
        Modified = 0x4,
        Deleted = 0x8
    }
}
