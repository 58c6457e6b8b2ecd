using System;
using Microsoft.AspNetCore.Http;
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.Air.Babylon;

namespace ObbeMex
{
    /// <summary>
    /// The multi-supplier air engine: each call goes to the supplier adapter named by the
    /// AirResult's Supplier, in the supplier's own protocol; a supplier or operation with no
    /// adapter here goes through the JSON convention of AirSupplierJson (SUPPLIER_URL/Operation).
    /// The operations stand in pieces: AirServiceWS.BookingAndTicketing, .VoidAndCancel and
    /// .AncillariesAndRules (ancillaries, fare rules, queues, preferences).
    /// </summary>
    public static partial class AirServiceWS
    {
        public static AirResult GetFareQuote(AirResult objAirResult)
        {
            if (objAirResult.Supplier == En_Provider.Babylon.ToString())
            {
                return Babylon_OfferPrice.BabylonOfferPrice(objAirResult);
            }
            if (objAirResult.Supplier == En_Provider.TBO.ToString())
            {
                return Air.TBO.AirGetFareQuoteWS.AirResultWithFareQuoteV1(Air.TBO.AirGetFareQuoteWS.GetFareQuoteRQ(objAirResult), objAirResult);
            }
            if (objAirResult.Supplier == En_Provider.GTRSystem.ToString())
            {
                return Air.GTRSystem.GTRSystem_Validate.GTRSystem_ValidateRS(Air.GTRSystem.GTRSystem_Validate.GTRSystem_ValidateRQ(objAirResult)) ?? objAirResult;
            }
            if (objAirResult.Supplier == En_Provider.FlyDubai.ToString())
            {
                AirSearch search = SessionSearch();
                string reply = Air.Fz.FareQuoteRQ.RetrieveFareQuote(Shared.Value("Fz_PricingURL"), search.fz?.SecurityGUID, Air.Fz.Shared.CarrierCode, Shared.Value("Currency_Default"), search.fz?.IATAN_No, search, objAirResult, En_Provider.FlyDubai.ToString());
                return Air.Fz.FareQuoteRQ.Chosen(new Air.Fz.Pricing(ref search).ToAirResultV1(reply), objAirResult, r => r.fzFareTypeId);
            }
            if (objAirResult.Supplier == En_Provider.SalamAir.ToString())
            {
                AirSearch search = SessionSearch();
                int id = objAirResult.MultiSupplierId;
                string reply = Air.Fz.FareQuoteRQ.RetrieveFareQuote(Shared.Value("SalamAir_PricingURL", id), STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.SalamAir_LogOnTokenSTP.ToString()),
                    Shared.Value("SalamAir_CarrierCode"), Shared.Value("SalamAir_Currency", id), Shared.Value("SalamAir_IATANum"), search, objAirResult, En_Provider.SalamAir.ToString());
                return Air.Fz.FareQuoteRQ.Chosen(Air.SalamAir.SalamAirPricing.ToAirResult(search, Air.Fz.FareQuoteRQ.ToViewFareQuote(reply)), objAirResult, r => r.SalamAir_FareTypeId);
            }
            Air.AirSupplierJson.CallFor(objAirResult.Supplier, "FareQuote", objAirResult);
            return objAirResult;
        }

        /// <summary>The search in session (the criteria and passengers of the result being booked).</summary>
        private static AirSearch SessionSearch()
        {
            return STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
        }

        /// <summary>The result being booked (the session's AirResult).</summary>
        private static AirResult SessionResult()
        {
            return STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
        }

        /// <summary>The supplier of the result being booked (the session's AirResult).</summary>
        private static string SessionSupplier()
        {
            return SessionResult()?.Supplier;
        }
    }
}
