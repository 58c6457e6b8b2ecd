/*
 * Looks up the travel requests for a trip whose trip type is "m" in any case. It returns, as a
 * string, the ID of one that no BookMaster row points to, or an empty string if every match is
 * booked or none exist.
 */
using HtmlAgilityPack;
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Users
{
    public static partial class UsersBL
    {


        public static string CheckPendingMultiCitySAPTravelRequest(string SAPTripID)
        {
            List<SAPTravelRequest> objSAPTravels = new List<SAPTravelRequest>();
            string SAPTravelRequestID = "";
            SAPTravelRequest objSAPTravel = new SAPTravelRequest();
            using (STPEntities stpe = new STPEntities())
            {
                objSAPTravels = stpe.SAPTravelRequest.Where(c => c.SAPTripID == SAPTripID && c.TripType.ToLower() =="m").OrderByDescending(c => c.SAPTravelRequestID).ToList();
                // Later matches overwrite earlier ones. With descending IDs 9, 7 and 4, where 9
                // and 4 are unbooked, the result becomes "4", the lowest unbooked ID.
                foreach (var item in objSAPTravels)
                {
                    BookMaster objBookMaster = new BookMaster();
                    objBookMaster = stpe.BookMaster.Where(c => c.SapTravelRequestID == item.SAPTravelRequestID).FirstOrDefault();
                    if (objBookMaster == null)
                    {
                        SAPTravelRequestID = Convert.ToString(item.SAPTravelRequestID);
                    }

                }
                
            }
            return SAPTravelRequestID;
        }

    }
}
