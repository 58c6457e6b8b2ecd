namespace VALDEDOR
{
    /// <summary>
    /// The validation settings of the site's pop-up forms; start-up creates one and uses no member
    /// of it.
    /// </summary>
    public class ModalValidation
    {
    }
}
