using System.Collections.Generic;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.SelvoroAPISO
{
    /// <summary>Virtual card (VCN) requests to APISO.</summary>
    public partial class CreateVCNWS
    {
        /// <summary>The booking data a VCN request carries for the module's search in session: its SearchId.</summary>
        public static Dictionary<string, string> ADD_DataToRQ(string Module)
        {
            int searchId = 0;
            if (Module == En_STP_Module.Hotel.ToString())
            {
                searchId = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.Hotel_Search_RQ.ToString()).SearchId;
            }
            else
            {
                searchId = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()).SearchId;
            }
            return new Dictionary<string, string> { { "SearchId", searchId.ToString() } };
        }
    }
}
