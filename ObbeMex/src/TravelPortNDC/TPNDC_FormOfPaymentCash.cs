using TalviNex.SabreWebservices;

namespace ObbeMex.Air.TravelPortNDC
{
    /// <summary>
    /// Travelport NDC: sets cash as the workbench's form of payment. The call goes through AirSupplierJson (setting TravelPortNDC_URL).
    /// </summary>
    public class TPNDC_FormOfPaymentCash
    {
        public static bool FormOfPaymentCash()
        {
            return AirSupplierJson.Call("TravelPortNDC", "FormOfPaymentCash", null, null);
        }
    }
}
