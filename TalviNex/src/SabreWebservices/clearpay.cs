namespace TalviNex.SabreWebservices
{
    /// <summary>
    /// The reservation posted to ClearSale/Payment for the fraud check; ClearSaleBL.SendReservation
    /// sends it to ClearSale as JSON.
    /// </summary>
    public class clearpay
    {
    }
}
