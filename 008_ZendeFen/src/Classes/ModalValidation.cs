namespace ZendeFen.Classes
{
    /// <summary>
    /// The model-validation object the static-data load creates; the start-up reads nothing from
    /// it, so it carries no members.
    /// </summary>
    public class ModalValidation
    {
    }
}
