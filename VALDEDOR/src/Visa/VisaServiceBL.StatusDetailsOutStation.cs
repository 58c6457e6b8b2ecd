/*
 * Sends a passenger's visa status to the portal of the parent booking's country, and applies such
 * status pushes when they arrive here. The sending side looks up the country's portal mapping and
 * sends a JSON request built from the status, the VMS file number and the outstation booking id.
 * The receiving side works through several steps. It finds the passenger by passport number and
 * records a history entry. It writes the entry date, exit date and remark, then syncs the back
 * office. Finally it sends an email if the stored status changed. Results are returned as strings
 * rather than thrown.
 */
using System;
using System.Data;
using System.Linq;
using AutoMapper;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using Newtonsoft.Json;
using VALDEDOR;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// Pushes the status details out station.
        /// </summary>
        /// <param name="visaStatusModel">The visa status model.</param>
        /// <param name="VMSFileNo">The v ms file no.</param>
        public static void PushStatusDetailsOutStation(TalviNex.Visa.VisaStatusModel visaStatusModel, string VMSFileNo, string ParentVisaBookingCountry, int OutStationBookingid, int bookingid)
        {
            MELTAFEN.Models.CountryPortalMapping countrycode = VALDEDOR.Admin.CountryPortalMappingBL.FetchByCountryCode(ParentVisaBookingCountry);
            // The JSON body carries the outstation booking id, while bookingid travels as a
            // separate argument next to the country's portal mapping.
            ObbeMex.Visa.BookVisa.PushStatusDetailsOutStation(JsonConvert.SerializeObject(new TalviNex.Visa.PushStatusDetailsOutStationRQ() { VMSFileNo = VMSFileNo, Bookingid = OutStationBookingid, VisaDetails = visaStatusModel }, Formatting.Indented), bookingid, countrycode);
        }

        /// <summary>
        /// Saves the visa status details.
        /// </summary>
        /// <param name="pushStatusDetailsOutStation">The push status details out station.</param>
        /// <returns></returns>
        public static string  SaveVisaStatusDetails(TalviNex.Visa.PushStatusDetailsOutStationRQ pushStatusDetailsOutStation)
        {
            try
            {
                VisaStatusModel visaModel = pushStatusDetailsOutStation.VisaDetails;
                if(visaModel!=null)
                {
                    BookingBL.BookMastersByID(pushStatusDetailsOutStation.Bookingid);
                    // Matches the passport number case-insensitively against each passenger's
                    // document number and takes the first hit. A booking with no match leaves
                    // paxDetail null, and the exception raised on the next line is turned into its
                    // message by the outer catch.
                    BookPaxDetails paxDetail = BookingBL.Fetch_By_BookingID(pushStatusDetailsOutStation.Bookingid)?.Where(x => x.DocumentNumber != null && x.DocumentNumber.ToLower() == visaModel.PassportNo.ToLower()).FirstOrDefault();
                    // Read before any write, so the history entry and the later change check both
                    // see the status as it was before this push.
                    var oldStatus = paxDetail.gdrfad_status;

                    //Insert visa history                
                    VisaServiceBL.InsertVisaHistoryEntry(paxDetail.PaxId, visaModel.Status, visaModel.StatusRemark, "", "UAE API", "", "", oldStatus);

                    //Update visaEntryDate and exit date
                    object[] parameters =
                    {
                        visaModel.EnterDate,
                        visaModel.ExitDate,
                        paxDetail.PaxId,
                        visaModel.StatusRemark
                    };

                    using (STPEntities context = new STPEntities())
                    {
                        // Placeholders follow the array order rather than their position in the
                        // SQL: {2} is PaxId and {3} is the remark.
                        context.ExecuteStoreCommand("UPDATE BookpaxDetails SET VisaEnteredDate = {0}, VisaExitedDate = {1}, VisaRemark={3} WHERE PaxID = {2}", parameters);
                    }
                    var paxDetails = BookingBL.FetchPaxDetailsByPaxId(paxDetail.PaxId);
                    VALDEDOR.BackOffice.BackOfficeBL.UpdateVisaDetails(GetVisaDetailsUpdateRQ(paxDetails));

                    // Swallowing email errors keeps an update that is already saved from being
                    // reported as a failure.
                    try
                    {
                        // An old status of "A" and a reread status of "B" sends the email. An
                        // empty old status, or one unchanged after the updates, sends nothing.
                        if (!string.IsNullOrEmpty(oldStatus) && oldStatus != paxDetails.gdrfad_status)
                        {
                            BookingBL.SendEmailVisaStatusChange(paxDetails.PaxId, oldStatus);
                        }
                    }
                    catch (Exception) { }
                    return "Success";
                }

                // Reached only when the request carries no VisaDetails.
                return "Data not found";
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }
        
    }
}
