namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Declared with no members; it carries no payment logic and exposes nothing to call.
    /// </summary>
    public class TPNDC_AddPayment
    {
    }
}
