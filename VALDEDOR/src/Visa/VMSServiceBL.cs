/*
 * Ties visa-management records to booking passengers. A ban finds the passenger by a lowercased
 * file-number/passport key and passes it on with the ban action. A details lookup builds a request
 * body and sends it through the web-service client.
 */
using System;
using MELTAFEN;
using TalviNex;
using TalviNex.Visa;
using static TalviNex.Visa.VMSModel;
using STPSessionHelper;
using ZentaVik;
using ObbeMex.Visa;

namespace VALDEDOR.Visa
{
    public class VMSServiceBL
    {

        #region VMS Banned / Black Listed Application
        public static bool VMSBanVisaService(VisaRecordVM visaRecord)
        {
            // For example, FileNo "AB12" and passport "X9" give the key "ab12_x9". If no passenger
            // matches, the method returns false before any ban step runs.
            var bookpaxdetail = BookingBL.FetchBookPaxdetailsByTicketNo($"{visaRecord.FileNo}_{visaRecord.PassportNo}".ToLower());

            if (bookpaxdetail == null)
            {
                return false;
            }

            VisaServiceBL.FetchPaxBookingInfo(bookpaxdetail, visaRecord.BanVisaFileNO, En_VisaAction.Ban.ToString());

            return true;
        }
        #endregion

        #region Fetch Visa Details
        public static GetVisaDetailsRS FetchVisaDetails(string ParentApplicationNo, string PassportNo, string ParentType)
        {
            return VisaVMSWS.GetVisaDetails(VisaVMSRequestBL.GetVisaDetailsRQ(ParentType, ParentApplicationNo, PassportNo), ParentApplicationNo, ParentType);

        }
        #endregion
    }
}
