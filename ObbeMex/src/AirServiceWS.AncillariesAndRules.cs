/*
 * Sends each ancillary, seat map, bundle baggage, fare rule, queue and preference request for an
 * air result to its supplier. IndiGo and Spicejet extras go through a direct SOAP
 * GetSSRAvailabilityForBooking call, built from the session's AirSearch and the result's flights,
 * and each airline's own AddToResult merges the reply. Every other supplier and operation is
 * dispatched by name through AirSupplierJson. Passenger counts and the preferences supplier come
 * from session, so the search must be stored there before these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TalviNex;
using TalviNex.SabreWebservices;
using ObbeMex.SyriVik;
using IndigoBM = ObbeMex.Indigo.Air.BookingManager;

namespace ObbeMex
{
    /// <summary>Ancillaries, fare rules, queues and preferences.</summary>
    public static partial class AirServiceWS
    {
        /// <summary>Adds the extra services (baggage, meals) the supplier offers for the result.</summary>
        public static void Add_ExtraService(AirResult objAirResult)
        {
            // Supplier is compared as text with the enum name, so it must equal
            // En_Provider.Indigo.ToString() exactly.
            if (objAirResult.Supplier == En_Provider.Indigo.ToString())
            {
                IndigoGetSSRAvailabilityForBooking.AddToResult(objAirResult, IndigoSSRAvailability(objAirResult, En_Provider.Indigo.ToString()));
                // The return keeps the generic dispatch at the end from also running for IndiGo.
                return;
            }
            if (objAirResult.Supplier == En_Provider.Spicejet.ToString())
            {
                // Spicejet reuses the shared request builder but merges the response with its own
                // AddToResult.
                Air.Spicejet.SpicejetGetSSRAvailibiltyForBookings.AddToResult(objAirResult, IndigoSSRAvailability(objAirResult, En_Provider.Spicejet.ToString()));
                return;
            }
            // Any other supplier gets its extra services through the name-based JSON dispatcher.
            Air.AirSupplierJson.CallFor(objAirResult.Supplier, "ExtraService", objAirResult);
        }

        /// <summary>
        /// The SSRs the Navitaire airline (IndiGo, Spicejet) offers on the result's flights for the
        /// searched passengers (GetSSRAvailabilityForBooking at PROVIDER_URL/BookingManager.svc,
        /// PROVIDER_Version and PROVIDER_CurrencyCode, with the result's signature).
        /// </summary>
        private static IndigoBM.GetSSRAvailabilityForBookingResponse IndigoSSRAvailability(AirResult objAirResult, string Provider)
        {
            // Passenger counts come from the search held in session, not from the result.
            AirSearch search = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
            // Infants are excluded from the count. For example, two adults, one child and one
            // infant gives 3, so passenger numbers 0, 1 and 2 are requested.
            int passengers = search.PaxType.Where(p => p.Type != En_PaxType.INF).Sum(p => p.Qty);
            // The version setting is read per provider and MultiSupplierId. A null, empty or "0"
            // value falls back to contract version 452, and any other value must parse as an
            // integer or Convert.ToInt32 throws.
            string version = Shared.Value(Provider + "_Version", objAirResult.MultiSupplierId);
            // One LegKey is built per flight across every journey, in stored order, and all four
            // SSR categories are requested in the provider's currency setting.
            var request = new IndigoBM.GetSSRAvailabilityForBookingRequest
            {
                Signature = objAirResult.Indigo_Signature,
                ContractVersion = string.IsNullOrEmpty(version) || version == "0" ? 452 : Convert.ToInt32(version),
                SSRAvailabilityForBookingRequest = new IndigoBM.SSRAvailabilityForBookingRequest
                {
                    SegmentKeyList = objAirResult.AirResultFromTo.SelectMany(a => a.FlightDetails).Select(f => new IndigoBM.LegKey
                    {
                        CarrierCode = f.AirlineCode,
                        FlightNumber = f.FlightNo,
                        DepartureDate = f.DepartureDateTime,
                        DepartureStation = f.DepartureLocation,
                        ArrivalStation = f.ArrivalLocation
                    }).ToArray(),
                    PassengerNumberList = Enumerable.Range(0, passengers).Select(i => (short)i).ToArray(),
                    InventoryControlled = true,
                    NonInventoryControlled = true,
                    SeatDependent = true,
                    NonSeatDependent = true,
                    CurrencyCode = Shared.Value(Provider + "_CurrencyCode", objAirResult.MultiSupplierId)
                }
            };
            // The endpoint is the provider's base URL setting with /BookingManager.svc appended.
            var address = new EndpointAddress(Shared.Value(Provider + "_URL", objAirResult.MultiSupplierId) + "/BookingManager.svc");
            // The timeout in seconds is read from MISC_FlightTimeoutSeconds, with "60" passed as
            // the second argument.
            var binding = Air.CommonServiceUtility.ForAddress(Air.CommonServiceUtility.GetBasicHttpBinding(TimeSpan.FromSeconds(Shared.Value<int>("MISC_FlightTimeoutSeconds", "60"))), address);
            // The log record is created first because the client factory takes it as an argument.
            Common_WSLog_Request log = DBService.GenerateFileName("GetSSRAvailabilityForBooking", Provider);
            var client = IndigoCommon.GetBookingManagerClient(binding, address, log);
            // .Result blocks the calling thread until the reply arrives, and a failed call
            // surfaces wrapped in an AggregateException.
            return ((IndigoBM.IBookingManager)client).GetSSRAvailabilityForBookingAsync(request).Result;
        }

        /// <summary>Adds the supplier's seat map to the result.</summary>
        public static void Add_SeatMap(AirResult objAirResult)
        {
            // As with the other pass-through calls here, the operation name selects the supplier
            // handler and the result object is the argument.
            Air.AirSupplierJson.CallFor(objAirResult.Supplier, "SeatMap", objAirResult);
        }

        /// <summary>Adds the baggage of each bundle fare to the result.</summary>
        public static void BundleFareBaggage(ref AirResult objAirResult)
        {
            // Bundle baggage uses the same name-based dispatch as seat maps.
            Air.AirSupplierJson.CallFor(objAirResult.Supplier, "BundleFareBaggage", objAirResult);
        }

        /// <summary>The fare rules of one leg at the supplier the request names.</summary>
        public static List<AirFareRule> GetAirFareRules(AirFareRulesRequest objAirFareRulesRequest, bool IsFormatted)
        {
            // Suplier (spelled so on the request) picks the supplier, and the reply's Result node
            // becomes the rule list; a missing reply or node yields null, not an empty list.
            return Air.AirSupplierJson.SendFor(objAirFareRulesRequest.Suplier, "FareRules", null, new { FareRulesRequest = objAirFareRulesRequest, IsFormatted })?["Result"]?.ToObject<List<AirFareRule>>();
        }

        /// <summary>Whether the PNR stands on the sub-agency's Travelport queue.</summary>
        public static bool GetQueuePNR(string QueueNo, string PNRNo, string RetrivalPCC, string PCC)
        {
            // The request always goes to TravelPort, and only a Result that reads true counts, so
            // a missing reply or node gives false.
            return Air.AirSupplierJson.SendFor(En_Provider.TravelPort.ToString(), "QueuePNR", null, new { QueueNo, PNRNo, RetrivalPCC, PCC })?["Result"]?.ToObject<bool>() == true;
        }

        /// <summary>Loads the supplier's traveller preference lists.</summary>
        public static void GetPreferencesList()
        {
            // The supplier name comes from SessionSupplier(), not from an argument.
            Air.AirSupplierJson.Call(SessionSupplier(), "PreferencesList");
        }
    }
}
