using System.Collections.Generic;
using System.Globalization;
using MELTAFEN.Models;
using TalviNex.VCC;

namespace ObbeMex.VCC
{
    /// <summary>
    /// Virtual card service (setting VCC_URL): CreateVCC asks for a card for a VCC request (its id,
    /// amount and currency) and DeleteVCC cancels the card a request holds. The client secret
    /// (VCC_ClientSecretID) goes as header, with the portal page the call came from as Referer.
    /// </summary>
    public static class GenerateVCC
    {
        private static Dictionary<string, string> Headers(string CurrentPath, string CurrentHost, int CurrentPort)
        {
            return new Dictionary<string, string>
            {
                { "ClientSecretId", Shared.Value("VCC_ClientSecretID") ?? "" },
                { "Referer", "http://" + CurrentHost + ":" + CurrentPort + CurrentPath }
            };
        }

        public static VccRoot CreateVCC_V2(VCCRequestMaster objVCCRequestMaster, string CurrentPath, string CurrentHost, int CurrentPort, string BookingType)
        {
            VccRequestModel request = new VccRequestModel
            {
                RequestId = objVCCRequestMaster.VCCRequestId.ToString(),
                GdsCode = BookingType,
                Amount = (objVCCRequestMaster.Amount ?? 0).ToString("F2", CultureInfo.InvariantCulture),
                CurrencyCode = objVCCRequestMaster.CurrencyCode
            };
            return SupplierJson.Post<VccRoot>("VCC", "CreateVCC", request, Headers(CurrentPath, CurrentHost, CurrentPort));
        }

        public static VccDeleteResponse DeleteVCC_V2(VCCRequestMaster objVCCRequestMaster, string CurrentPath, string CurrentHost, int CurrentPort, string BookingType)
        {
            VCCDeleteRQModel request = new VCCDeleteRQModel { CardNo = objVCCRequestMaster.CardNo, RequestId = objVCCRequestMaster.PurchaseRequestId };
            return SupplierJson.Post<VccDeleteResponse>("VCC", "DeleteVCC", request, Headers(CurrentPath, CurrentHost, CurrentPort));
        }
    }
}
