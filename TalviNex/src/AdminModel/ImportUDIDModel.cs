namespace TalviNex.AdminModel
{
    /// <summary>
    /// Model of the UDID import form; the form posts AppliedTo, CustomerId and the CSV file.
    /// </summary>
    public class ImportUDIDModel
    {
    }
}
