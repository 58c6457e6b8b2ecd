/*
 * Builds and sends the back-office flight billing request for a booking, and provides smaller
 * booking helpers: pass-through calls to the air service, stored-procedure reads, passenger-row
 * updates and the book-only supplier rule. BackOfficeRS_Billingnew reads the AirResult, passenger
 * request and card from the session and loads the booking, passengers and segments. It turns each
 * passenger into one ticket entry carrying one sector entry per segment, then sends everything in
 * a single call to the WCF client at the configured URL. Before the request is logged,
 * RemoveCardNoFromIBOSS overwrites the card code in place. The returned TransCode is stored back
 * into the session.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using VALDEDOR.BackOffice;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.A2A;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceModel;
using ObbeMex;
using VALDEDOR.Air;

namespace VALDEDOR.Air
{
    public static partial class AirBookingsBL
    {
        /// <summary>
        /// Forwards the AirResult to the air service to add extra-service data. Any failure is
        /// logged, then rethrown as a plain Exception whose message is built by
        /// ErrorHandling.CustomErrorMessage.
        /// </summary>
        public static void ExtraServiceQuote(AirResult airResult)
        {
            try
            {
                ObbeMex.AirServiceWS.Add_ExtraService(airResult);
            }
            catch (Exception ex)
            {
                Log.Error("Error in ExtraServiceQuote", ex);
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, MethodBase.GetCurrentMethod(), ex));
            }
		}
		
		/// <summary>
		/// Unlike ExtraServiceQuote, this has no try block, so exceptions from Add_SeatMap reach
		/// the caller unchanged.
		/// </summary>
		public static void AddSeatMap(AirResult airResult)
		{
			ObbeMex.AirServiceWS.Add_SeatMap(airResult);
		}

		/// <summary>
		/// Runs a stored procedure for the booking. Its name matches the IsFinalDestination flag
		/// that BackOfficeRS_Billingnew reads on each segment to choose the origin and destination
		/// of the ticket.
		/// </summary>
		public static void setIsLastSegmentinBookingSegmentByBookingId(int BookingId)
        {
            using (var ctx = new STPEntities())
            {
                ctx.spSetIsFinalDestinationinBookingSegment(BookingId);
            }
        }
        public static string GetsegmentFromTRRequest(string Type, String serviceSummary)
        {
            var segmentName = "";
            return segmentName;
        }

		/// <summary>
		/// Returns an empty BackOfficeRS when the booking record is null; otherwise TransCode,
		/// TransRemarks and TransStatus are copied from the billing reply. Exceptions from the
		/// billing call are logged with the masked request and rethrown.
		/// </summary>
		public static BackOfficeRS BackOfficeRS_Billingnew(int BookingID)
		{
			BackOfficeRS response = new BackOfficeRS();
			string TransCode = ""; 
			ObbeMex.Shared.Value("BackOffice_IBOSSRequestTimeOut");
			// AirResult, passenger request and card all come from session JSON, so the call relies
			// on these session keys having been set earlier in the same session.
			AirResult airResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
			Boolean isTravelAgent = false;
			int durationMilliSecs = 0;
			string ticketCardCode = "N";
			string maskedCardNumber = "";
			Stopwatch stopWatch = new Stopwatch();
			string DefaultCurrency = Shared.Value("Currency_Default");
			string CreditLimitURL = Shared.Value("BackOffice_CreditLimitURL");
			TalviNex.SabreWebservices.PassengerDetailsRequest request = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(En_Session.PassengerDetailsReq.ToString());
			TalviNex.SabreWebservices.CreditCard creditCardReq = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.PassengerCardDetailsReq.ToString());
			string _OriginCode = "";
			string _DestinationCode = "";
			string _FlightClass ="";
			BookMaster objBookingData = new BookMaster();
			// The booking is only loaded when the session AirResult has a nonzero NewBookingId;
			// otherwise the empty BookMaster created above is used.
			if (airResult.NewBookingId != 0)
			{
				objBookingData = BookingBL.BookMastersByID(BookingID);
			}		
			if (creditCardReq!=null)
			{
				if (creditCardReq.CardNumber!=null)
				{
                    string cardNumber = creditCardReq.CardNumber;
                    // Keeps the first six and last four digits around six X characters; for
                    // example, a 16-digit number becomes 16 characters with only ten of its digits
                    // left.
                    maskedCardNumber = cardNumber.Substring(0, 6) + "XXXXXX" + cardNumber.Substring(cardNumber.Length - 4);
				}
				if (creditCardReq.travelcard)
				{
					isTravelAgent = creditCardReq.travelcard;
				}
			}
			if (objBookingData!=null)
			{
				if (creditCardReq!=null)
				{
					// PayType code: "P" when the card is flagged as a travel card and has a vendor
					// code, "C" when it has a vendor code but no such flag, and "N" (the default)
					// otherwise.
					if (isTravelAgent && creditCardReq.Card_VenderCode != null)
					{
						ticketCardCode = "P";
					}
					else if (!isTravelAgent && creditCardReq.Card_VenderCode != null) {
						ticketCardCode = "C";
					}
                }
				ObbeMex.IBOSS.FlightBillingRequest IBOSSrequest = new ObbeMex.IBOSS.FlightBillingRequest();
				ObbeMex.IBOSS.FlightBillingResponse IBOSSResponse = new ObbeMex.IBOSS.FlightBillingResponse();
				try
				{
					int StaffID = BackOfficeBL.FatchStaffIDByUserID(objBookingData.UserId.Value);

					string CustomerCode = "";
					// Customer code comes from the AgencyID session value and is blank when that
					// value is absent.
					if (HttpContextHelper.Current.Session.GetString(En_Session.AgencyID.ToString()) != null)
					{
						CustomerCode = HttpContextHelper.Current.Session.GetString(En_Session.AgencyID.ToString()).ToString();
					}
					else { CustomerCode = ""; }
					IBOSSrequest.AirInvClientAmountQuoted = 0;
					IBOSSrequest.AirInvSupplierAmountQuoted = 0;
					IBOSSrequest.ApprovedUser1 = "";
					IBOSSrequest.ApprovedUser2 = "";
					IBOSSrequest.BranchID = 0;
					IBOSSrequest.ClientCode = CustomerCode;
					// Currency falls back in order: the booking's currency, then the configured
					// default, then an empty string.
					if (objBookingData.Currency != null)
					{
						IBOSSrequest.ClientROECurrencyCode = objBookingData.Currency;
					}
					else if (DefaultCurrency != null)
					{
						IBOSSrequest.ClientROECurrencyCode = DefaultCurrency;
					}
					else
					{
						IBOSSrequest.ClientROECurrencyCode = "";
					}
					if (airResult.BookCurrencyRate != null)
					{
						IBOSSrequest.ClientROECurrencyRate = Convert.ToDecimal(airResult.BookCurrencyRate);
					}
					else
					{
						IBOSSrequest.ClientROECurrencyRate = 0;
					}

					IBOSSrequest.DeptCode = "";
					IBOSSrequest.EmpId = StaffID;
					IBOSSrequest.FinYearID = 0;
					if (objBookingData.LPO_Number != null)
					{
						IBOSSrequest.LPONo = objBookingData.LPO_Number;
					}
					else { IBOSSrequest.LPONo = ""; }
					IBOSSrequest.Reference = "";
					if (objBookingData.Remarks != null)
					{

						IBOSSrequest.Remarks = objBookingData.Remarks;
					}
					else { IBOSSrequest.Remarks = ""; }
					IBOSSrequest.Remark1 = "";
					IBOSSrequest.Remark2 = "";
					IBOSSrequest.Remark3 = "";
					IBOSSrequest.Remark4 = "";
					IBOSSrequest.Remark5 = "";
					IBOSSrequest.SalesRepCode = "";
					IBOSSrequest.SectorType = "I";
					IBOSSrequest.SupplierROECurrencyCode = "";
					IBOSSrequest.SupplierROECurrencyRate = 0;

					List<ObbeMex.IBOSS.ProcessBillingDetailsRequest> ticketList = new List<ObbeMex.IBOSS.ProcessBillingDetailsRequest>();

					// One ticket entry is built per passenger row of this booking. The extra Where
					// keeps only rows whose BookingId matches, even though the fetch is already by
					// booking id.
					List<BookPaxDetails> bookingPaxList = BookingBL.Fetch_By_BookingID(objBookingData.BookingId).Where(x => x.BookingId == objBookingData.BookingId).ToList();
					foreach (var itemPax in bookingPaxList)
					{
						ObbeMex.IBOSS.ProcessBillingDetailsRequest ticketReq = new ObbeMex.IBOSS.ProcessBillingDetailsRequest();

						List<ObbeMex.IBOSS.ProcessBillingSectorDetailsRequest> sectorRequestList = new List<ObbeMex.IBOSS.ProcessBillingSectorDetailsRequest>();

						// Segments are fetched again for every passenger, so each ticket entry
						// gets its own complete sector list in stored order.
						List<BookingSegment> bookingSegmentList = BookingBL.FetchSegment_By_BookingID(objBookingData.BookingId);
						foreach (var itemSeg in bookingSegmentList.Where(x => x.BookingId == objBookingData.BookingId).ToList())
						{
							ObbeMex.IBOSS.ProcessBillingSectorDetailsRequest sectorRequest = new ObbeMex.IBOSS.ProcessBillingSectorDetailsRequest();

							sectorRequest.AirlineCarrierCode = itemSeg.Airline;
							// A missing or empty class code is sent as "Y".
							if (itemSeg.Classcode != null && itemSeg.Classcode != "")
							{
								sectorRequest.ClassOfTravel = itemSeg.Classcode.Trim();
							}
							else
							{
								sectorRequest.ClassOfTravel = "Y";
							}


							sectorRequest.FlightNr = itemSeg.FlightNo;
							sectorRequest.Sector = itemSeg.DeptCode+ "/" + itemSeg.ArrivalCode;
							sectorRequest.SectorTravelDate = Convert.ToDateTime(itemSeg.DeptDateTime);
							var ticketNo = "";
							if (itemPax.TicketNo != null)
							{
								ticketNo = itemPax.TicketNo;
								// Only the last ten characters of a longer ticket number are sent;
								// for example, a 13-character number drops its first three
								// characters. Shorter numbers pass unchanged.
								if (ticketNo.Length > 10)
								{
									int ticketLength = ticketNo.Length;
									sectorRequest.TicketNo = ticketNo.Substring(ticketLength - 10);
								}
								else
								{
									sectorRequest.TicketNo = ticketNo;
								}
							}

							
							sectorRequest.TransactionID = itemSeg.BookingId.ToString();

							sectorRequestList.Add(sectorRequest);
							// The origin and destination come from a segment flagged
							// IsFinalDestination; if more than one is flagged, the last one in the
							// loop wins, and if none is, both stay empty and are not set on the
							// ticket.
							if (itemSeg.IsFinalDestination == true)
							 {
								_OriginCode = itemSeg.DeptCode;
								_DestinationCode = itemSeg.ArrivalCode;
							}

						}
						// The ticket's class of travel is taken from the first sector built above.
						_FlightClass = sectorRequestList.FirstOrDefault().ClassOfTravel;

						ticketReq.AirTicketSectorDetails = sectorRequestList.ToArray();

						decimal TotalBaggageAmount = 0;
						decimal AutoDiscount = 0;
						decimal GrossServiceFee = 0;
						string paxTyppeExpand = "";
						if (itemPax != null)
						{
							TotalBaggageAmount = 0;

							if (itemPax.FromBaggageAmount != null)
							{
								TotalBaggageAmount = TotalBaggageAmount + Convert.ToDecimal(itemPax.FromBaggageAmount);
							}
							if (itemPax.ToBaggageAmount != null)
							{
								TotalBaggageAmount = TotalBaggageAmount + Convert.ToDecimal(itemPax.ToBaggageAmount);
							}
						}

                        if(sectorRequestList.First().AirlineCarrierCode != null)
                        {
                            ticketReq.AirlineCode = sectorRequestList.First().AirlineCarrierCode;
                        }
                        ticketReq.AirtktStfOnTaxAmnt = 0;

					decimal TicketBasicFare = 0;
						decimal TicketTax = 0;
						decimal Other = 0;
						decimal MarkupFee = 0;
						decimal AgencyFee = 0;
						decimal VATAmount = 0;
						string PaxTitle = "";
						if (itemPax != null)
						{
							if (itemPax.Type == "ADT")
							{
								paxTyppeExpand = "A";
							}
							else if (itemPax.Type == "CNN")
							{
								paxTyppeExpand = "C";
							}
							else if (itemPax.Type == "INF")
							{
								paxTyppeExpand = "I";
							}
							if (itemPax.BaseFare != null)
							{
								TicketBasicFare = Convert.ToDecimal(itemPax.BaseFare);
							}
							if (itemPax.Tax != null)
							{
								TicketTax = Convert.ToDecimal(itemPax.Tax);
							}
							if (itemPax.Other != null)
							{
								Other = Convert.ToDecimal(itemPax.Other);
							}
							if (itemPax.MarkupFee != null)
							{
								MarkupFee = Convert.ToDecimal(itemPax.MarkupFee);
							}
							if (itemPax.AgencyFee != null)
							{
								// AgencyFee adds up the agency fee and the sub-agent fee, and
								// AutoDiscount below adds up the automatic and manual discounts;
								// null parts count as zero.
								AgencyFee = AgencyFee+ Convert.ToDecimal(itemPax.AgencyFee);
							}
							if (itemPax.SubAgentFee != null)
							{
								AgencyFee = AgencyFee + Convert.ToDecimal(itemPax.SubAgentFee);
							}
							if (itemPax.AutoDiscount != null)
							{
								AutoDiscount = AutoDiscount + Convert.ToDecimal(itemPax.AutoDiscount);
							}
							if (itemPax.ManualDiscount != null)
							{
								AutoDiscount = AutoDiscount + Convert.ToDecimal(itemPax.ManualDiscount);
							}
							if (itemPax.GrossServiceFee != null)
							{
								GrossServiceFee = Convert.ToDecimal(itemPax.GrossServiceFee);
							}
							if (itemPax.VATAmount != null)
							{
								VATAmount = Convert.ToDecimal(itemPax.VATAmount);
							}
							// The Other amount is taken out of the tax only when the tax is
							// positive and larger than Other. For example, Tax 150 and Other 50
							// leave TicketTax 100, while Tax 40 and Other 50 leave it at 40.
							if (TicketTax > 0 && TicketTax > Other)
							{
								TicketTax = Math.Round(TicketTax - Other, 2);
							}
						}

						ticketReq.BasicFare = TicketBasicFare;
						if (_FlightClass != "" && _FlightClass != null)
						{
							ticketReq.ClassOfTravel = _FlightClass;
						}
						else
						{
							ticketReq.ClassOfTravel = "Y";
						}
						ticketReq.CrsCode = "AB";
						if (_OriginCode != "")
						{
							ticketReq.DepartureFrom = _OriginCode;
						}
						if (_DestinationCode != "")
						{
							ticketReq.Destination = _DestinationCode;
						}
						ticketReq.DiscPaidAmt = AutoDiscount;
						ticketReq.DiscPaidMethod ="VB";
						ticketReq.DiscPaidValue = 0;                                                //Discount percentage
						if (itemPax.FareBasisCode != null)
						{
							ticketReq.FareBasisCode = itemPax.FareBasisCode.Trim();
						}
						else
						{
							ticketReq.FareBasisCode = "";
						}
						ticketReq.IncPaidMethod = "VB";
						ticketReq.IncPaidValue = 0;
						ticketReq.IssueDate = Convert.ToDateTime(objBookingData.BookDate);
						ticketReq.MarkUpCollected = MarkupFee;                            //Markup Amount
						ticketReq.NetClientCommPaidAmt = 0;
						ticketReq.NetSupplierCommRcvdAmt = 0;

						// All charges other than the base fare and Other go into one figure. For
						// example, TicketTax 100, service fee 20, agency fees 10, baggage 0, VAT 5
						// and discounts 15 give OtherTax 120.
						ticketReq.OtherTax = TicketTax + GrossServiceFee + AgencyFee + TotalBaggageAmount + VATAmount - AutoDiscount;
						if (objBookingData.PNRNo != null)
						{
							ticketReq.PNR = objBookingData.PNRNo;
						}
						else { ticketReq.PNR = ""; }

						var paxName = itemPax.FirstName + " " + itemPax.LastName;
						if (paxName != null)
						{
							ticketReq.PaxName = paxName;
						}

						if (itemPax.Title != null)
						{
							PaxTitle = itemPax.Title.ToLower();
							// Titles are lower-cased and mapped ("mstr" and "dr" to "mr", "miss"
							// to "ms"), then the first letter is upper-cased, so "MSTR" becomes
							// "Mr" and "MRS" becomes "Mrs".
							if (PaxTitle == "mstr")
							{
								PaxTitle = "mr";
							}
							else if (PaxTitle == "miss")
							{
								PaxTitle = "ms";
							}
							else if (PaxTitle == "dr")
							{
								PaxTitle = "mr";
							}
							PaxTitle = PaxTitle[0].ToString().ToUpper() + PaxTitle.Substring(1);
						}
						ticketReq.PaxTitle = PaxTitle;

						ticketReq.PaxType = paxTyppeExpand;
						ticketReq.PayType = ticketCardCode;
						ticketReq.PlbPaidAmt = 0;                                                   //PLB amount
						ticketReq.PlbPaidMethod = "VB";
						ticketReq.PlbPaidValue = 0;                                                 //PLB value
						// The return date is the arrival time of the last segment in the fetched
						// list.
						ticketReq.ReturnDate = Convert.ToDateTime(bookingSegmentList.Last().ArrivalDatetime);
						ticketReq.SectorType = "I";
						// Service charges payable are the gross service fee plus the combined
						// agency and sub-agent fees. These are also counted in OtherTax.
						ticketReq.ServChgsPayable = GrossServiceFee + AgencyFee;
						ticketReq.StdCommAmt = 0;
						ticketReq.StockType = "B";
						ticketReq.SupplierCode = "";
						ticketReq.SupplierIncAmt = 0;
						ticketReq.SupplierIncCalcMethod = "VB";
						ticketReq.SupplierIncValue = 0;
						ticketReq.SupplierPlbAmt = 0;
						ticketReq.SupplierPlbCalcMethod = "VB";
						ticketReq.SupplierPlbValue = 0;
						ticketReq.SupplierStdCommCalcMethod = "VB";
						ticketReq.SupplierStdCommValue = 0;
						// At this point TicketCardCode carries the partly masked card number;
						// RemoveCardNoFromIBOSS replaces it before any log is written.
						ticketReq.TicketCardCode = maskedCardNumber;
						var ticketNoMask = "";
						if (itemPax.TicketNo != null)
						{
							ticketNoMask = itemPax.TicketNo;
							if (ticketNoMask.Length > 10)
							{
								int ticketLength = ticketNoMask.Length;
								ticketReq.TicketNo = ticketNoMask.Substring(ticketLength - 10);
							}
							else
							{
								ticketReq.TicketNo = ticketNoMask;
							}
						}
						if (objBookingData.TicketType == "Reissue")
						{
							ticketReq.TicketType = "R";
						}
						else
						{
							ticketReq.TicketType = "S";
						}
						// Adds the Other amount back to OtherTax. With the example above (OtherTax
						// 120, Other 50), TotalTax is 170 and YQTax is 50.
						ticketReq.TotalTax = ticketReq.OtherTax + Other;
						ticketReq.TransFeeCollected = 0;                                             //Transaction Amount
						// The transaction id is set only when NewBookingId is nonzero, the same
						// condition under which the booking record was loaded.
						if (airResult.NewBookingId != 0)
						{
							ticketReq.TransactionID = objBookingData.BookingId.ToString();
						}
						if (objBookingData.TravelDate != null)
						{
							ticketReq.TravelDate = Convert.ToDateTime(objBookingData.TravelDate);
						}
						ticketReq.YQTax = Other;

						ticketList.Add(ticketReq);
					}

					IBOSSrequest.TicketDetails = ticketList.ToArray();
					IBOSSrequest.TransType = "S";
					IBOSSrequest.TransactionDate = Convert.ToDateTime(objBookingData.BookDate);
					if (airResult.NewBookingId != 0)
					{
						IBOSSrequest.TransactionID = objBookingData.BookingId.ToString();
					}
                    var billingEndpoint = new EndpointAddress(CreditLimitURL);

                    // The client uses the binding from ObbeMex.Shared.bindboss() and the endpoint
                    // read from the BackOffice_CreditLimitURL setting.
                    using (ObbeMex.IBOSS.WCATIServiceClient client = new ObbeMex.IBOSS.WCATIServiceClient(ObbeMex.Shared.bindboss(),billingEndpoint))
					{
						stopWatch.Start();
						IBOSSResponse = client.ProcessGetFlightBilling(IBOSSrequest);
						stopWatch.Stop();
						// The stopwatch covers only the remote call; the value kept is whole
						// seconds rounded up, so a call of 1.2 s is logged as 2.
						durationMilliSecs = Convert.ToInt32(Math.Ceiling(stopWatch.Elapsed.TotalSeconds));
						client.Close();
						response.TransCode = IBOSSResponse.TransCode;
						response.TransRemarks = IBOSSResponse.TransRemarks;
						response.TransStatus = IBOSSResponse.TransStatus;
						TransCode = IBOSSResponse.TransCode;

						// TransCode "222" is logged as a success and every other code as a failure
						// with the remarks. The card code is masked before logging on both paths.
						if (TransCode == "222")
						{
							RemoveCardNoFromIBOSS(IBOSSrequest);
							ObbeMex.DBService.GenerateLog(IBOSSrequest, IBOSSResponse, durationMilliSecs, En_ExecutionStatus.Success.ToString(), "Flight", "IBOSS", "FlightBillingReq", "");
						}
						else{
							RemoveCardNoFromIBOSS(IBOSSrequest);
							ObbeMex.DBService.GenerateLog(IBOSSrequest, IBOSSResponse, durationMilliSecs, En_ExecutionStatus.Failed.ToString(), "Flight", "IBOSS", "FlightBillingReq", response.TransRemarks);
						}
					}
					// A non-empty TransCode is saved under the BookingOperatorCode session key for
					// later steps.
					if (TransCode != "")
					{
						SessionHelper.SetObjectAsJson(En_Session.BookingOperatorCode.ToString(), TransCode);
					}
					
				}
				catch (Exception ex)
				{
					// The card code is masked before the failed request is logged. The bare throw
					// then rethrows the original exception with its stack trace.
					RemoveCardNoFromIBOSS(IBOSSrequest);
					durationMilliSecs = Convert.ToInt32(Math.Ceiling(stopWatch.Elapsed.TotalSeconds));
					ObbeMex.DBService.GenerateLog(IBOSSrequest, IBOSSResponse + ex.Message, durationMilliSecs, En_ExecutionStatus.Failed.ToString(), "Flight", "IBOSS", "FlightBillingReq", ex.Message);
					throw;
				}

			}
			return response;
		}
		/// <summary>
		/// Changes the request in place: every non-empty TicketCardCode is replaced as a whole by
		/// the fixed mask, whatever its length. A null request or null ticket array is left as is.
		/// </summary>
		public static void RemoveCardNoFromIBOSS(ObbeMex.IBOSS.FlightBillingRequest request)
        {
            string maskCardNumber = "XXXX-XXXX-XXXX-XXXX";
            if (request == null || request.TicketDetails == null)
            {
                return;
            }
            for (int i = 0; i < request.TicketDetails.Count(); i++)
            {
                if (!string.IsNullOrEmpty(request.TicketDetails[i].TicketCardCode))
                {
                    request.TicketDetails[i].TicketCardCode = request.TicketDetails[i].TicketCardCode.Replace(request.TicketDetails[i].TicketCardCode, maskCardNumber);
                }
            }
        }
        /// <summary>
        /// ToList runs inside the using block, so the stored-procedure results are read before the
        /// context is disposed.
        /// </summary>
        public static List<spBookPaxDeatilsExport_Result> FetchBookPaxDeatilsExport(string lstUserId)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.spBookPaxDeatilsExport(lstUserId).ToList();
            }
        }
        public static List<sp_GetResellFlightDetails_Result> GetResellFlightDetails()
        {
            using (var ctx = new STPEntities())
            {
                return ctx.sp_GetResellFlightDetails().ToList();
            }
        }


        /// <summary>
        /// Returns true only when a booking exists for the search id and its PNR is non-empty and
        /// not the "PNRPENDING" placeholder. Any exception is logged with the search id and gives
        /// false.
        /// </summary>
        public static bool VerifyFlyadealBookingbySearchID(int Searchid)
        {
            bool _bookingCompleted = false;
            try
            {
                using (var ctx = new STPEntities())
                {
                    
                    var BookingData = BookingBL.FetchBookingBySearchId(Searchid);
                    if (BookingData != null)
                    {
                        if (!string.IsNullOrEmpty(BookingData.PNRNo) && BookingData.PNRNo != "PNRPENDING")
                        {
                           _bookingCompleted = true;
                        }
                       
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in VerifyFlyadealBookingbySearchID SearchId {Searchid}", ex);
                _bookingCompleted = false;

            }
            return _bookingCompleted;
        }

        /// <summary>
        /// Static and shared by every caller for the life of the process. Lookups use the default
        /// case-sensitive string comparison, so the supplier name must match the enum's ToString
        /// text exactly.
        /// </summary>
        private static HashSet<string> _suppliersNotAllowingBookOnly =
            new HashSet<string>
            {
                En_Provider.SkyWLZ.ToString(),
                En_Provider.AmadeusXML.ToString(),
				En_Provider.SabreMercury.ToString(),
                En_Provider.MystiflyPressPlus.ToString(),				
                En_Provider.MystiflyNavitaire.ToString(),
				En_Provider.ISeatz.ToString(),
				En_Provider.ItilLiteServices.ToString(),
				En_Provider.OWS_KC_UsingMystifly.ToString(),
                En_Provider.Fareportal.ToString(),
                En_Provider.IndigoAPI.ToString(),
                En_Provider.BookingXM.ToString(),
                En_Provider.Indigo75.ToString(),
                En_Provider.Indigo.ToString(),
                En_Provider.Indigo74.ToString(),
                En_Provider.StarTrailsAPI.ToString(),
                En_Provider.FlyJet.ToString(),
                En_Provider.Fareboutique.ToString(),
                En_Provider.IndigoNDC.ToString(),
                En_Provider.TravelMazar.ToString(),
                En_Provider.TBOUniRLY.ToString(),
                En_Provider.AMADEUS_TVS.ToString(),
            };

        /// <summary>
        /// An empty setting is treated as "0". Adding a supplier that is already in the set has no
        /// effect.
        /// </summary>
        public static bool ShouldDisableBookOnly(string supplier, int? prePaymentType)
        {
            string disableBookOnlyOption = string.IsNullOrEmpty(ObbeMex.Shared.Value("TelleTor_DisableBookOnlyOption")) ? "0" : ObbeMex.Shared.Value("TelleTor_DisableBookOnlyOption");
            if (Convert.ToInt32(disableBookOnlyOption) == 1)
            {
                // This adds to the shared static set, so once added, TelleTor stays blocked for
                // the life of the process even if the setting is later turned off.
                _suppliersNotAllowingBookOnly.Add(En_Provider.TelleTor.ToString());
            }
            if (_suppliersNotAllowingBookOnly.Contains(supplier))
            {
                return true;
            }
            // For the two suppliers checked here, book-only is disabled only when no prepayment
            // type is given; with a value they fall through to false.
            if (!prePaymentType.HasValue && supplier == En_Provider.PaxPlusAirAsia.ToString())
            {
                return true;
            }
            if (!prePaymentType.HasValue && supplier == En_Provider.GOAirGoNDC.ToString())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first passenger row with this id, or null when there is none.
        /// </summary>
        public static MELTAFEN.Models.BookPaxDetails GetBookPaxDetails(int PAXID)
        {
            using (var ctx = new STPEntities())
            {
                return ctx.BookPaxDetails.Where(c => c.PaxId == PAXID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Does nothing when no passenger row has the given PaxId. Otherwise the row is loaded in
        /// one context and written in a new one. Update marks the whole entity as modified, so
        /// every column is saved, not only the ones copied here. FullName is rebuilt as first name,
        /// space, last name.
        /// </summary>
        public static void UpdateBookPaxDetails(TalviNex.A2A.A2ABookPaxDetails objA2ABookPaxDetails)
        {
            MELTAFEN.Models.BookPaxDetails objBookPaxDetails = GetBookPaxDetails(objA2ABookPaxDetails.PaxId);
            if (objBookPaxDetails!=null)
            {
                objBookPaxDetails.Type = objA2ABookPaxDetails.Type;
                objBookPaxDetails.FirstName = objA2ABookPaxDetails.FirstName;
                objBookPaxDetails.LastName = objA2ABookPaxDetails.LastName;
                objBookPaxDetails.DOB = objA2ABookPaxDetails.DOB;
                objBookPaxDetails.Title = objA2ABookPaxDetails.Title;
                objBookPaxDetails.Gender = objA2ABookPaxDetails.Gender;
                objBookPaxDetails.DocumentNumber = objA2ABookPaxDetails.DocumentNumber;
                objBookPaxDetails.DocumentCountry = objA2ABookPaxDetails.DocumentCountry;
                objBookPaxDetails.DocumentNationality = objA2ABookPaxDetails.DocumentNationality;
                objBookPaxDetails.DocumentExpireDate= objA2ABookPaxDetails.DocumentExpireDate;
                objBookPaxDetails.FullName = objA2ABookPaxDetails.FirstName + " " + objA2ABookPaxDetails.LastName;
                using (var ctx = new STPEntities())
                {
                    ctx.BookPaxDetails.Update(objBookPaxDetails);
                    ctx.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Two queries are run: the booking ids with this manual id, then all passenger rows for
        /// those ids. A zero id returns an empty list, and any exception is swallowed and the empty
        /// list is returned.
        /// </summary>
        public static List<MELTAFEN.Models.BookPaxDetails> GetBookPaxDetailsFormManualID(int Manualid)
        {
            List<MELTAFEN.Models.BookPaxDetails> objBookPaxDetails = new List<BookPaxDetails>();
            try
            {
                if (Manualid!=0)
                {
                    using (var ctx = new STPEntities())
                    {
                        List<int> Bookingids = ctx.BookMaster.Where(c => c.ManualId == Manualid).Select(c => c.BookingId).ToList();
                        objBookPaxDetails = ctx.BookPaxDetails.Where(c => Bookingids.Contains(c.BookingId)).ToList();

                    }
                }

            }
            catch (Exception)
            {
                
                
            }
            return objBookPaxDetails;
        }
        /// <summary>
        /// Null, empty or whitespace input is returned unchanged.
        /// </summary>
        public static string NormalizeNameNumbers(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;

            // 1. Remove leading zeros (only before first digit)
            value = Regex.Replace(value, @"^0+(?=\d)", "");

            // 2. Remove trailing zeros after the last non-zero decimal digit
            value = Regex.Replace(value, @"(\.\d*?[1-9])0+$", "$1");

            // 3. Remove ".0"
            value = Regex.Replace(value, @"\.0+$", "");

            return value;
        }

    }
}
