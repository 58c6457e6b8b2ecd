namespace MELTAFEN.Models
{
    /// <summary>
    /// Carries the state an entity is about to move to.
    /// </summary>
    public class ObjectStateChangingEventArgs : EventArgs
    {
        public ObjectState NewState { get; set; }
    }
}
