/*
 * Builds the JSON payload that describes one booking for a back-office export: a header plus
 * voucher lines for a flight, hotel, insurance or visa booking. CreateEtravelPushDataRequest reads
 * its export settings through Shared.Value and loads the booking master, passengers and segments.
 * It then works out the supplier, user, branch and client codes that every line reuses. Next, one
 * branch per booking type builds one line per passenger, each with its own taxes, settlement
 * entries and service-fee entries; cash, invoice and PG amounts are split evenly across
 * passengers. The result is serialized with Newtonsoft.Json, and an empty string is returned when
 * no export URL is configured.
 */
using System;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using ObbeMex;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR.Air;
using System.Data.SqlClient;
using VALDEDOR.Supplier;
using VALDEDOR.Users;
using VALDEDOR.Visa;
using TalviNex.BackOffice;
using EtravelWSModel = TalviNex.BackOffice.EtravelWSModel;
using Newtonsoft.Json;

namespace VALDEDOR.BackOffice
{
    /// <summary>
    /// Holds one static builder and no fields. Each call reads configuration and booking data
    /// afresh and keeps nothing between calls, so calls for different bookings cannot affect each
    /// other.
    /// </summary>
    public class EtravelDayaSync
    {
        /// <summary>
        /// Returns the indented JSON for booking BookingID, or an empty string when the export URL
        /// setting is empty. transactiontype is copied into TransactionStatus and into every line's
        /// TicketStatus. Where it equals "S", it also turns on the flight airline-tax lines, the
        /// flight service-fee lines and the hotel VAT line. PaxID 0 selects every passenger; any
        /// other value keeps only the passenger with that PaxId, but only the flight and hotel
        /// branches apply this filter.
        /// </summary>
        public static string CreateEtravelPushDataRequest(int BookingID, string transactiontype, int PaxID = 0)
        {
            // The URL value gates the whole method. When it is null or empty, nothing is loaded
            // and "" is returned. Beyond this check it is not used anywhere in this method.
            var service_url = Shared.Value("BackOffice_XMLExport_URL");

            if (string.IsNullOrEmpty(service_url))
                return "";

            // These start as empty instances so later property reads still have an object when a
            // lookup is skipped. For example, objuser stays a blank User when the booking has no
            // UserId, and the executive fields then fall back to the booking clerk.
            BookMaster ObjbookMaster = new BookMaster();
            List<BookPaxDetails> ObjbookPax = new List<BookPaxDetails>();
            Corporate ObjCorporate = new Corporate();
            SubAgency objSubAgency = new SubAgency();
            List<BookingSegment> ObjSegmentlist = new List<BookingSegment>();
            User objuser = new User();
            Country objcountry = new Country();


            // Every setting except the inbound VAT code is coalesced to "", so the payload never
            // carries null for these codes. The branch code read here is only a default: a
            // corporate or sub-agency branch can overwrite it below.
            string _Etravel_BranchCode = Shared.Value("Etravel_BranchCode") ?? "";
            string _Etravel_FlightServiceFeeCode = Shared.Value("Etravel_FlightServiceFeeCode") ?? "";
            string _Etravel_FlightServiceFeeCode_GDS = Shared.Value("Etravel_FlightServiceFeeCode_GDS") ?? "";
            string _Etravel_HotelInbound_ServiceFeeCode = Shared.Value("Etravel_HotelInbound_ServiceFeeCode") ?? "";
            string _Etravel_HotelOutbound_ServiceFeeCode = Shared.Value("Etravel_HotelOutbound_ServiceFeeCode") ?? "";

            string _Etravel_InsuranceServiceFeeCode = Shared.Value("Etravel_InsuranceServiceFeeCode") ?? "";

            string _Etravel_VisaServiceFeeCode = Shared.Value("Etravel_VisaServiceFeeCode") ?? "";

            string _Etravel_PaymentGatewayServiceFeeCode = Shared.Value("Etravel_PaymentGatewayServiceFeeCode") ?? "";

            string _Etravel_INVATCode = Shared.Value("Etravel_INVATCode");
            string _Etravel_OUTVATCode = Shared.Value("Etravel_OUTVATCode") ?? "";
            string _Etravel_BookingClerk = Shared.Value("Etravel_BookingClerk") ?? "";
            // The inbound country code is resolved to a Country record further down. That record
            // decides Inbound or Outbound for hotel, insurance and visa lines, and the hotel
            // service-fee code.
            string _Etravel_InBoundCountry = Shared.Value("Etravel_InBoundCountry") ?? "";
            // Kept as a string here and parsed to a decimal only inside the visa branch. A
            // non-numeric value there makes Convert.ToDecimal throw out of the method.
            string _Etravel_VatRate = Shared.Value("Etravel_VatRate") ?? "";

            // All later header and line fields read from these three loads, so they must come
            // first. Passenger count from ObjbookPax is also the divisor for every per-passenger
            // share of cash, invoice, PG fee and, in the non-flight branches, the commission
            // percent.
            ObjbookMaster = BookingBL.BookMastersByID(BookingID);
            ObjbookPax = BookingBL.FetchBooking_PaxDetails(BookingID);
            ObjSegmentlist = BookingBL.FetchSegment_By_BookingID(BookingID);

            MELTAFEN.Models.Supplier objsup = new MELTAFEN.Models.Supplier();
            // The second argument is passed as 1. When no country matches, objcountry is null.
            // Hotel and visa lines then get an empty LocalOrInternational, insurance lines leave
            // it unset, and the hotel service code becomes "".
            objcountry = CountryMasterBL.CountryByCountryCode2Digit_En(_Etravel_InBoundCountry, 1);
            EtravelWSModel.EtravelRootObject Threedm;

            // The supplier record supplies BackOfficeId for AgentCode and SourceAgent on every
            // line. When Supplier is null, objsup stays the blank instance created above. When no
            // supplier name matches, FirstOrDefault yields null, and the lines then send ""
            // because they check objsup for null.
            if (ObjbookMaster.Supplier != null)
            {
                // For this one provider value, the booking's ManualSupplier name is matched
                // instead, and only against suppliers flagged ManualforFlight. Every other
                // provider is matched on the Supplier string itself.
                if (ObjbookMaster.Supplier == En_Provider.SerabJet.ToString())
                    objsup = SupplierBL.FetchSupplier().Where(x => x.SupplierName == ObjbookMaster.ManualSupplier && x.ManualforFlight).FirstOrDefault();
                else
                    objsup = SupplierBL.FetchSupplier().Where(x => x.SupplierName == ObjbookMaster.Supplier).FirstOrDefault();
            }


            // Both null and 0 count as "no user". The fetched user's ConsultantID becomes the
            // booking, issuing and sales executive on flight, hotel and insurance lines. When the
            // fetch yields null, the null checks there fall back to the configured booking clerk.
            if (ObjbookMaster.UserId != null && ObjbookMaster.UserId != 0)
                objuser = UsersBL.FetchUserById(ObjbookMaster.UserId.Value);

            // Corporate takes precedence over sub-agency: when a booking has both ids, only the
            // corporate is loaded. The configured branch code is replaced only by a non-empty
            // BackOfficeBranchCode of the corporate's branch, so a missing or blank branch code
            // keeps the setting.
            if (ObjbookMaster.CorporateId != null && ObjbookMaster.CorporateId != 0)
            {
                ObjCorporate = CorporateBL.FetchById(ObjbookMaster.CorporateId.Value);

                if (ObjCorporate.BranchId != null)
                {
                    var objBranch = BranchMasterBL.FetchById(Convert.ToInt32(ObjCorporate.BranchId));

                    if (objBranch != null && !string.IsNullOrEmpty(objBranch.BackOfficeBranchCode))
                    {
                        _Etravel_BranchCode = objBranch.BackOfficeBranchCode;
                    }

                }

            }
            else if (ObjbookMaster.SubAgencyId != null && ObjbookMaster.SubAgencyId != 0)
            {
                // Reached only for bookings without a corporate. The sub-agency's own Branch
                // object supplies the code, again only when it is non-empty. objSubAgency is kept
                // for its GLAccountNo in the client-code step below.
                objSubAgency = SubAgencyBL.FetchById(ObjbookMaster.SubAgencyId.Value);

                if (objSubAgency.Branch != null && !string.IsNullOrEmpty(objSubAgency.Branch.BackOfficeBranchCode))
                {
                    _Etravel_BranchCode = objSubAgency.Branch.BackOfficeBranchCode;
                }

            }

            

            // The header fields that are set to "" or null here have no source in this method.
            // Only the transaction status, lead passenger, client code, LPO data, currency, rate,
            // branch and creation time carry booking data.
            Threedm = new EtravelWSModel.EtravelRootObject();
            Threedm.DocketNumber = "";
            Threedm.Date = null;
            Threedm.TransactionStatus = transactiontype;
            Threedm.LeadPaxName = ObjbookMaster.MainPersonName;

            // Chooses the client code from the same ids used for the branch. A booking with
            // neither a corporate nor a sub-agency is sent under the GL account of the corporate
            // named as B2CCustomer in the English portal settings. When no such setting exists, it
            // is sent with "".
            if ((ObjbookMaster.CorporateId == null || ObjbookMaster.CorporateId == 0) && (ObjbookMaster.SubAgencyId == null || ObjbookMaster.SubAgencyId == 0))
            {
                

                var _objportalsetting = PortalSettingsBL.FetchByLanguage(En_Language.English);
                if (_objportalsetting != null && _objportalsetting.B2CCustomer != null && _objportalsetting.B2CCustomer != 0)
                {
                    // ObjCorporate is replaced by the B2C corporate only to read its GLAccountNo.
                    // A null account number is coalesced to "".
                    ObjCorporate = CorporateBL.FetchById(_objportalsetting.B2CCustomer.Value);
                    Threedm.CorporateCode = ObjCorporate.GLAccountNo ?? "";
                }
                else
                {
                    Threedm.CorporateCode = "";
                }
            }
            else if (ObjbookMaster.CorporateId != null && ObjbookMaster.CorporateId != 0)
            {

                // The corporate was already loaded in the branch step, so no second fetch happens
                // here. A null or empty GLAccountNo becomes "".
                Threedm.CorporateCode = (String.IsNullOrEmpty(ObjCorporate.GLAccountNo)
                    ? ""
                    : ObjCorporate.GLAccountNo);

            }
            else if (ObjbookMaster.SubAgencyId != null && ObjbookMaster.SubAgencyId != 0)
            {

                // Uses the sub-agency loaded in the branch step; its null or empty GLAccountNo
                // also becomes "".
                Threedm.CorporateCode = (String.IsNullOrEmpty(objSubAgency.GLAccountNo)
                    ? ""
                    : objSubAgency.GLAccountNo);

            }
            else
            {
                Threedm.CorporateCode = "";
            }

            // A booking without an LPO number is sent with the literal "PENDING" rather than an
            // empty value.
            if (!string.IsNullOrEmpty(ObjbookMaster.LPO_Number))
            {
                Threedm.LPONumber = ObjbookMaster.LPO_Number;
            }
            else
            {
                Threedm.LPONumber = "PENDING";
            }

            // LPODate falls back to the booking date. A booking with no LPO therefore still
            // carries a date, paired with the "PENDING" number above.
            Threedm.LPODate = ObjbookMaster.LPO_Date != null ? Convert.ToDateTime(ObjbookMaster.LPO_Date) : ObjbookMaster.BookDate;

            Threedm.InvoiceNumber = "";
            Threedm.InvoiceDate = "";
            Threedm.InvoiceCurrency = ObjbookMaster.Currency;

            // A null rate is sent as 1. Otherwise the rate is rounded to two places with decimal
            // Math.Round's default half-to-even rule, so a stored 1.005 becomes 1.00 and 1.015
            // becomes 1.02. The same expression feeds every FopExRate and every non-flight
            // ExchangeRate below.
            Threedm.InvoiceCurrencyExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
            Threedm.SalesBranch = _Etravel_BranchCode;
            Threedm.TransactionReference = "";
            Threedm.ClientReference = "";
            // Uses the local clock. In this custom format both T and Z are copied as literal
            // characters, so the output reads like 2000-01-31T14:05:09Z without any conversion to
            // another time zone.
            Threedm.CreatedOn = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ssZ");
            Threedm.Status = "";
            Threedm.Remark = "";
            Threedm.HeaderDetail1 = "";
            Threedm.HeaderDetail2 = "";
            Threedm.HeaderDetail3 = "";
            Threedm.HeaderDetail4 = "";
            Threedm.HeaderDetail5 = "";

            // Only one of the four detail lists is filled, chosen by BookingType. Any other
            // booking type leaves every list unset, and the JSON then carries only the header.
            if (ObjbookMaster.BookingType == En_BookingType.Flight.ToString())
            {
                string _airservicefeecode = string.Empty;
                string _bspflag = string.Empty;
                List<EtravelWSModel.ListOfAirTicketDetail> details = new List<EtravelWSModel.ListOfAirTicketDetail>();
                string rout = string.Empty;
                rout = ObjbookMaster.AirDepartureCode + "-" + ObjbookMaster.AirArrivalCode;

                // Bookings from the five providers listed here use the GDS service-fee code and
                // BSPFlag "Y". Every other supplier, including manual ones, uses the ordinary
                // flight code and "N". Both values are fixed once per booking and reused for every
                // passenger.
                if (ObjbookMaster.Supplier == En_Provider.Amadeus.ToString() || ObjbookMaster.Supplier == En_Provider.Galileo.ToString() || ObjbookMaster.Supplier == En_Provider.Sabre.ToString() || ObjbookMaster.Supplier == En_Provider.Worldspan.ToString() || ObjbookMaster.Supplier == En_Provider.TravelFusion.ToString())
                {
                    _airservicefeecode = _Etravel_FlightServiceFeeCode_GDS;
                    _bspflag = "Y";
                }
                else
                {

                    _airservicefeecode = _Etravel_FlightServiceFeeCode;
                    _bspflag = "N";
                }

                // Builds one ListOfAirTicketDetail per selected passenger. Each line repeats the
                // booking's segments, routing and settlement entries, so a three-passenger booking
                // yields three lines, each with the full sector list.
                foreach (BookPaxDetails objbookpax in ObjbookPax)
                {
                    if (PaxID == 0 || PaxID == objbookpax.PaxId)
                    {

                        decimal _PG_ServiceFee = 0;

                        // PG_ServiceFee is split evenly over all passengers on the booking, even
                        // when PaxID selects just one. For example, 30.00 over 3 passengers gives
                        // 10.00 per line. Since the division runs inside the loop, the count is at
                        // least 1 here.
                        if (ObjbookMaster.PG_ServiceFee != 0)
                        {
                            _PG_ServiceFee = ObjbookMaster.PG_ServiceFee / ObjbookPax.Count;
                        }
                        EtravelWSModel.ListOfAirTicketDetail Obj = new EtravelWSModel.ListOfAirTicketDetail();
                        string _ticketnubmer = string.Empty;
                        string _ticketoff = string.Empty;
                        // The passenger's ticket number is split into a 3-character Airline prefix
                        // and a VoucherNumber. The branches below choose the split by length. With
                        // no ticket, the PNR is used instead; with neither, both fields keep the
                        // model's defaults.
                        if (!string.IsNullOrEmpty(objbookpax.TicketNo))
                        {
                            // Removing dashes writes back into the passenger object itself, so
                            // "176-1234567890" is measured as the 13-character "1761234567890".
                            objbookpax.TicketNo = objbookpax.TicketNo.Replace("-", "");

                            // A 12-character number from this supplier value is taken as a
                            // two-digit prefix plus 10 digits. A "0" is prepended to the prefix:
                            // "761234567890" gives Airline "076" and VoucherNumber "1234567890".
                            if (ObjbookMaster.Supplier == En_FlightSupplier.Travelport.ToString() && objbookpax.TicketNo.Length == 12)
                            {
                                Obj.Airline = "0" + objbookpax.TicketNo.Substring(0, 2);
                                Obj.VoucherNumber = objbookpax.TicketNo.Substring(2);
                            }
                            else if (objbookpax.TicketNo.Length == 13)
                            {
                                // 13 characters: the first three form the Airline and the last ten
                                // the voucher, so "1761234567890" gives "176" and "1234567890".
                                Obj.Airline = objbookpax.TicketNo.Substring(0, 3);
                                Obj.VoucherNumber = objbookpax.TicketNo.Substring(3);
                            }
                            else if (objbookpax.TicketNo.Length <= 10)
                            {
                                // Numbers of ten characters or fewer carry no prefix. The
                                // booking's Airline is used, and the number is left-padded with
                                // zeros to ten, so "12345" becomes "0000012345".
                                Obj.Airline = ObjbookMaster.Airline ?? "" ;
                                Obj.VoucherNumber = objbookpax.TicketNo.PadLeft(10, '0');
                            }
                            else if (objbookpax.TicketNo.Length > 13)
                            {
                                // Longer than 13 characters: the first three form the Airline and
                                // only the next ten are kept, so "17612345678901" gives "176" and
                                // "1234567890" and drops the trailing "1".
                                Obj.Airline = objbookpax.TicketNo.Substring(0, 3);
                                Obj.VoucherNumber = objbookpax.TicketNo.Substring(3,10);
                            }
                            else
                            {
                                // Reached for 11 characters, or 12 from any other supplier. The
                                // booking's Airline is used, and the number is sent unchanged and
                                // unpadded.
                                Obj.Airline = ObjbookMaster.Airline ?? "";
                                Obj.VoucherNumber = objbookpax.TicketNo;
                            }
                        }
                        else if (!string.IsNullOrEmpty(ObjbookMaster.PNRNo))
                        {
                            // Without a ticket number, the PNR stands in as the voucher, padded to
                            // ten with zeros, so "ABC123" becomes "0000ABC123".
                            Obj.Airline = ObjbookMaster.Airline ?? "";
                            Obj.VoucherNumber = ObjbookMaster.PNRNo.PadLeft(10, '0');
                        }
                        Obj.BSPFlag = _bspflag;

                        // Captured after the split so every sector line of this passenger repeats
                        // the same VoucherNumber as its TicketNumber.
                        _ticketnubmer = Obj.VoucherNumber;

                        Obj.TicketStatus = transactiontype;
                        Obj.TicketDate = ObjbookMaster.BookDate.ToString("yyyy-MM-dd");
                        // Only the exact TicketType "Reissue" maps to REISSUE. Any other value,
                        // including null, is sent as NORMAL.
                        if (ObjbookMaster.TicketType == "Reissue")
                        {
                            Obj.IssueMode = "REISSUE";
                        }
                        else
                        {
                            Obj.IssueMode = "NORMAL";
                        }
                        Obj.PNRNo = ObjbookMaster.PNRNo;
                        // Both agent fields carry the supplier's BackOfficeId. A null supplier or
                        // a null id gives "".
                        Obj.AgentCode = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                        Obj.SourceAgent = objsup != null ? (objsup.BackOfficeId ?? "") : "";

                        // The comparison is case-insensitive through ToUpper. Only when the agent
                        // code is BSP and the booking is from the manual-supplier provider is the
                        // Airline text passed through AirlinesBL.GetIATAAirlinecodeFromAirline;
                        // that value replaces the prefix worked out above.
                        if (!string.IsNullOrEmpty(Obj.AgentCode) && Obj.AgentCode.ToUpper() == "BSP")
                        {
                            if (ObjbookMaster.Supplier == En_Provider.SerabJet.ToString())
                            {
                                Obj.Airline = AirlinesBL.GetIATAAirlinecodeFromAirline(Obj.Airline);
                            }
                        }

                        Obj.IataCode = "";
                        Obj.BookingPcc = "";
                        Obj.IssuingPcc = "";
                        Obj.ExchangeDocNo = "";
                        Obj.LocalOrInternational = "I"; // I Internal /O Outbound

                        // A ConsultantID of "0" is treated like a missing one. In either case all
                        // three executive fields fall back to the configured booking clerk, so
                        // they are never split between sources.
                        if (objuser != null && !String.IsNullOrEmpty(objuser.ConsultantID) && objuser.ConsultantID != "0")
                        {
                            Obj.BookingExecutive = objuser.ConsultantID.ToString().Trim();
                            Obj.IssuingExecutive = objuser.ConsultantID.ToString().Trim();
                            Obj.SalesExecutive = objuser.ConsultantID.ToString().Trim();
                        }
                        else
                        {
                            Obj.BookingExecutive = _Etravel_BookingClerk;
                            Obj.IssuingExecutive = _Etravel_BookingClerk;
                            Obj.SalesExecutive = _Etravel_BookingClerk;
                        }

                        Obj.ProcessType = "N"; // N Normal B Batch
                        // Name order is last name, slash, first name, space, title: "SMITH",
                        // "JOHN", "MR" gives "SMITH/JOHN MR". A null part is concatenated as an
                        // empty string.
                        Obj.PaxName = objbookpax.LastName + "/" + objbookpax.FirstName + " " + objbookpax.Title;

                        // ADT, CNN and INF map to AD, CH and IN. Any other passenger type,
                        // including null, is sent as AD.
                        if (objbookpax.Type == "ADT")
                        {
                            Obj.PaxAgeGroup = "AD";
                        }
                        else if (objbookpax.Type == "CNN")
                        {
                            Obj.PaxAgeGroup = "CH";
                        }
                        else if (objbookpax.Type == "INF")
                        {
                            Obj.PaxAgeGroup = "IN";
                        }
                        else
                        {
                            Obj.PaxAgeGroup = "AD";
                        }

                        Obj.Remarks = "";
                        // Flight lines always state AED and set no ExchangeRate field. Hotel and
                        // misc lines instead send the booking currency and the rounded rate.
                        Obj.CurrencyCode = "AED";

                        // Six optional baggage and meal charges are added together, and only those
                        // above zero count. With FromBaggageAmount 50 and ToMealAmount 25.5 and
                        // the rest zero, the total is 75.5.
                        decimal _totalbaggageamounts = 0;

                        if (objbookpax.FromBaggageAmount > 0)
                            _totalbaggageamounts = Convert.ToDecimal(objbookpax.FromBaggageAmount);
                        if (objbookpax.ToBaggageAmount > 0)
                            _totalbaggageamounts += Convert.ToDecimal(objbookpax.ToBaggageAmount);
                        if (objbookpax.CabinFromBaggageAmount > 0)
                            _totalbaggageamounts += Convert.ToDecimal(objbookpax.CabinFromBaggageAmount);
                        if (objbookpax.CabinToBaggageAmount > 0)
                            _totalbaggageamounts += Convert.ToDecimal(objbookpax.CabinToBaggageAmount);
                        if (objbookpax.FromMealAmount > 0)
                            _totalbaggageamounts += Convert.ToDecimal(objbookpax.FromMealAmount);
                        if (objbookpax.ToMealAmount > 0)
                            _totalbaggageamounts += Convert.ToDecimal(objbookpax.ToMealAmount);

                        // The extras are folded into the fare. BaseFare 1000 with 75.5 of extras
                        // gives MarketFare 1075.50. When BaseFare is null, the fare is 0 even if
                        // extras exist.
                        Obj.MarketFare = objbookpax.BaseFare != null ? Math.Round(Convert.ToDecimal(objbookpax.BaseFare + _totalbaggageamounts), 2) : 0;
                        // DealFare copies MarketFare, so both ORC amounts always work out to zero.
                        Obj.DealFare = Obj.MarketFare;
                        Obj.ORCReceivedAmount = Math.Round(Obj.MarketFare - Obj.DealFare, 2);
                        Obj.ORCPaidAmount = Obj.ORCReceivedAmount;
                        // The booking's commission percent applies unchanged to every passenger. A
                        // null percent is 0, and then no commission amount is computed.
                        Obj.CommPercent1 = ObjbookMaster.CommissionPer == null ? 0 : Math.Round(Convert.ToDecimal(ObjbookMaster.CommissionPer), 2);

                        //Calculate Commision based on BaseFare
                        if (Obj.CommPercent1 > 0)
                        {
                            // Commission is taken on BaseFare alone, without the baggage and meal
                            // extras in MarketFare. BaseFare 1000 at 5 percent gives 50.00
                            // whatever the extras are.
                            Obj.CommAmount1 = Math.Round((Convert.ToDecimal(objbookpax.BaseFare) * Obj.CommPercent1) / 100, 2);
                        }
                        else
                        {
                            Obj.CommAmount1 = 0;
                        }

                        Obj.CommPercent2 = 0;
                        Obj.CommAmount2 = 0;
                        Obj.AirlineCancellationAmount = 0;
                        Obj.AgentCancellationAmount = 0;

                        // The percent is stated against MarketFare, extras included. A total
                        // discount of 53.75 on a MarketFare of 1075 gives 53.75 × 100 / 1075 =
                        // 5.00. A zero MarketFare yields 0 instead of dividing.
                        decimal _discounttotal = Convert.ToDecimal(objbookpax.AutoDiscount + objbookpax.ManualDiscount);
                        decimal _discountingper = Obj.MarketFare != 0 ? (_discounttotal * 100) / Obj.MarketFare : 0;

                        Obj.DiscountPercent1 = Math.Round(_discountingper, 2);
                        Obj.DiscountAmount1 = Math.Round(_discounttotal, 2);
                        Obj.DiscountPercent2 = 0;
                        Obj.DiscountAmount2 = 0;

                        // Four per-passenger fee fields are added into one total. The total is
                        // sent as ServiceFees and, for "S" transactions, as a single service line
                        // below.
                        decimal _servicefeetotal = Convert.ToDecimal(objbookpax.GrossServiceFee) + Convert.ToDecimal(objbookpax.MarkupFee) + Convert.ToDecimal(objbookpax.AgencyFee) + Convert.ToDecimal(objbookpax.SubAgentFee);
                        Obj.ServiceFees = Math.Round(_servicefeetotal, 2);

                        Obj.TotalTax = objbookpax.Tax != null ? Math.Round(Convert.ToDecimal(objbookpax.Tax), 2) : 0;

                        // The passenger's PG share is added on top of the stored Total, so Total
                        // 1200 with a 10.00 share gives 1210.00. TotalPayable repeats the same
                        // figure.
                        Obj.TotalCollection = objbookpax.Total != null ? Math.Round(Convert.ToDecimal(objbookpax.Total) + _PG_ServiceFee, 2) : 0;

                        Obj.TotalPayable = Obj.TotalCollection;
                        if (!string.IsNullOrEmpty(ObjbookMaster.ClassCode))
                        {
                            // Only the first character of the booking's class code is sent, so
                            // "YF" becomes "Y". An empty or null class code is sent as "Y".
                            Obj.ClassCode = ObjbookMaster.ClassCode.Substring(0, Math.Min(ObjbookMaster.ClassCode.Length, 1));
                        }
                        else
                        {
                            Obj.ClassCode = "Y";  
                        }
                        
                        Obj.Routing = rout;
                        Obj.AddDetail1 = "";
                        Obj.AddDetail2 = "";
                        Obj.AddDetail3 = "";
                        Obj.AddDetail4 = "";
                        Obj.AddDetail5 = "";
                        Obj.AddDetail6 = "";
                        Obj.AddDetail7 = "";
                        Obj.AddDetail8 = "";
                        Obj.AddDetail9 = "";
                        Obj.AddDetail10 = "";
                        // Flight lines never carry statutory tax entries; this list is always left
                        // empty.
                        List<EtravelWSModel.ListOfStatutoryTax> ListTax = new List<EtravelWSModel.ListOfStatutoryTax>();
                        Obj.ListOfStatutoryTax = ListTax;

                        List<EtravelWSModel.ListOfAirlineTax> ListAirlineTax = new List<EtravelWSModel.ListOfAirlineTax>();
                        var aTax = new List<string>();

                        // TaxCode holds comma-separated entries of the form code-amount. An empty
                        // TaxCode leaves aTax empty, which routes "S" transactions to the single
                        // XT line further down.
                        if (!string.IsNullOrEmpty(objbookpax.TaxCode))
                        {
                            aTax = objbookpax.TaxCode.Split(',').ToList();
                        }

                        // Airline tax lines are produced only when the transaction type is "S".
                        // For any other type the list assigned to the ticket stays empty.
                        if (transactiontype == "S")
                        {
                            //Split tax to make more lines.
                            if (!string.IsNullOrEmpty(objbookpax.TaxCode) && aTax.Count > 0)
                            {
                                decimal _tots = 0;
                                foreach (string s in aTax)
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        decimal _amt = 0;
                                        string _code = "";
                                        try
                                        {
                                            // Each entry must split on '-' into exactly two parts.
                                            // Other entries keep code "" and amount 0 but still
                                            // produce a line. When the amount part is not a
                                            // number, Convert throws after the code is set, and
                                            // the catch leaves that code with amount 0.
                                            string[] arr = s.Split('-');
                                            if (arr.Length == 2)
                                            {
                                                _code = arr[0];
                                                _amt = Math.Round(Convert.ToDecimal(arr[1]), 2);
                                            }
                                        }
                                        catch
                                        {

                                        }
                                        // The running total of the parsed amounts is later
                                        // compared with the passenger's Tax. For "YQ-120.50,AE-75"
                                        // the lines are YQ 120.50 and AE 75.00, and the total is
                                        // 195.50.
                                        _tots += _amt;
                                        EtravelWSModel.ListOfAirlineTax ObjTax = new EtravelWSModel.ListOfAirlineTax();
                                        // Every airline tax line, including XT, is numbered 1; no
                                        // counter advances between lines.
                                        ObjTax.AirlineTaxSerial = 1;
                                        ObjTax.AirlineTaxCode = _code;
                                        ObjTax.AirlineTaxAmount = _amt;
                                        ObjTax.AddDetail1 = "";
                                        ObjTax.AddDetail2 = "";
                                        ObjTax.AddDetail3 = "";
                                        ObjTax.AddDetail4 = "";
                                        ObjTax.AddDetail5 = "";
                                        ObjTax.AddDetail6 = "";
                                        ObjTax.AddDetail7 = "";
                                        ObjTax.AddDetail8 = "";
                                        ObjTax.AddDetail9 = "";
                                        ObjTax.AddDetail10 = "";
                                        ListAirlineTax.Add(ObjTax);
                                    }
                                }
                                // A remainder line closes any gap between the listed codes and the
                                // passenger's Tax. With Tax 200 and listed codes totalling 195.50,
                                // an XT line of 4.50 is added. A null Tax counts as 0 here, which
                                // gives a negative XT amount equal to minus the listed total.
                                if (objbookpax.Tax != _tots)
                                {
                                    EtravelWSModel.ListOfAirlineTax o1 = new EtravelWSModel.ListOfAirlineTax();
                                    o1.AirlineTaxSerial = 1;
                                    o1.AirlineTaxCode = "XT";
                                    o1.AirlineTaxAmount = Math.Round(Convert.ToDecimal(objbookpax.Tax.GetValueOrDefault() - _tots), 2);
                                    o1.AddDetail1 = "";
                                    o1.AddDetail2 = "";
                                    o1.AddDetail3 = "";
                                    o1.AddDetail4 = "";
                                    o1.AddDetail5 = "";
                                    o1.AddDetail6 = "";
                                    o1.AddDetail7 = "";
                                    o1.AddDetail8 = "";
                                    o1.AddDetail9 = "";
                                    o1.AddDetail10 = "";
                                    ListAirlineTax.Add(o1);
                                }
                            }
                            else
                            {
                                // With no tax codes, the whole passenger Tax is sent as one XT
                                // line, and a null Tax becomes 0.
                                EtravelWSModel.ListOfAirlineTax o1 = new EtravelWSModel.ListOfAirlineTax();
                                o1.AirlineTaxSerial = 1;
                                o1.AirlineTaxCode = "XT";
                                o1.AirlineTaxAmount = Math.Round(Convert.ToDecimal(objbookpax.Tax), 2);
                                o1.AddDetail1 = "";
                                o1.AddDetail2 = "";
                                o1.AddDetail3 = "";
                                o1.AddDetail4 = "";
                                o1.AddDetail5 = "";
                                o1.AddDetail6 = "";
                                o1.AddDetail7 = "";
                                o1.AddDetail8 = "";
                                o1.AddDetail9 = "";
                                o1.AddDetail10 = "";
                                ListAirlineTax.Add(o1);
                            }
                            
                        }
                        Obj.ListOfAirlineTax = ListAirlineTax;

                        List<EtravelWSModel.ListOfSector> ListofSector = new List<EtravelWSModel.ListOfSector>();

                        // Sectors come from the booking's segments rather than the passenger.
                        // Every passenger line repeats them all, numbered from 1 in the order the
                        // segment list was fetched.
                        for (int i = 0; i < ObjSegmentlist.Count; i++)
                        {
                            EtravelWSModel.ListOfSector o = new EtravelWSModel.ListOfSector();
                            o.SectorSerial = i + 1;
                            o.TicketNumber = _ticketnubmer;
                            o.FromSector = ObjSegmentlist[i].DeptAirportCode ?? "";
                            o.ToSector = ObjSegmentlist[i].ArrivalCode ?? "";
                            o.Class = ObjSegmentlist[i].Classcode ?? "";
                            o.FlyingAirline = ObjSegmentlist[i].Airline ?? "";
                            // Same literal-Z format as CreatedOn. A segment with a null date time
                            // converts to DateTime.MinValue and is sent as 0001-01-01T00:00:00Z.
                            o.DepartureDate = Convert.ToDateTime(ObjSegmentlist[i].DeptDateTime).ToString("yyyy-MM-ddTHH:mm:ssZ");
                            o.AirrivalDate = Convert.ToDateTime(ObjSegmentlist[i].ArrivalDatetime).ToString("yyyy-MM-ddTHH:mm:ssZ");
                            // The fare basis is per passenger, so the same segment can show
                            // different fare bases on different passengers' lines.
                            o.FareBasis = objbookpax.FareBasisCode == null ? "" : objbookpax.FareBasisCode.Trim();

                            o.FlightNo = ObjSegmentlist[i].FlightNo ?? "";
                            o.ConfirmStatus = "OK";
                            o.BaggageAllowed = 0;
                            o.SectorStatus = "";
                            o.AddDetails1 = "";
                            o.AddDetails2 = "";
                            o.AddDetails3 = "";
                            o.AddDetails4 = "";
                            o.AddDetails5 = "";
                            o.AddDetails6 = "";
                            o.AddDetails7 = "";
                            o.AddDetails8 = "";
                            o.AddDetails9 = "";
                            o.AddDetails10 = "";

                            ListofSector.Add(o);
                        }
                        Obj.ListOfSector = ListofSector;
                        List<EtravelWSModel.ListOfUdid> Listudid = new List<EtravelWSModel.ListOfUdid>();
                        Obj.ListOfUdid = Listudid;


                        List<EtravelWSModel.ListOfFop> ListOfFop = new List<EtravelWSModel.ListOfFop>();

                        // Settlement entries are independent checks, so a booking can get a cash
                        // entry, an invoice credit entry and a card credit entry on the same line.
                        // Null and zero booking amounts are both skipped.
                        if (ObjbookMaster.Cash != null)
                        {
                            if (ObjbookMaster.Cash != 0)
                            {
                                EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                                k.SettleType = "CASH"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  

                                // The booking's cash is split evenly over all passengers, so 900
                                // cash over 3 passengers gives 300.00 on each line. FopAmount
                                // repeats the same split.
                                k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.Cash / ObjbookPax.Count)), 2);

                                k.AmountInSettleCurrency = ObjbookMaster.Currency;
                                k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                                k.FopAmount = k.Amount;
                                k.FopDetail1 = "";
                                k.FopDetail2 = "";
                                k.FopDetail3 = "";
                                k.FopDetail4 = "";
                                k.FopDetail5 = "";
                                k.FopDetail6 = "";
                                k.FopDetail7 = "";
                                k.FopDetail8 = "";
                                k.FopDetail9 = "";
                                k.FopDetail10 = "";

                                ListOfFop.Add(k);
                            }
                        }

                        if (ObjbookMaster.InvoiceAmount != null)
                        {
                            if (ObjbookMaster.InvoiceAmount != 0)
                            {
                                EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                                k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  

                                // The invoice amount is split the same way. 1000 over 3 passengers
                                // gives 333.33 on each line, so the lines add up to 999.99 rather
                                // than the full amount.
                                k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.InvoiceAmount / ObjbookPax.Count)), 2);  // Split Amount

                                k.AmountInSettleCurrency = ObjbookMaster.Currency;
                                k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                                k.FopAmount = k.Amount;
                                k.FopDetail1 = "";
                                k.FopDetail2 = "";
                                k.FopDetail3 = "";
                                k.FopDetail4 = "";
                                k.FopDetail5 = "";
                                k.FopDetail6 = "";
                                k.FopDetail7 = "";
                                k.FopDetail8 = "";
                                k.FopDetail9 = "";
                                k.FopDetail10 = "";

                                ListOfFop.Add(k);
                            }
                        }

                        // For card payments the entry is per passenger rather than a split. It
                        // uses the passenger's own Total plus the PG share, which matches
                        // TotalCollection on the same line.
                        if (ObjbookMaster.PaymentType == "CreditCard")
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  

                            k.Amount = Math.Round(Convert.ToDecimal((objbookpax.Total)) + _PG_ServiceFee, 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";

                            ListOfFop.Add(k);
                        }

                        Obj.ListOfFop = ListOfFop;

                        List<EtravelWSModel.ListOfService> ListofServiceFee = new List<EtravelWSModel.ListOfService>();

                        // Both flight service lines need the transaction type "S" as well as a
                        // non-zero amount. Other transaction types still report ServiceFees on the
                        // ticket but send no service lines.
                        if (_servicefeetotal != 0 && transactiontype == "S")
                        {
                            EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                            s1.ServiceSerial = 1;
                            // The fee code was chosen once per booking by provider: the GDS code
                            // for the five listed providers, the ordinary flight code otherwise.
                            s1.ServiceCode = _airservicefeecode;
                            s1.ServiceAmount = Math.Round(_servicefeetotal, 2);
                            s1.ServiceLocalAmount = Math.Round(_servicefeetotal, 2);
                            s1.ServiceDetail1 = "";
                            s1.ServiceDetail2 = "";
                            s1.ServiceDetail3 = "";
                            s1.ServiceDetail4 = "";
                            s1.ServiceDetail5 = "";
                            s1.ServiceDetail6 = "";
                            s1.ServiceDetail7 = "";
                            s1.ServiceDetail8 = "";
                            s1.ServiceDetail9 = "";
                            s1.ServiceDetail10 = "";
                            ListofServiceFee.Add(s1);
                        }
                        // The passenger's PG share gets its own service line with the configured
                        // PG fee code. With 30.00 over 3 passengers, each line carries 10.00. This
                        // line is also numbered 1.
                        if (_PG_ServiceFee != 0 && transactiontype == "S")
                        {
                            EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                            s1.ServiceSerial = 1;
                            s1.ServiceCode = _Etravel_PaymentGatewayServiceFeeCode;
                            s1.ServiceAmount = Math.Round(_PG_ServiceFee, 2);
                            s1.ServiceLocalAmount = Math.Round(_PG_ServiceFee, 2);
                            s1.ServiceDetail1 = "";
                            s1.ServiceDetail2 = "";
                            s1.ServiceDetail3 = "";
                            s1.ServiceDetail4 = "";
                            s1.ServiceDetail5 = "";
                            s1.ServiceDetail6 = "";
                            s1.ServiceDetail7 = "";
                            s1.ServiceDetail8 = "";
                            s1.ServiceDetail9 = "";
                            s1.ServiceDetail10 = "";
                            ListofServiceFee.Add(s1);
                        }
                        Obj.ListOfService = ListofServiceFee;

                        details.Add(Obj);




                    }
                }
                // Only the passengers that passed the PaxID filter are included. With a PaxID
                // matching none of them, the list is empty but still set.
                Threedm.ListOfAirTicketDetails = details;
            }
            else if (ObjbookMaster.BookingType == En_BookingType.Hotel.ToString())
            {
                // Hotel lines follow the flight pattern but have no sectors or airline taxes. They
                // add stay data from the booking master, and their service-fee code depends on
                // whether the hotel lies in the configured inbound country.
                List<EtravelWSModel.ListOfHotelVoucherDetail> Listhoteldetail = new List<EtravelWSModel.ListOfHotelVoucherDetail>();
                foreach (var bookPaxDetails in ObjbookPax)
                {
                    if (PaxID == 0 || PaxID == bookPaxDetails.PaxId)
                    {
                        decimal _PG_ServiceFee = 0;

                        if (ObjbookMaster.PG_ServiceFee != 0)
                        {
                            _PG_ServiceFee = ObjbookMaster.PG_ServiceFee / ObjbookPax.Count;
                        }

                        EtravelWSModel.ListOfHotelVoucherDetail Obj = new EtravelWSModel.ListOfHotelVoucherDetail();
                        // Every hotel line uses the fixed prefix "HTL" in place of an airline
                        // code.
                        Obj.Airline = "HTL";

                        string _TicketNumber = string.Empty;

                        // The voucher comes from the supplier booking reference, stripped of
                        // dashes. A reference of exactly "0", or an empty one, falls back to
                        // Hotel_BookingCode.
                        if (!string.IsNullOrEmpty(bookPaxDetails.Hotel_BookingRefNo))
                        {
                            if (bookPaxDetails.Hotel_BookingRefNo == "0")
                            {
                                _TicketNumber = bookPaxDetails.Hotel_BookingCode;
                            }
                            else
                            {
                                _TicketNumber = bookPaxDetails.Hotel_BookingRefNo.Replace("-", "");
                            }
                        }
                        else
                        {
                            _TicketNumber = bookPaxDetails.Hotel_BookingCode;
                        }

                        // References longer than ten characters keep their first ten, and shorter
                        // ones are zero-padded, so "ABC-12345" becomes "ABC12345" and then
                        // "00ABC12345". A null booking code reaching this point makes the Length
                        // read throw.
                        if (_TicketNumber.Length > 10)
                        {
                            Obj.VoucherNumber = _TicketNumber.Substring(0, 10);
                        }
                        else
                        {
                            Obj.VoucherNumber = _TicketNumber.PadLeft(10, '0');
                        }
                        Obj.BSPFlag = "N"; // only for Flight
                        Obj.TicketStatus = transactiontype;
                        Obj.TicketDate = ObjbookMaster.BookDate.ToString("yyyy-MM-dd");
                        Obj.Branch = _Etravel_BranchCode; // DB USING CREATION USER's BRANCH 
                        Obj.IssueMode = "NORMAL";
                        Obj.PNRNo = "";
                        Obj.AgentCode = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                        Obj.SourceAgent = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                        Obj.IataCode = "";
                        Obj.BookingPcc = "";
                        Obj.IssuingPcc = "";
                        Obj.ExchangeDocNo = "";

                        // The hotel country is compared without regard to case against both the
                        // configured country's name and its code, so either form of the country
                        // marks the line Inbound.
                        if (objcountry != null)
                        {
                            if (ObjbookMaster.HotelCountry.ToLower() == objcountry.CountryName.ToLower() || ObjbookMaster.HotelCountry.ToLower() == objcountry.CountryCode.ToLower())
                            {
                                Obj.LocalOrInternational = "Inbound";
                            }
                            else
                            {
                                Obj.LocalOrInternational = "Outbound";
                            }

                        }
                        else
                        {
                            Obj.LocalOrInternational = "";
                        }

                        if (objuser != null && !String.IsNullOrEmpty(objuser.ConsultantID) && objuser.ConsultantID != "0")
                        {
                            Obj.BookingExecutive = objuser.ConsultantID.ToString().Trim();
                            Obj.IssuingExecutive = objuser.ConsultantID.ToString().Trim();
                            Obj.SalesExecutive = objuser.ConsultantID.ToString().Trim();
                        }
                        else
                        {
                            Obj.BookingExecutive = _Etravel_BookingClerk;
                            Obj.IssuingExecutive = _Etravel_BookingClerk;
                            Obj.SalesExecutive = _Etravel_BookingClerk;
                        }

                        Obj.ProcessType = "N"; // N Normal B Batch
                        Obj.PaxName = bookPaxDetails.LastName + "/" + bookPaxDetails.FirstName + " " + bookPaxDetails.Title;

                        if (bookPaxDetails.Type == "ADT")
                        {
                            Obj.PaxAgeGroup = "AD";
                        }
                        else if (bookPaxDetails.Type == "CNN")
                        {
                            Obj.PaxAgeGroup = "CH";
                        }
                        else if (bookPaxDetails.Type == "INF")
                        {
                            Obj.PaxAgeGroup = "IN";
                        }
                        else
                        {
                            Obj.PaxAgeGroup = "AD";
                        }

                        Obj.Remarks = "";
                        // Unlike flight lines, hotel lines state the booking currency and carry
                        // the rounded exchange rate.
                        Obj.CurrencyCode = ObjbookMaster.Currency;
                        Obj.ExchangeRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);

                        // MarketFare is the rounded BaseFare with no extras added. The discount
                        // percent below is taken against this figure, so a discount of 50 on a
                        // fare of 400 gives 12.50.
                        Obj.MarketFare = bookPaxDetails.BaseFare != null ? Math.Round(Convert.ToDecimal(bookPaxDetails.BaseFare), 2) : 0;
                        Obj.DealFare = Obj.MarketFare;
                        Obj.ORCReceivedAmount = Math.Round(Obj.MarketFare - Obj.DealFare, 2);
                        Obj.ORCPaidAmount = Obj.ORCReceivedAmount;

                        Obj.CommPercent1 = ObjbookMaster.CommissionPer == null ? 0 : Math.Round(Convert.ToDecimal(ObjbookMaster.CommissionPer / ObjbookPax.Count), 2);

                        Obj.CommAmount1 = 0;
                        Obj.CommPercent2 = 0;
                        Obj.CommAmount2 = 0;
                        Obj.AirlineCancellationAmount = 0;
                        Obj.AgentCancellationAmount = 0;
                        decimal _discounttotal = Convert.ToDecimal(bookPaxDetails.AutoDiscount + bookPaxDetails.ManualDiscount);
                        decimal _discountingper = Obj.MarketFare != 0 ? (_discounttotal * 100) / Obj.MarketFare : 0;

                        Obj.DiscountPercent1 = Math.Round(_discountingper, 2);
                        Obj.DiscountAmount1 = Math.Round(_discounttotal, 2);
                        Obj.DiscountPercent2 = 0;
                        Obj.DiscountAmount2 = 0;

                        // The same four fee fields as in the flight branch form the total. Here a
                        // non-zero total always produces a service line, whatever the transaction
                        // type.
                        decimal _servicefeetotal = Convert.ToDecimal(bookPaxDetails.GrossServiceFee) + Convert.ToDecimal(bookPaxDetails.MarkupFee) + Convert.ToDecimal(bookPaxDetails.AgencyFee) + Convert.ToDecimal(bookPaxDetails.SubAgentFee);

                        Obj.ServiceFees = Math.Round(_servicefeetotal, 2);

                        Obj.TotalTax = bookPaxDetails.Tax != null ? Math.Round(Convert.ToDecimal(bookPaxDetails.Tax), 2) : 0;

                        // TotalCollection adds the per-passenger PG share to the stored Total,
                        // exactly as in the flight branch.
                        Obj.TotalCollection = bookPaxDetails.Total != null ? Math.Round(Convert.ToDecimal(bookPaxDetails.Total) + _PG_ServiceFee, 2) : 0;

                        Obj.TotalPayable = Obj.TotalCollection;
                        // BookingReference keeps the raw reference, dashes included, while
                        // VoucherNumber above was built from the cleaned and resized form.
                        Obj.BookingReference = bookPaxDetails.Hotel_BookingRefNo;
                        Obj.ConfirmationNo = bookPaxDetails.Hotel_BookingCode;
                        // The service city name is mapped through
                        // HotelCommonBL.FetchOBVATO_CityCode. The same lookup fills both city
                        // fields, and a null result is sent as "".
                        Obj.ServiceIssueCity =
                            VALDEDOR.Hotel.HotelCommonBL.FetchOBVATO_CityCode(ObjbookMaster.ServiceCityName) ?? "";
                        Obj.City = VALDEDOR.Hotel.HotelCommonBL.FetchOBVATO_CityCode(ObjbookMaster.ServiceCityName) ?? "";
                        Obj.AdultPaxCount = Convert.ToInt32(ObjbookMaster.AdultCount);
                        Obj.ChildPaxCount = Convert.ToInt32(ObjbookMaster.ChildCount);
                        Obj.InfantPaxCount = Convert.ToInt32(ObjbookMaster.InfantCount);
                        Obj.HotelCode = ObjbookMaster.HotelCode ?? "";
                        Obj.HotelName = ObjbookMaster.HotelName ?? "";
                        // Check-in is taken from the booking's TravelDate and check-out from
                        // Hotel_Checkout, both sent as yyyy-MM-dd.
                        Obj.HotelCheckInDate = Convert.ToDateTime(ObjbookMaster.TravelDate).ToString("yyyy-MM-dd");
                        Obj.HotelCheckOutDate = Convert.ToDateTime(ObjbookMaster.Hotel_Checkout).ToString("yyyy-MM-dd");
                        Obj.HotelRoomQty = Convert.ToInt32(ObjbookMaster.Hotel_TotalRooms);
                        Obj.HotelRoomRate = (decimal)Convert.ToInt32(bookPaxDetails.BaseFare);
                        Obj.HotelChain = ObjbookMaster.HotelChainName ?? "";
                        // Room type and room category are cut to at most 25 characters. Shorter
                        // text is sent unchanged.
                        Obj.HotelRoomType = (bookPaxDetails.RoomType.Substring(0, Math.Min(bookPaxDetails.RoomType.Length, 25)) ?? "");
                        Obj.HotelRoomBasis = (bookPaxDetails.RoomCategory.Substring(0, Math.Min(bookPaxDetails.RoomCategory.Length, 25))) ?? "";

                        Obj.AddDetail1 = "";
                        Obj.AddDetail2 = "";
                        Obj.AddDetail3 = "";
                        Obj.AddDetail4 = "";
                        Obj.AddDetail5 = "";
                        Obj.AddDetail6 = "";
                        Obj.AddDetail7 = "";
                        Obj.AddDetail8 = "";
                        Obj.AddDetail9 = "";
                        Obj.AddDetail10 = "";

                        // A hotel statutory VAT line is added only when VATAmount is non-null and
                        // non-zero and the transaction type is "S". It records the passenger's
                        // stored VAT against the passenger's Total, without the PG share.
                        List<EtravelWSModel.ListOfStatutoryTax> ListTax = new List<EtravelWSModel.ListOfStatutoryTax>();
                        if (bookPaxDetails.VATAmount != null)
                        {
                            if (bookPaxDetails.VATAmount != 0)
                            {
                                if (transactiontype == "S")
                                {
                                    EtravelWSModel.ListOfStatutoryTax ObjTax = new EtravelWSModel.ListOfStatutoryTax();
                                    ObjTax.TaxSerial = 1;
                                    ObjTax.TaxCode = _Etravel_OUTVATCode;
                                    ObjTax.TaxType = "OUTPUT";
                                    ObjTax.TaxOnComponent = "On Total";
                                    ObjTax.TaxOnAmount = Math.Round(Convert.ToDecimal(bookPaxDetails.Total), 2);
                                    ObjTax.TaxAmount = Math.Round(Convert.ToDecimal(bookPaxDetails.VATAmount), 2);
                                    ObjTax.TaxDetail1 = "";
                                    ObjTax.TaxDetail2 = "";
                                    ObjTax.TaxDetail3 = "";
                                    ObjTax.TaxDetail4 = "";
                                    ObjTax.TaxDetail5 = "";
                                    ObjTax.TaxDetail6 = "";
                                    ObjTax.TaxDetail7 = "";
                                    ObjTax.TaxDetail8 = "";
                                    ObjTax.TaxDetail9 = "";
                                    ObjTax.TaxDetail10 = "";
                                    ListTax.Add(ObjTax);
                                }
                            }
                        }
                        Obj.ListOfStatutoryTax = ListTax;

                        List<EtravelWSModel.ListOfAirlineTax> ListAirlineTax = new List<EtravelWSModel.ListOfAirlineTax>();

                        Obj.ListOfAirlineTax = ListAirlineTax;

                        List<EtravelWSModel.ListOfUdid> Listudid = new List<EtravelWSModel.ListOfUdid>();

                        Obj.ListOfUdid = Listudid;

                        List<EtravelWSModel.ListOfFop> ListOfFop = new List<EtravelWSModel.ListOfFop>();
                        // The cash, invoice and card entries are built exactly as in the flight
                        // branch: even splits of the booking cash and invoice amounts, plus a
                        // per-passenger card amount that includes the PG share.
                        if (ObjbookMaster.Cash != null)
                        {
                            if (ObjbookMaster.Cash != 0)
                            {
                                EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                                k.SettleType = "CASH"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                                k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.Cash / ObjbookPax.Count)), 2);
                                k.AmountInSettleCurrency = ObjbookMaster.Currency;
                                k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                                k.FopAmount = k.Amount;
                                k.FopDetail1 = "";
                                k.FopDetail2 = "";
                                k.FopDetail3 = "";
                                k.FopDetail4 = "";
                                k.FopDetail5 = "";
                                k.FopDetail6 = "";
                                k.FopDetail7 = "";
                                k.FopDetail8 = "";
                                k.FopDetail9 = "";
                                k.FopDetail10 = "";

                                ListOfFop.Add(k);
                            }
                        }

                        if (ObjbookMaster.InvoiceAmount != null)
                        {
                            if (ObjbookMaster.InvoiceAmount != 0)
                            {
                                EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                                k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                                k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.InvoiceAmount / ObjbookPax.Count)), 2);
                                k.AmountInSettleCurrency = ObjbookMaster.Currency;
                                k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                                k.FopAmount = k.Amount;
                                k.FopDetail1 = "";
                                k.FopDetail2 = "";
                                k.FopDetail3 = "";
                                k.FopDetail4 = "";
                                k.FopDetail5 = "";
                                k.FopDetail6 = "";
                                k.FopDetail7 = "";
                                k.FopDetail8 = "";
                                k.FopDetail9 = "";
                                k.FopDetail10 = "";

                                ListOfFop.Add(k);
                            }
                        }

                        if (ObjbookMaster.PaymentType == "CreditCard")
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                            k.Amount = Math.Round(Convert.ToDecimal((bookPaxDetails.Total)) + _PG_ServiceFee, 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";
                            ListOfFop.Add(k);
                        }

                        Obj.ListOfFop = ListOfFop;

                        List<EtravelWSModel.ListOfService> ListofServiceFee = new List<EtravelWSModel.ListOfService>();

                        //Add Service Fee to above saved voucher section.
                        if (_servicefeetotal != 0)
                        {
                            // The line is only built when the fee total is non-zero, and it is
                            // numbered 1 like every other service line.
                            EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                            s1.ServiceSerial = 1;

                            // Same case-insensitive inbound test as LocalOrInternational. A hotel
                            // in the configured country takes the inbound fee code, any other
                            // takes the outbound code, and with no country record the code is "".
                            if (objcountry != null)
                            {
                                if (ObjbookMaster.HotelCountry.ToLower() == objcountry.CountryName.ToLower() || ObjbookMaster.HotelCountry.ToLower() == objcountry.CountryCode.ToLower())
                                {
                                    s1.ServiceCode = _Etravel_HotelInbound_ServiceFeeCode;
                                }
                                else
                                {
                                    s1.ServiceCode = _Etravel_HotelOutbound_ServiceFeeCode;
                                }
                            }
                            else
                            {
                                s1.ServiceCode = "";
                            }

                            s1.ServiceAmount = Math.Round(Convert.ToDecimal(_servicefeetotal), 2);
                            s1.ServiceLocalAmount = Math.Round(Convert.ToDecimal(_servicefeetotal), 2);
                            s1.ServiceDetail1 = "";
                            s1.ServiceDetail2 = "";
                            s1.ServiceDetail3 = "";
                            s1.ServiceDetail4 = "";
                            s1.ServiceDetail5 = "";
                            s1.ServiceDetail6 = "";
                            s1.ServiceDetail7 = "";
                            s1.ServiceDetail8 = "";
                            s1.ServiceDetail9 = "";
                            s1.ServiceDetail10 = "";
                            ListofServiceFee.Add(s1);
                        }

                        // Unlike the flight branch, the PG service line is added for any
                        // transaction type whenever the passenger's PG share is non-zero.
                        if (_PG_ServiceFee != 0)
                        {
                            EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                            s1.ServiceSerial = 1;

                            s1.ServiceCode = _Etravel_PaymentGatewayServiceFeeCode;
                            s1.ServiceAmount = Math.Round(_PG_ServiceFee, 2);
                            s1.ServiceLocalAmount = Math.Round(_PG_ServiceFee, 2);
                            s1.ServiceDetail1 = "";
                            s1.ServiceDetail2 = "";
                            s1.ServiceDetail3 = "";
                            s1.ServiceDetail4 = "";
                            s1.ServiceDetail5 = "";
                            s1.ServiceDetail6 = "";
                            s1.ServiceDetail7 = "";
                            s1.ServiceDetail8 = "";
                            s1.ServiceDetail9 = "";
                            s1.ServiceDetail10 = "";
                            ListofServiceFee.Add(s1);
                        }

                        Obj.ListOfService = ListofServiceFee;
                        Listhoteldetail.Add(Obj);
                    }
                }

                // The hotel list replaces nothing else on the header; only
                // ListOfHotelVoucherDetails is filled for hotel bookings.
                Threedm.ListOfHotelVoucherDetails = Listhoteldetail;
            }
            else if (ObjbookMaster.BookingType == En_BookingType.Insurance.ToString())
            {
                // Insurance lines use the misc voucher model with the prefix "MIS". They apply no
                // PaxID filter, so every passenger on the booking gets a line even when a single
                // PaxID is passed.
                List<EtravelWSModel.ListOfMiscVoucherDetail> miscdetails = new List<EtravelWSModel.ListOfMiscVoucherDetail>();

                string _Destination = string.Empty;

                // The insurance destination is looked up as a two-letter country code to find a
                // city. _Destination stays "" when the destination is empty, no city is found or
                // its code is null, and that value feeds both city fields of every line.
                if (!string.IsNullOrEmpty(ObjbookMaster.Ins_Destination))
                {
                    var city = CountryMasterBL.FetchCityByCountryCode2Digit(ObjbookMaster.Ins_Destination);

                    if (city != null && city.CityCode != null)
                    {
                        _Destination = city.CityCode;
                    }
                }

                foreach (BookPaxDetails objbookpax in ObjbookPax)
                {
                    decimal _PG_ServiceFee = 0;

                    if (ObjbookMaster.PG_ServiceFee != 0)
                    {
                        _PG_ServiceFee = ObjbookMaster.PG_ServiceFee / ObjbookPax.Count;
                    }

                    EtravelWSModel.ListOfMiscVoucherDetail Obj = new EtravelWSModel.ListOfMiscVoucherDetail();

                    string _TicketNumber = string.Empty;

                    // Slashes are removed from the policy number. A missing policy number yields
                    // "", which is then padded to "0000000000".
                    if (!string.IsNullOrEmpty(ObjbookMaster.Ins_PolicyNumber))
                    {
                        _TicketNumber = ObjbookMaster.Ins_PolicyNumber.Replace("/", "");
                    }
                    else
                    {
                        _TicketNumber = ObjbookMaster.Ins_PolicyNumber ?? "";
                    }

                    Obj.Airline = "MIS";
                    // Unlike the hotel and visa branches, a long policy number keeps its last ten
                    // characters. "AB/12345/6789012" becomes "AB123456789012" and then
                    // "3456789012".
                    if (_TicketNumber.Length > 10)
                    {
                        Obj.VoucherNumber = _TicketNumber.Substring(_TicketNumber.Length - 10);
                    }
                    else
                    {
                        Obj.VoucherNumber = _TicketNumber.PadLeft(10, '0');
                    }


                    Obj.BSPFlag = "N"; // only for Flight
                    Obj.TicketStatus = transactiontype;
                    Obj.TicketDate = ObjbookMaster.BookDate.ToString("yyyy-MM-dd");
                    Obj.Branch = _Etravel_BranchCode; // DB USING CREATION USER's BRANCH 
                    Obj.IssueMode = "NORMAL";
                    // Every insurance line takes its PNRNo from the first passenger's TicketNo,
                    // slashes removed, rather than from its own passenger.
                    Obj.PNRNo = (ObjbookPax.FirstOrDefault().TicketNo ?? "").Replace("/", "");
                    Obj.AgentCode = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                    Obj.SourceAgent = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                    Obj.IataCode = "";
                    Obj.BookingPcc = "";
                    Obj.IssuingPcc = "";
                    Obj.ExchangeDocNo = "";

                    // This comparison is exact and case-sensitive, unlike the hotel one. When the
                    // country record is null, the field is left unset rather than "".
                    if (objcountry != null)
                    {
                        if (ObjbookMaster.Ins_Destination == objcountry.CountryCode || ObjbookMaster.Ins_Destination == objcountry.CountryName)
                        {
                            Obj.LocalOrInternational = "Inbound";
                        }
                        else
                        {
                            Obj.LocalOrInternational = "Outbound";
                        }

                    }

                    if (objuser != null && !String.IsNullOrEmpty(objuser.ConsultantID) && objuser.ConsultantID != "0")
                    {
                        Obj.BookingExecutive = objuser.ConsultantID.ToString().Trim();
                        Obj.IssuingExecutive = objuser.ConsultantID.ToString().Trim();
                        Obj.SalesExecutive = objuser.ConsultantID.ToString().Trim();
                    }
                    else
                    {
                        Obj.BookingExecutive = _Etravel_BookingClerk;
                        Obj.IssuingExecutive = _Etravel_BookingClerk;
                        Obj.SalesExecutive = _Etravel_BookingClerk;
                    }

                    Obj.ProcessType = "N"; // N Normal B Batch
                    Obj.PaxName = objbookpax.LastName + "/" + objbookpax.FirstName + " " + objbookpax.Title;

                    if (objbookpax.Type == "ADT")
                    {
                        Obj.PaxAgeGroup = "AD";
                    }
                    else if (objbookpax.Type == "CNN")
                    {
                        Obj.PaxAgeGroup = "CH";
                    }
                    else if (objbookpax.Type == "INF")
                    {
                        Obj.PaxAgeGroup = "IN";
                    }
                    else
                    {
                        Obj.PaxAgeGroup = "AD";
                    }

                    Obj.Remarks = "";
                    Obj.CurrencyCode = ObjbookMaster.Currency;
                    // As with the hotel and flight rates, this keeps two decimals. A rate of 3.67
                    // is sent as 3.67.
                    Obj.ExchangeRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                    // Insurance MarketFare is the rounded BaseFare with no extras. A null BaseFare
                    // gives 0, which also forces the discount percent below to 0.
                    Obj.MarketFare = objbookpax.BaseFare != null ? Math.Round(Convert.ToDecimal(objbookpax.BaseFare), 2) : 0;
                    Obj.DealFare = Obj.MarketFare;
                    Obj.ORCReceivedAmount = Math.Round(Obj.MarketFare - Obj.DealFare, 2);
                    Obj.ORCPaidAmount = Obj.ORCReceivedAmount;
                    Obj.CommPercent1 = ObjbookMaster.CommissionPer == null ? 0 : Math.Round(Convert.ToDecimal(ObjbookMaster.CommissionPer / ObjbookPax.Count));
                    Obj.CommAmount1 = 0;
                    Obj.CommPercent2 = 0;
                    Obj.CommAmount2 = 0;
                    Obj.AirlineCancellationAmount = 0;
                    Obj.AgentCancellationAmount = 0;

                    // The discount percent is taken against MarketFare: a discount of 30 on a fare
                    // of 600 gives 5.00.
                    decimal _discounttotal = Convert.ToDecimal(objbookpax.AutoDiscount + objbookpax.ManualDiscount);
                    decimal _discountingper = Obj.MarketFare != 0 ? (_discounttotal * 100) / Obj.MarketFare : 0;

                    Obj.DiscountPercent1 = Math.Round(_discountingper, 2);
                    Obj.DiscountAmount1 = Math.Round(_discounttotal, 2);
                    Obj.DiscountPercent2 = 0;
                    Obj.DiscountAmount2 = 0;

                    decimal _servicefeetotal = Convert.ToDecimal(objbookpax.GrossServiceFee) + Convert.ToDecimal(objbookpax.MarkupFee) + Convert.ToDecimal(objbookpax.AgencyFee) + Convert.ToDecimal(objbookpax.SubAgentFee);

                    Obj.ServiceFees = Math.Round(_servicefeetotal, 2);
                    Obj.TotalTax = objbookpax.Tax != null ? Math.Round(Convert.ToDecimal(objbookpax.Tax)) : 0;
                    // The per-passenger PG share is added to the stored Total, as in the other
                    // branches. TotalPayable repeats the figure.
                    Obj.TotalCollection = objbookpax.Total != null ? Math.Round(Convert.ToDecimal(objbookpax.Total) + _PG_ServiceFee, 2) : 0;
                    Obj.TotalPayable = Obj.TotalCollection;
                    // The booking's certificate number is sent as BookingReference. ConfirmationNo
                    // reuses the first passenger's raw ticket number, so every insurance line
                    // shows the same value.
                    Obj.BookingReference = ObjbookMaster.Ins_CertificateNo;
                    Obj.ConfirmationNo = ObjbookPax.FirstOrDefault().TicketNo;
                    Obj.ServiceIssueCity = _Destination;
                    Obj.City = _Destination;
                    Obj.AdultPaxCount = (int)ObjbookMaster.AdultCount;
                    Obj.ChildPaxCount = (int)ObjbookMaster.ChildCount;
                    Obj.InfantPaxCount = (int)ObjbookMaster.InfantCount;
                    // Misc lines carry a fixed service type, "INSURANCE" here and "VISA" in the
                    // visa branch.
                    Obj.MiscServiceType = "INSURANCE"; // Visa, Insurance 
                    Obj.MiscServiceDescription = "";
                    Obj.MiscServiceSubType = "";
                    // The cover period runs from TravelDate to Ins_ExpiryDate, both as yyyy-MM-dd.
                    // A null date becomes "" instead of a converted default.
                    Obj.MiscFromDate = ObjbookMaster.TravelDate == null ? "" : Convert.ToDateTime(ObjbookMaster.TravelDate).ToString("yyyy-MM-dd");
                    Obj.MiscToDate = ObjbookMaster.Ins_ExpiryDate == null ? "" : Convert.ToDateTime(ObjbookMaster.Ins_ExpiryDate).ToString("yyyy-MM-dd");
                    Obj.MiscNoofUnits = 0;
                    Obj.MiscRate = 0;
                    Obj.AddDetail1 = "";
                    Obj.AddDetail2 = "";
                    Obj.AddDetail3 = "";
                    Obj.AddDetail4 = "";
                    Obj.AddDetail5 = "";
                    Obj.AddDetail6 = "";
                    Obj.AddDetail7 = "";
                    Obj.AddDetail8 = "";
                    Obj.AddDetail9 = "";
                    Obj.AddDetail10 = "";
                    Obj.AddDetail12 = "";
                    Obj.AddDetail13 = "";
                    Obj.AddDetail15 = "";
                    Obj.AddDetail15 = "";
                    Obj.AddDetail16 = "";
                    Obj.AddDetail17 = "";
                    Obj.AddDetail18 = "";
                    Obj.AddDetail19 = "";
                    Obj.AddDetail20 = "";


                    List<EtravelWSModel.ListOfStatutoryTax> ListTax = new List<EtravelWSModel.ListOfStatutoryTax>();

                    // A statutory line with the output VAT code is added for any transaction type
                    // whenever the passenger's VATAmount is non-null and non-zero. Unlike the
                    // hotel line, it gives 0 as TaxOnAmount.
                    if (objbookpax.VATAmount != null)
                    {
                        if (objbookpax.VATAmount != 0)
                        {
                            EtravelWSModel.ListOfStatutoryTax ObjTax = new EtravelWSModel.ListOfStatutoryTax();
                            ObjTax.TaxSerial = 1;
                            ObjTax.TaxCode = _Etravel_OUTVATCode;
                            ObjTax.TaxType = "OUTPUT";
                            ObjTax.TaxOnComponent = "";
                            ObjTax.TaxOnAmount = 0;
                            ObjTax.TaxDetail1 = "";
                            ObjTax.TaxDetail2 = "";
                            ObjTax.TaxDetail3 = "";
                            ObjTax.TaxDetail4 = "";
                            ObjTax.TaxDetail5 = "";
                            ObjTax.TaxDetail6 = "";
                            ObjTax.TaxDetail7 = "";
                            ObjTax.TaxDetail8 = "";
                            ObjTax.TaxDetail9 = "";
                            ObjTax.TaxDetail10 = "";
                            ListTax.Add(ObjTax);
                        }
                    }
                    Obj.ListOfStatutoryTax = ListTax;
                    List<EtravelWSModel.ListOfAirlineTax> ListAirlineTax = new List<EtravelWSModel.ListOfAirlineTax>();
                    Obj.ListOfAirlineTax = ListAirlineTax;
                    List<EtravelWSModel.ListOfUdid> Listudid = new List<EtravelWSModel.ListOfUdid>();
                    Obj.ListOfUdid = Listudid;

                    List<EtravelWSModel.ListOfFop> ListOfFop = new List<EtravelWSModel.ListOfFop>();

                    // Settlement entries repeat the flight rules: even splits of booking cash and
                    // invoice amounts over all passengers, plus a card entry of the passenger
                    // Total plus the PG share.
                    if (ObjbookMaster.Cash != null)
                    {
                        if (ObjbookMaster.Cash != 0)
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CASH"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                            k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.Cash / ObjbookPax.Count)), 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";

                            ListOfFop.Add(k);
                        }
                    }



                    if (ObjbookMaster.InvoiceAmount != null)
                    {
                        if (ObjbookMaster.InvoiceAmount != 0)
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                            k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.InvoiceAmount / ObjbookPax.Count)), 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";

                            ListOfFop.Add(k);
                        }
                    }

                    if (ObjbookMaster.PaymentType == "CreditCard")
                    {
                        EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                        k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                        k.Amount = Math.Round(Convert.ToDecimal((objbookpax.Total)) + _PG_ServiceFee, 2);
                        k.AmountInSettleCurrency = ObjbookMaster.Currency;
                        k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                        k.FopAmount = k.Amount;
                        k.FopDetail1 = "";
                        k.FopDetail2 = "";
                        k.FopDetail3 = "";
                        k.FopDetail4 = "";
                        k.FopDetail5 = "";
                        k.FopDetail6 = "";
                        k.FopDetail7 = "";
                        k.FopDetail8 = "";
                        k.FopDetail9 = "";
                        k.FopDetail10 = "";

                        ListOfFop.Add(k);
                    }

                    Obj.ListOfFop = ListOfFop;

                    List<EtravelWSModel.ListOfService> ListofServiceFee = new List<EtravelWSModel.ListOfService>();
                    // A non-zero fee total is sent as one service line under the configured
                    // insurance fee code, for any transaction type.
                    if (_servicefeetotal != 0)
                    {
                        EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                        s1.ServiceSerial = 1;
                        s1.ServiceCode = _Etravel_InsuranceServiceFeeCode;
                        s1.ServiceAmount = Math.Round(Convert.ToDecimal(_servicefeetotal), 2);
                        s1.ServiceLocalAmount = Math.Round(Convert.ToDecimal(_servicefeetotal), 2);
                        s1.ServiceDetail1 = "";
                        s1.ServiceDetail2 = "";
                        s1.ServiceDetail3 = "";
                        s1.ServiceDetail4 = "";
                        s1.ServiceDetail5 = "";
                        s1.ServiceDetail6 = "";
                        s1.ServiceDetail7 = "";
                        s1.ServiceDetail8 = "";
                        s1.ServiceDetail9 = "";
                        s1.ServiceDetail10 = "";
                        ListofServiceFee.Add(s1);
                    }

                    // The passenger's PG share gets its own service line under the PG fee code
                    // whenever it is non-zero.
                    if (_PG_ServiceFee != 0)
                    {
                        EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                        s1.ServiceSerial = 1;

                        s1.ServiceCode = _Etravel_PaymentGatewayServiceFeeCode;
                        s1.ServiceAmount = Math.Round(_PG_ServiceFee, 2);
                        s1.ServiceLocalAmount = Math.Round(_PG_ServiceFee, 2);
                        s1.ServiceDetail1 = "";
                        s1.ServiceDetail2 = "";
                        s1.ServiceDetail3 = "";
                        s1.ServiceDetail4 = "";
                        s1.ServiceDetail5 = "";
                        s1.ServiceDetail6 = "";
                        s1.ServiceDetail7 = "";
                        s1.ServiceDetail8 = "";
                        s1.ServiceDetail9 = "";
                        s1.ServiceDetail10 = "";
                        ListofServiceFee.Add(s1);
                    }

                    Obj.ListOfService = ListofServiceFee;
                    miscdetails.Add(Obj);
                }

                // Fills ListOfMiscVoucherDetails. The visa branch sets the same list, but only one
                // branch runs per booking.
                Threedm.ListOfMiscVoucherDetails = miscdetails;
            }
            else if (ObjbookMaster.BookingType == En_BookingType.Visa.ToString())
            {
                // Visa lines also use the misc model with "MIS". They differ from insurance in
                // four ways: a per-passenger supplier lookup, a VAT amount taken back out of
                // VAT-inclusive fees, executives always set to the booking clerk, and fixed city
                // codes.
                List<EtravelWSModel.ListOfMiscVoucherDetail> miscdetails = new List<EtravelWSModel.ListOfMiscVoucherDetail>();

                string _Destination = string.Empty;

                if (!string.IsNullOrEmpty(ObjbookMaster.Visa_Destination))
                {
                    var city = CountryMasterBL.FetchCityByCountryCode2Digit(ObjbookMaster.Visa_Destination);

                    if (city != null && city.CityCode != null)
                    {
                        _Destination = city.CityCode;
                    }
                }

                // No PaxID filter applies here either; every passenger on the booking gets a visa
                // line.
                foreach (BookPaxDetails objbookpax in ObjbookPax)
                {
                    // The supplier is found per passenger by prefixing "Visa_" to the name of the
                    // robot stored on the passenger. When no robot is found, the lookup uses
                    // "Visa_" alone.
                    string suppliername = "";
                    try
                    {
                        var r = VisaServiceBL.FatchRobotbyID(Convert.ToInt32(objbookpax.RobotId));
                        if (r != null)
                        {
                            suppliername = r.RobotName;
                        }
                        suppliername = "Visa_" + suppliername;

                        // objsup is overwritten for this passenger and stays overwritten for later
                        // passengers. When the lookup throws, the empty catch leaves objsup as it
                        // was, either the booking-level supplier or the previous passenger's
                        // match.
                        objsup = SupplierBL.FetchSupplier().AsQueryable().Where(x => x.SupplierName == suppliername).FirstOrDefault();

                    }
                    catch
                    {
                    }


                    // The PG share is split over all passengers, as in the other branches, and
                    // feeds the PG VAT figures computed next.
                    decimal _PG_ServiceFee = 0;

                    if (ObjbookMaster.PG_ServiceFee != 0)
                    {
                        _PG_ServiceFee = ObjbookMaster.PG_ServiceFee / ObjbookPax.Count;
                    }


                    // Tax Caluculation /Manually setting .
                    decimal _Etravel_VatRateVal = 0;
                    decimal _Etravel_VatRateValAmt = 0;
                    decimal _Etravel_VatRateValAmtActual = 0;
                    decimal _Etravel_VatRateValAmtPG = 0;
                    decimal _Etravel_VatRateValAmtActualPG = 0;

                    // An empty VAT rate setting leaves the rate at 0. Every VAT figure then stays
                    // 0, no statutory lines are added, and the service line carries the full
                    // ServiceFee.
                    if (!String.IsNullOrEmpty(_Etravel_VatRate))
                        _Etravel_VatRateVal = Convert.ToDecimal(_Etravel_VatRate);

                    if (_Etravel_VatRateVal != 0)
                    {
                        if (objbookpax.ServiceFee != null)
                        {
                            if (objbookpax.ServiceFee != 0)
                            {
                                // ServiceFee is treated as VAT-inclusive. With a rate of 5, a fee
                                // of 105 has a net of 105 / 1.05 = 100, so the VAT part is 5.00. A
                                // null or zero ServiceFee leaves both figures at 0.
                                _Etravel_VatRateValAmt = Convert.ToDecimal(objbookpax.ServiceFee) / ((1 + (_Etravel_VatRateVal / 100)));
                                _Etravel_VatRateValAmtActual = Math.Round(Convert.ToDecimal(objbookpax.ServiceFee) - _Etravel_VatRateValAmt, 2);
                            }
                        }
                    }


                    if (_Etravel_VatRateVal != 0 && _PG_ServiceFee != 0)
                    {
                        // The PG share is split the same way: a share of 21 at 5 percent has a net
                        // of 20 and a VAT part of 1.00.
                        _Etravel_VatRateValAmtPG = Convert.ToDecimal(_PG_ServiceFee) / ((1 + (_Etravel_VatRateVal / 100)));
                        _Etravel_VatRateValAmtActualPG = Math.Round((_PG_ServiceFee - _Etravel_VatRateValAmtPG), 2);
                    }

                    EtravelWSModel.ListOfMiscVoucherDetail Obj = new EtravelWSModel.ListOfMiscVoucherDetail();

                    string _TicketNumber = string.Empty;

                    // A null or empty ticket number is normalised to "", which routes the voucher
                    // to the booking-id fallback below.
                    if (!string.IsNullOrEmpty(objbookpax.TicketNo))
                    {
                        _TicketNumber = objbookpax.TicketNo;
                    }
                    else
                    {
                        _TicketNumber = "";
                    }

                    Obj.Airline = "MIS";
                    // Ticket numbers longer than ten characters keep their first ten. An empty one
                    // uses the booking id padded to ten, so 4567 becomes "0000004567". Anything
                    // else is zero-padded.
                    if (_TicketNumber.Length > 10)
                    {
                        Obj.VoucherNumber = _TicketNumber.Substring(0, 10);
                    }
                    else if (string.IsNullOrEmpty(_TicketNumber))
                    {
                        Obj.VoucherNumber = ObjbookMaster.BookingId.ToString().PadLeft(10, '0');
                    }
                    else
                    {
                        Obj.VoucherNumber = _TicketNumber.PadLeft(10, '0');
                    }
                    Obj.BSPFlag = "N"; // only for Flight
                    Obj.TicketStatus = transactiontype;
                    Obj.TicketDate = ObjbookMaster.BookDate.ToString("yyyy-MM-dd");
                    Obj.Branch = _Etravel_BranchCode; // DB USING CREATION USER's BRANCH 
                    Obj.IssueMode = "NORMAL";
                    Obj.PNRNo = "";
                    Obj.AgentCode = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                    Obj.SourceAgent = objsup != null ? (objsup.BackOfficeId ?? "") : "";
                    Obj.IataCode = "";
                    Obj.BookingPcc = "";
                    Obj.IssuingPcc = "";
                    Obj.ExchangeDocNo = "";
                    // Exact, case-sensitive match of the visa destination against the configured
                    // country's code or name. With no country record, the field is "".
                    if (objcountry != null)
                    {
                        if (ObjbookMaster.Visa_Destination == objcountry.CountryCode || ObjbookMaster.Visa_Destination == objcountry.CountryName)
                        {
                            Obj.LocalOrInternational = "Inbound";
                        }
                        else
                        {
                            Obj.LocalOrInternational = "Outbound";
                        }

                    }
                    else
                    {
                        Obj.LocalOrInternational = "";
                    }

                    // Visa lines always take the configured booking clerk for all three
                    // executives, even when the booking's user has a ConsultantID.
                    Obj.BookingExecutive = _Etravel_BookingClerk;
                    Obj.IssuingExecutive = _Etravel_BookingClerk;
                    Obj.SalesExecutive = _Etravel_BookingClerk;

                    Obj.ProcessType = "N"; // N Normal B Batch
                    Obj.PaxName = objbookpax.LastName + "/" + objbookpax.FirstName + " " + objbookpax.Title;

                    if (objbookpax.Type == "ADT")
                    {
                        Obj.PaxAgeGroup = "AD";
                    }
                    else if (objbookpax.Type == "CNN")
                    {
                        Obj.PaxAgeGroup = "CH";
                    }
                    else if (objbookpax.Type == "INF")
                    {
                        Obj.PaxAgeGroup = "IN";
                    }
                    else
                    {
                        Obj.PaxAgeGroup = "AD";
                    }

                    Obj.Remarks = "";
                    Obj.CurrencyCode = ObjbookMaster.Currency;
                    // As with insurance, the visa exchange rate is rounded to two decimals.
                    Obj.ExchangeRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                    // MarketFare is the rounded BaseFare. Unlike the other branches, the ORC
                    // amount is not passed through Math.Round, but it is always zero anyway
                    // because DealFare equals MarketFare.
                    Obj.MarketFare = objbookpax.BaseFare != null ? Math.Round(Convert.ToDecimal(objbookpax.BaseFare), 2) : 0;
                    Obj.DealFare = Obj.MarketFare;
                    Obj.ORCReceivedAmount = Obj.MarketFare - Obj.DealFare;
                    Obj.ORCPaidAmount = Obj.ORCReceivedAmount;
                    Obj.CommPercent1 = ObjbookMaster.CommissionPer == null ? 0 : Math.Round(Convert.ToDecimal(ObjbookMaster.CommissionPer / ObjbookPax.Count));
                    Obj.CommAmount1 = 0;
                    Obj.CommPercent2 = 0;
                    Obj.CommAmount2 = 0;
                    Obj.AirlineCancellationAmount = 0;
                    Obj.AgentCancellationAmount = 0;

                    // The discount percent is taken against MarketFare and guarded for zero, as in
                    // the other branches.
                    decimal _discounttotal = Convert.ToDecimal(objbookpax.AutoDiscount + objbookpax.ManualDiscount);
                    decimal _discountingper = Obj.MarketFare != 0 ? (_discounttotal * 100) / Obj.MarketFare : 0;

                    Obj.DiscountPercent1 = Math.Round(_discountingper, 2);
                    Obj.DiscountAmount1 = Math.Round(_discounttotal, 2);
                    Obj.DiscountPercent2 = 0;
                    Obj.DiscountAmount2 = 0;

                    // The service-fee total here only decides whether a visa service line is sent.
                    // The amount on that line comes from the passenger's ServiceFee field after
                    // VAT is taken out.
                    decimal _servicefeetotal = Convert.ToDecimal(objbookpax.GrossServiceFee) + Convert.ToDecimal(objbookpax.MarkupFee) + Convert.ToDecimal(objbookpax.AgencyFee) + Convert.ToDecimal(objbookpax.SubAgentFee);

                    Obj.ServiceFees = Math.Round(_servicefeetotal, 2);

                    Obj.TotalTax = objbookpax.Tax != null ? Math.Round(Convert.ToDecimal(objbookpax.Tax)) : 0;

                    Obj.TotalCollection = objbookpax.Total != null ? Math.Round(Convert.ToDecimal(objbookpax.Total) + _PG_ServiceFee, 2) : 0;

                    Obj.TotalPayable = Obj.TotalCollection;
                    // Both reference fields are the booking id padded to ten digits, so every visa
                    // line of one booking shares them.
                    Obj.BookingReference = ObjbookMaster.BookingId.ToString().PadLeft(10, '0'); // Visa Voucher 
                    Obj.ConfirmationNo = ObjbookMaster.BookingId.ToString().PadLeft(10, '0');
                    // Both city fields are the literal "DXB" for every visa line, whatever the
                    // destination lookup above found.
                    Obj.ServiceIssueCity = "DXB";
                    Obj.City = "DXB";
                    Obj.AdultPaxCount = (int)ObjbookMaster.AdultCount;
                    Obj.ChildPaxCount = (int)ObjbookMaster.ChildCount;
                    Obj.InfantPaxCount = (int)ObjbookMaster.InfantCount;
                    Obj.MiscServiceType = "VISA"; // Visa, Insurance 
                    Obj.MiscServiceDescription = "";
                    Obj.MiscServiceSubType = "";
                    // The visa line spans a single day: the to-date copies the from-date taken
                    // from TravelDate. A null TravelDate converts to DateTime.MinValue and is sent
                    // as 0001-01-01.
                    Obj.MiscFromDate = Convert.ToDateTime(ObjbookMaster.TravelDate).ToString("yyyy-MM-dd");
                    Obj.MiscToDate = Obj.MiscFromDate;
                    Obj.MiscNoofUnits = 0;
                    Obj.MiscRate = 0;
                    Obj.AddDetail1 = "";
                    Obj.AddDetail2 = "";
                    Obj.AddDetail3 = "";
                    Obj.AddDetail4 = "";
                    Obj.AddDetail5 = "";
                    Obj.AddDetail6 = "";
                    Obj.AddDetail7 = "";
                    Obj.AddDetail8 = "";
                    Obj.AddDetail9 = "";
                    Obj.AddDetail10 = "";
                    Obj.AddDetail12 = "";
                    Obj.AddDetail13 = "";
                    Obj.AddDetail15 = "";
                    Obj.AddDetail15 = "";
                    Obj.AddDetail16 = "";
                    Obj.AddDetail17 = "";
                    Obj.AddDetail18 = "";
                    Obj.AddDetail19 = "";
                    Obj.AddDetail20 = "";
                    List<EtravelWSModel.ListOfStatutoryTax> ListTax = new List<EtravelWSModel.ListOfStatutoryTax>();

                    // Up to two statutory lines are possible, one for the service fee and one for
                    // the PG share, and each is added only when its VAT part is non-zero. Both use
                    // the output VAT code and the configured rate, and both are numbered 1.
                    if (_Etravel_VatRateVal != 0)
                    {
                        if (_Etravel_VatRateValAmtActual != 0)
                        {
                            EtravelWSModel.ListOfStatutoryTax ObjTax = new EtravelWSModel.ListOfStatutoryTax();
                            ObjTax.TaxSerial = 1;
                            ObjTax.TaxCode = _Etravel_OUTVATCode;
                            ObjTax.TaxType = "OUTPUT";
                            ObjTax.TaxOnComponent = "SERVICE FEE";
                            // TaxOnAmount is the fee minus its VAT part: 105 - 5.00 = 100.00 in
                            // the earlier example, with TaxAmount 5.00.
                            ObjTax.TaxOnAmount = Math.Round(Convert.ToDecimal(objbookpax.ServiceFee - _Etravel_VatRateValAmtActual), 2);
                            ObjTax.TaxPercentage = _Etravel_VatRateVal;
                            ObjTax.TaxAmount = Math.Round(_Etravel_VatRateValAmtActual, 2);
                            ObjTax.TaxDetail1 = "";
                            ObjTax.TaxDetail2 = "";
                            ObjTax.TaxDetail3 = "";
                            ObjTax.TaxDetail4 = "";
                            ObjTax.TaxDetail5 = "";
                            ObjTax.TaxDetail6 = "";
                            ObjTax.TaxDetail7 = "";
                            ObjTax.TaxDetail8 = "";
                            ObjTax.TaxDetail9 = "";
                            ObjTax.TaxDetail10 = "";
                            ListTax.Add(ObjTax);
                        }
                        if (_Etravel_VatRateValAmtActualPG != 0)
                        {
                            EtravelWSModel.ListOfStatutoryTax ObjTax = new EtravelWSModel.ListOfStatutoryTax();
                            ObjTax.TaxSerial = 1;
                            ObjTax.TaxCode = _Etravel_OUTVATCode;
                            ObjTax.TaxType = "OUTPUT";
                            ObjTax.TaxOnComponent = "PAYMENT GATEWAY FEE";
                            // The PG line is built the same way: a share of 21 gives TaxOnAmount
                            // 20.00 and TaxAmount 1.00.
                            ObjTax.TaxOnAmount = Math.Round(_PG_ServiceFee - _Etravel_VatRateValAmtActualPG, 2);
                            ObjTax.TaxPercentage = _Etravel_VatRateVal;
                            ObjTax.TaxAmount = Math.Round(_Etravel_VatRateValAmtActualPG, 2);
                            ObjTax.TaxDetail1 = "";
                            ObjTax.TaxDetail2 = "";
                            ObjTax.TaxDetail3 = "";
                            ObjTax.TaxDetail4 = "";
                            ObjTax.TaxDetail5 = "";
                            ObjTax.TaxDetail6 = "";
                            ObjTax.TaxDetail7 = "";
                            ObjTax.TaxDetail8 = "";
                            ObjTax.TaxDetail9 = "";
                            ObjTax.TaxDetail10 = "";
                            ListTax.Add(ObjTax);
                        }
                    }
                    Obj.ListOfStatutoryTax = ListTax;
                    List<EtravelWSModel.ListOfAirlineTax> ListAirlineTax = new List<EtravelWSModel.ListOfAirlineTax>();
                    Obj.ListOfAirlineTax = ListAirlineTax;
                    List<EtravelWSModel.ListOfUdid> Listudid = new List<EtravelWSModel.ListOfUdid>();
                    Obj.ListOfUdid = Listudid;

                    List<EtravelWSModel.ListOfFop> ListOfFop = new List<EtravelWSModel.ListOfFop>();

                    // Cash and invoice amounts are split evenly over all passengers as in the
                    // other branches. The card entry uses the passenger Total plus the PG share,
                    // and FopAmount is rounded to two places again.
                    if (ObjbookMaster.Cash != null)
                    {
                        if (ObjbookMaster.Cash != 0)
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CASH"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                            k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.Cash / ObjbookPax.Count)), 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";

                            ListOfFop.Add(k);
                        }
                    }
                    if (ObjbookMaster.InvoiceAmount != null)
                    {
                        if (ObjbookMaster.InvoiceAmount != 0)
                        {
                            EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                            k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                            k.Amount = Math.Round(Convert.ToDecimal((ObjbookMaster.InvoiceAmount / ObjbookPax.Count)), 2);
                            k.AmountInSettleCurrency = ObjbookMaster.Currency;
                            k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                            k.FopAmount = k.Amount;
                            k.FopDetail1 = "";
                            k.FopDetail2 = "";
                            k.FopDetail3 = "";
                            k.FopDetail4 = "";
                            k.FopDetail5 = "";
                            k.FopDetail6 = "";
                            k.FopDetail7 = "";
                            k.FopDetail8 = "";
                            k.FopDetail9 = "";
                            k.FopDetail10 = "";

                            ListOfFop.Add(k);
                        }
                    }

                    if (ObjbookMaster.PaymentType == "CreditCard")
                    {
                        EtravelWSModel.ListOfFop k = new EtravelWSModel.ListOfFop();
                        k.SettleType = "CREDIT"; //CASH, CREDIT, TOURINST,  BANK, VCUR, VCHQ, MCUR, MCHQ, CCUR, CCHQ  
                        k.Amount = Math.Round(Convert.ToDecimal((objbookpax.Total)) + _PG_ServiceFee, 2);
                        k.AmountInSettleCurrency = ObjbookMaster.Currency;
                        k.FopExRate = ObjbookMaster.Rate == null ? 1 : Math.Round(Convert.ToDecimal(ObjbookMaster.Rate), 2);
                        k.FopAmount = Math.Round(k.Amount, 2);
                        k.FopDetail1 = "";
                        k.FopDetail2 = "";
                        k.FopDetail3 = "";
                        k.FopDetail4 = "";
                        k.FopDetail5 = "";
                        k.FopDetail6 = "";
                        k.FopDetail7 = "";
                        k.FopDetail8 = "";
                        k.FopDetail9 = "";
                        k.FopDetail10 = "";

                        ListOfFop.Add(k);
                    }
                    Obj.ListOfFop = ListOfFop;
                    List<EtravelWSModel.ListOfService> ListofServiceFee = new List<EtravelWSModel.ListOfService>();
                    // The line is gated on the four-field fee total but carries ServiceFee minus
                    // its VAT part. In the example, 105 is sent as 100.00, so the net fee and the
                    // VAT line add back to the original fee.
                    if (_servicefeetotal != 0)
                    {
                        EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                        s1.ServiceSerial = 1;
                        s1.ServiceCode = _Etravel_VisaServiceFeeCode;

                        // When the VAT rate is 0 or ServiceFee is null, nothing is subtracted and
                        // the rounded ServiceFee is sent as is; a null ServiceFee is sent as 0.
                        s1.ServiceAmount = Math.Round(Convert.ToDecimal(objbookpax.ServiceFee) - _Etravel_VatRateValAmtActual, 2);
                        s1.ServiceLocalAmount = Math.Round(Convert.ToDecimal(objbookpax.ServiceFee) - _Etravel_VatRateValAmtActual, 2);
                        s1.ServiceDetail1 = "";
                        s1.ServiceDetail2 = "";
                        s1.ServiceDetail3 = "";
                        s1.ServiceDetail4 = "";
                        s1.ServiceDetail5 = "";
                        s1.ServiceDetail6 = "";
                        s1.ServiceDetail7 = "";
                        s1.ServiceDetail8 = "";
                        s1.ServiceDetail9 = "";
                        s1.ServiceDetail10 = "";
                        ListofServiceFee.Add(s1);
                    }

                    // Any non-zero PG share yields a PG service line under the configured PG fee
                    // code, for every transaction type.
                    if (_PG_ServiceFee != 0)
                    {
                        EtravelWSModel.ListOfService s1 = new EtravelWSModel.ListOfService();
                        s1.ServiceSerial = 1;

                        s1.ServiceCode = _Etravel_PaymentGatewayServiceFeeCode;
                        s1.ServiceAmount = Math.Round(_PG_ServiceFee);
                        s1.ServiceLocalAmount = Math.Round(_PG_ServiceFee);
                        s1.ServiceDetail1 = "";
                        s1.ServiceDetail2 = "";
                        s1.ServiceDetail3 = "";
                        s1.ServiceDetail4 = "";
                        s1.ServiceDetail5 = "";
                        s1.ServiceDetail6 = "";
                        s1.ServiceDetail7 = "";
                        s1.ServiceDetail8 = "";
                        s1.ServiceDetail9 = "";
                        s1.ServiceDetail10 = "";
                        ListofServiceFee.Add(s1);
                    }


                    Obj.ListOfService = ListofServiceFee;

                    miscdetails.Add(Obj);
                }

                // Fills the same misc list as insurance, since a booking takes only one type
                // branch.
                Threedm.ListOfMiscVoucherDetails = miscdetails;
            }





            // Indented formatting keeps the payload readable. Lists left unset by the chosen
            // branch are written as null, because no serializer settings change how nulls are
            // handled.
            return JsonConvert.SerializeObject(Threedm, Formatting.Indented);
        }


    }
}
