/*
 * Part of the static BookingBL class that looks up bookings and passengers, writes single fields
 * back, voids tickets and whole bookings, and checks portal-wide booking caps. Each method opens
 * its own STPEntities context and disposes it before returning, so no context or state is shared
 * between calls. Voiding a passenger runs the VoidTicket procedure and can then report the void to
 * the STFS back office through UpdateVoidStatusToStax. Voiding a booking runs
 * usp_CancelFlightTicket, then hands off to Etravel or to CommonBL depending on the
 * BackOffice_Provider setting. The limit checks compare counts of successful bookings per type
 * against caps held in the first portal settings row.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Data.SqlClient;
using TalviNex;
using CommonBL = VALDEDOR.CommonBL;
using ZentaVik;
using System.Net.Http;
using Microsoft.AspNetCore.Http;
using System.Net;
using Newtonsoft.Json;
using System.Xml;
using System.Xml.Linq;
using VALDEDOR.BackOffice;
using CRMWebServices.BackOffice;
using System.Security.Cryptography;
using System.Diagnostics;
using System.ServiceModel;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using ObbeMex;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// Scopes the lookup to the owner: the sub-agency wins when its id is positive, otherwise
        /// the corporate id is used. If neither id is positive, the new empty BookMaster is
        /// returned rather than null. If a scope is given and no row matches, the result is null.
        /// The sub-agency branch throws if several rows match, while the corporate branch takes the
        /// first one.
        /// </summary>
        public static BookMaster FetchBookingByOrderNo(int orderno, int SubAgencyId, int CorporateId)
        {
            using (STPEntities context = new STPEntities())
            {
                BookMaster obj = new BookMaster();
                if (SubAgencyId > 0)
                {
                    obj = context.BookMaster.Where(c => c.OrderNo == orderno && c.SubAgencyId == SubAgencyId).SingleOrDefault();
                }
                else if (CorporateId > 0)
                {
                    obj = context.BookMaster.Where(c => c.OrderNo == orderno && c.CorporateId == CorporateId).FirstOrDefault();
                }
                return obj;
            }
        }

        /// <summary>
        /// Same owner scoping as the order-number lookup, including the empty BookMaster when
        /// neither id is positive. Here both branches use SingleOrDefault, so duplicate matches
        /// throw in either case.
        /// </summary>
        public static BookMaster FetchBookingByBookingId(int BookingId, int SubAgencyId, int CorporateId)
        {
            using (STPEntities context = new STPEntities())
            {
                BookMaster obj = new BookMaster();
                if (SubAgencyId > 0)
                {
                    obj = context.BookMaster.Where(c => c.BookingId == BookingId && c.SubAgencyId == SubAgencyId).SingleOrDefault();
                }
                else if (CorporateId > 0)
                {
                    obj = context.BookMaster.Where(c => c.BookingId == BookingId && c.CorporateId == CorporateId).SingleOrDefault();
                }
                return obj;
            }
        }

        /// <summary>
        /// Matches first and last name exactly within one booking. Two passengers with the same
        /// name on that booking make SingleOrDefault throw.
        /// </summary>
        public static int FetchPaxID(int bookingId, string FirstName, string Surname)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.BookPaxDetails.Where(c => c.BookingId == bookingId && c.FirstName == FirstName && c.LastName == Surname).SingleOrDefault().PaxId;
            }
        }

        /// <summary>
        /// A null ticket number is stored as an empty string, not as NULL.
        /// </summary>
        public static void UpdatePaxTicketNo(string eTicketNo, int PaxId)
        {
            using (STPEntities context = new STPEntities()) //Step1
            {
                SqlParameter TicketNo_sp = new SqlParameter("TicketNo", eTicketNo ?? string.Empty);
                var result = context.ExecuteStoreCommand("update BookPaxDetails set TicketNo=@TicketNo where PaxId=" + PaxId, new object[] { TicketNo_sp });
            }
        }

        /// <summary>
        /// Every BookMaster row that carries this master PNR is flagged, so all bookings under one
        /// PNR change together.
        /// </summary>
        public static void UpdateIsTRRequest(Int64 MasterPNR)
        {
            using (STPEntities context = new STPEntities())
            {
                var result = context.ExecuteStoreCommand("update BookMaster set IsTRRequest=1  where MasterPNRNo=" + MasterPNR);
            }
        }

        /// <summary>
        /// Voids one passenger's ticket in the database through VoidTicket, passing the void
        /// service fee. The back-office sync follows only when it is switched on in settings.
        /// </summary>
        public static void VoidTicketProcess(int BookPaxId, int VoidBy, decimal VoidSF, string ticketno, bool childentry = false)
        {
            // The setting defaults to "0", so the STFS sync stays off unless it is configured as
            // 1.
            int voidstatussir = Shared.Value<int>("BackOffice_FlightVoidStatusToSIR", "0");
            using (STPEntities context = new STPEntities())
            {
                SqlParameter paxid_sp = new SqlParameter("bookpaxid", SqlDbType.Int) { Value = BookPaxId };
                SqlParameter Voidby_sp = new SqlParameter("Voidby", SqlDbType.Int) { Value = VoidBy };
                SqlParameter VoidSF_sp = new SqlParameter("VoidSF", SqlDbType.Decimal) { Value = VoidSF };

                SqlParameter[] parameters = { paxid_sp, Voidby_sp, VoidSF_sp };
                // The procedure takes its arguments by position, so the order pax id, voider, fee
                // must match its signature.
                context.ExecuteStoreCommand("VoidTicket @bookpaxid,@Voidby,@VoidSF", parameters);
                // A childentry call changes the database only. Only a non-child call reports the
                // void to the back office.
                if (voidstatussir == 1 && !childentry)
                {
                    UpdateVoidStatusToStax(ticketno, VoidSF, BookPaxId);
                }
            }
        }

        /// <summary>
        /// Update marks every property of objBPD as modified. The whole passenger row is therefore
        /// written from the caller's object, including fields the caller never touched.
        /// </summary>
        public static void VoidActiviesProcess(BookPaxDetails objBPD)
        {
            using (STPEntities context = new STPEntities())
            {
                context.BookPaxDetails.Update(objBPD);
                context.SaveChanges();
            }
        }

        public static void VoidProcess(int BookingID, int VoidBy, decimal VoidSF, decimal VoidAmount)
        {
            // The booking is loaded before the cancel procedure runs, so the owner checks below
            // use the row as it was beforehand.
            BookMaster bookMaster = BookingBL.Fetch_By_BookingId(BookingID);
            using (STPEntities context = new STPEntities())
            {
                SqlParameter BookingID_sp = new SqlParameter("BookingID", SqlDbType.Int) { Value = BookingID };
                SqlParameter Voidby_sp = new SqlParameter("Voidby", SqlDbType.Int) { Value = VoidBy };
                SqlParameter VoidSF_sp = new SqlParameter("VoidSF", SqlDbType.Decimal) { Value = VoidSF };
                SqlParameter VoidAmount_sp = new SqlParameter("VoidAmount", SqlDbType.Decimal) { Value = VoidAmount };

                SqlParameter[] parameters = { BookingID_sp, Voidby_sp, VoidSF_sp, VoidAmount_sp };
                context.ExecuteStoreCommand("usp_CancelFlightTicket @BookingID,@Voidby,@VoidSF,@VoidAmount", parameters);
                // The provider is compared in upper case. The Etravel and STFS checks are separate
                // ifs, but a single setting value can match only one of them.
                if (Shared.Value("BackOffice_Provider").ToUpper() == "ETRAVEL")
                {
                    // Only bookings owned by a corporate or a sub-agency are pushed to Etravel as
                    // a refund.
                    if (bookMaster.CorporateId > 0 || bookMaster.SubAgencyId > 0)
                    { 
                        string Request = string.Empty;
                        try
                        {
                            Request = EtravelDayaSync.CreateEtravelPushDataRequest(bookMaster.BookingId, "R", 0);
                            BackOfficeWS.PushEtravelTicketDetails(Request, bookMaster.BookingType, bookMaster.BookingId, "FlightRefund");
                        }
                        catch (Exception ex)
                        {
                            // A push failure is logged with whatever request text was built, which
                            // is empty if building it threw. The failure is not rethrown, so the
                            // database cancellation stands.
                            DBService.GenerateLog(Request, "", 0, En_ExecutionStatus.Failure.ToString(), "", En_Provider.Etravel.ToString(), "EtravelFlightRefund", ex.Message, 0, 0);
                        }
                    }
                }
                if (Shared.Value("BackOffice_Provider").ToUpper() == "STFS")
                {
                    CommonBL.CheckIsNullOrEmpty(BookingID);
                }
            }
        }

        /// <summary>
        /// Sends a voided ticket number and its void fee to the STFS export service and logs the
        /// outcome against the booking. The booking is found from the passenger id so that the
        /// right credentials can be chosen. IQD bookings from a listed supplier switch to the IQD
        /// access code and URL. Nothing is sent unless both values are set and the provider is
        /// STFS. Being async void, callers cannot await it or catch its exceptions.
        /// </summary>
        public async static void UpdateVoidStatusToStax(string TicketNo, decimal VoidSF, int paxid)
        {
            string BackOffice_AccessCode = Shared.Value("BackOffice_AccessCode");
            string BackOffice_XMLExport_URL = Shared.Value("BackOffice_XMLExport_URL");
            string BackOfficeProvider = Shared.Value("BackOffice_Provider");
            // A missing or empty bypass setting counts as 0. Any other value has to parse as an
            // integer.
            int BackOffice_BypassSSL = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("BackOffice_BypassSSL")) ? "0" : Shared.Value("BackOffice_BypassSSL"));

            VoidStatusRequest req = new VoidStatusRequest()
            {
                TicketNo = TicketNo,
                VoidSf = VoidSF
            };
            Stopwatch stopWatch = new Stopwatch();
            int Prosesstime = 0;
            int BookingID = BookingBL.FatchBookingIDbyPaxID(paxid);
            BookMaster bookMaster = BookingBL.Fetch_By_BookingId(BookingID);
            bool Isiraqporveder = false;
            string IRQ_supplier = Shared.Value("BackOffice_IQD_Supplier");

            if (bookMaster != null)
            {
                if (bookMaster.Currency.ToUpper() == "IQD")
                {
                    List<string> supplist = new List<string>();
                    // A setting of "ABC,XYZ" gives two entries. They are not trimmed, so "ABC,
                    // XYZ" yields " XYZ", which would not match supplier "XYZ". The comparison
                    // itself ignores case.
                    supplist = IRQ_supplier.Split(',').ToList();
                    if (bookMaster != null && !string.IsNullOrEmpty(bookMaster.Supplier))
                    {
                        if (supplist.Any(s => s.ToLower() == bookMaster.Supplier.ToLower()))
                        {
                            Isiraqporveder = true;
                        }
                    }
                }
            }
            // Both the access code and the export URL are swapped, so IQD traffic uses its own
            // endpoint and key together.
            if (Isiraqporveder)
            {
                BackOffice_AccessCode = Shared.Value("BackOffice_AccessCode_IQD");
                BackOffice_XMLExport_URL = Shared.Value("BackOffice_XMLExport_URL_IQD");

            }
            if (!string.IsNullOrEmpty(BackOffice_AccessCode) && !string.IsNullOrEmpty(BackOffice_XMLExport_URL))
            {
                if (BackOfficeProvider.ToUpper() == "STFS")
                {
                    int timeout = 60;
                    TimeSpan openTimeout = new TimeSpan(0, 0, timeout);
                    BasicHttpBinding myBinding = new BasicHttpBinding();
                    // The binding gets a 60-second open timeout. With bypass set to 1 the security
                    // mode is None, which turns transport security off.
                    myBinding = VALDEDOR.CommonBL.GetBasicHttpBinding(openTimeout);
                    if (BackOffice_BypassSSL == 1)
                    {
                        myBinding.Security.Mode = BasicHttpSecurityMode.None;
                    }

                    EndpointAddress _add = new EndpointAddress(BackOffice_XMLExport_URL);
                    var client = new SIRExport.WebService1SoapClient(myBinding, _add);
                    client.ClientCredentials.UserName.UserName = "STBETOSTAX";
                    try
                    {
                        stopWatch.Start();

                        using var httpClient = new HttpClient();

                        // The void goes out as a GET to GetVoidFlightTicket, carrying the ticket
                        // number, access code and fee as query values.
                        string requestUrl = $"{BackOffice_XMLExport_URL}/GetVoidFlightTicket?Documentnumber={TicketNo}&AccessCode={BackOffice_AccessCode}&Charge={VoidSF}";

                        var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);

                        // Copies the User-Agent of the current incoming request onto the outgoing
                        // call. This needs an active HTTP context.
                        var userAgent = (string)STPSessionHelper.HttpContextHelper.Current.Request.Headers["User-Agent"];

                        request.Headers.Add("SOAPAction", "http://tempuri.org/GetVoidFlightTicket");
                        request.Headers.Add("Cookie", "AspxAutoDetectCookieSupport=1");
                        request.Headers.Add("User-Agent", userAgent);

                        var response = httpClient.SendAsync(request);

                        var result = response.Result;

                        stopWatch.Stop();
                        // Elapsed time is rounded up to whole seconds: 0.2 s is logged as 1 and
                        // 2.01 s as 3.
                        Prosesstime = (int)Math.Ceiling(stopWatch.Elapsed.TotalSeconds);

                        string json_response = "";
                        json_response = await result.Content.ReadAsStringAsync();
                        if (result.IsSuccessStatusCode)
                        {
                            // The body is parsed as XML. Success means a tempuri.org Response
                            // element whose text is exactly "Success", with case counting. Any
                            // other text, a missing element or a non-success HTTP status is logged
                            // as Failure, together with the request URL and the body.
                            XDocument xml = XDocument.Parse(json_response);
                            XNamespace ns = "http://tempuri.org/";
                            XElement element = xml.Descendants(ns + "Response").FirstOrDefault();
                            if (element != null)
                            {
                                if (element.Value == "Success")
                                {
                                    DBService.GenerateLog(requestUrl, json_response, Prosesstime, En_ExecutionStatus.Success.ToString(), "Flight", BackOfficeProvider.ToString(), "SIRFlightVoidStatus", "", 0, 0, BookingID.ToString());
                                }
                                else
                                {
                                    DBService.GenerateLog(requestUrl, json_response, Prosesstime, En_ExecutionStatus.Failure.ToString(), "Flight", BackOfficeProvider.ToString(), "SIRFlightVoidStatus", "", 0, 0, BookingID.ToString());
                                }
                            }
                            else
                            {
                                DBService.GenerateLog(requestUrl, json_response, Prosesstime, En_ExecutionStatus.Failure.ToString(), "Flight", BackOfficeProvider.ToString(), "SIRFlightVoidStatus", "", 0, 0, BookingID.ToString());
                            }
                        }
                        else
                        {
                            DBService.GenerateLog(requestUrl, json_response, Prosesstime, En_ExecutionStatus.Failure.ToString(), "Flight", BackOfficeProvider.ToString(), "SIRFlightVoidStatus", "", 0, 0, BookingID.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        // On an exception, the log holds the serialized ticket number and fee in
                        // place of the URL, along with the exception message.
                        DBService.GenerateLog(JsonConvert.SerializeObject(req, Newtonsoft.Json.Formatting.Indented), ex.Message, Prosesstime, En_ExecutionStatus.Failure.ToString(), "Flight", BackOfficeProvider.ToString(), "SIRFlightVoidStatus", ex.Message.ToString(), BookingID.ToString());
                    }
                }
            }
        }

        public static void UpdateLPONo(string LPONo, int BookingId)
        {
            // Writes the LPO number to the booking; a null value is stored as an empty string.
            using (STPEntities context = new STPEntities()) //Step1
            {
                SqlParameter LPONo_sp = new SqlParameter("LPONo", LPONo ?? string.Empty);
                var result = context.ExecuteStoreCommand("update BookMaster set LPO_Number=@LPONo where BookingId=" + BookingId, new object[] { LPONo_sp });
            }
        }

        public static void UpdatePaymentType(string PaymentType, int BookingId)
        {
            // Writes the payment type to the booking; a null value is stored as an empty string.
            using (STPEntities context = new STPEntities()) //Step1
            {
                SqlParameter PaymentType_sp = new SqlParameter("PaymentType", PaymentType ?? string.Empty);
                var result = context.ExecuteStoreCommand("update BookMaster set PaymentType=@PaymentType where BookingId=" + BookingId, new object[] { PaymentType_sp });
            }
        }

        /// <summary>
        /// Counts successful flight bookings across the whole BookMaster table, not per agency,
        /// against the cap in the first settings row. With a cap of 100, 100 successes return true
        /// and 99 return false. A null cap means no limit, so the result is false.
        /// </summary>
        public static bool Is_Flight_Bookings_Limit_Reached()
        {
            using (STPEntities context = new STPEntities())
            {
                if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].Air_NoOfBookings_Allowed != null)
                {
                    var Max_Allowed = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Air_NoOfBookings_Allowed;
                    var No_Of_Bookings = context.BookMaster.Where(w => w.BookingType == "Flight" && w.Is_Booking_Success == true).Count();
                    return Max_Allowed <= No_Of_Bookings;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same filter as Is_Hotel_Bookings_Limit_Reached, so the reported count matches
        /// what the hotel cap is compared against.
        /// </summary>
        public static int Hotel_Success_Bookings_Count()
        {
            using (STPEntities context = new STPEntities())
            {
                var No_Of_Bookings = context.BookMaster.Where(w => w.BookingType == "Hotel" && w.Is_Booking_Success == true).Count();
                return No_Of_Bookings;
            }
        }
        /// <summary>
        /// The hotel cap check works like the flight one: it is true once the successful hotel
        /// bookings reach Hotel_NoOfBookings_Allowed, and false when that cap is null.
        /// </summary>
        public static bool Is_Hotel_Bookings_Limit_Reached()
        {
            using (STPEntities context = new STPEntities())
            {
                if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_NoOfBookings_Allowed != null)
                {
                    var Max_Allowed = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Hotel_NoOfBookings_Allowed;
                    var No_Of_Bookings = context.BookMaster.Where(w => w.BookingType == "Hotel" && w.Is_Booking_Success == true).Count();
                    return Max_Allowed <= No_Of_Bookings;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses the same filter as the insurance cap check, so the count and the cap comparison
        /// agree.
        /// </summary>
        public static int Ins_Success_Bookings_Count()
        {
            using (STPEntities context = new STPEntities())
            {
                var No_Of_Bookings = context.BookMaster.Where(w => w.BookingType == "Insurance" && w.Is_Booking_Success == true).Count();
                return No_Of_Bookings;
            }
        }
        /// <summary>
        /// The policy cap is compared against successful Insurance booking rows. Each row counts as
        /// one, however many policies it holds, and a null cap returns false.
        /// </summary>
        public static bool Is_Ins_Bookings_Limit_Reached()
        {
            using (STPEntities context = new STPEntities())
            {
                if (OBVATOStaticData.ST_PORTAL_SETTINGS[0].Ins_NoOfPolicies_Allowed != null)
                {
                    var Max_Allowed = OBVATOStaticData.ST_PORTAL_SETTINGS[0].Ins_NoOfPolicies_Allowed;
                    var No_Of_Bookings = context.BookMaster.Where(w => w.BookingType == "Insurance" && w.Is_Booking_Success == true).Count();
                    return Max_Allowed <= No_Of_Bookings;
                }
                return false;
            }
        }
    }
}
