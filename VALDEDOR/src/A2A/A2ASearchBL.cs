/*
 * Records one search per session in the A2ASearchDetails table and keeps a JSON copy of the search
 * in the session under En_Session.A2ASearchDetails. It also locks seats for a chosen result
 * through a stored procedure. InsertA2ASearchDetails creates the row and stores the search, now
 * carrying its new A2ASearchID, in the session. UpdateA2ASearchDetails reloads that row by ID and
 * fills in only the fields that are still null. CheckAvailability takes the ID from the session
 * copy, so the insert must have run earlier in the same session. Insert and update log failures
 * and swallow them, while CheckAvailability logs and then rethrows.
 */
using System;
using System.Linq;
using TalviNex;
using TalviNex.A2A;
using ZentaVik;
using MELTAFEN.Models;
using Newtonsoft.Json;
using TalviNex.SabreWebservices;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
namespace VALDEDOR.A2A
{
    /// <summary>
    /// Holds no state of its own; each method opens and disposes its own STPEntities context.
    /// </summary>
    public class A2ASearchBL
    {
        public static void InsertA2ASearchDetails(A2ASearch objA2ASearch)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities entities = new MELTAFEN.Data.STPEntities())
                {
                    try
                    {
                        A2ASearchDetails objA2ADetails = new A2ASearchDetails();
                        objA2ADetails.DepartureLocation = objA2ASearch.DepartureLocation;
                        objA2ADetails.ArrivalLocation = objA2ASearch.ArrivalLocation;
                        objA2ADetails.DepartureDate = objA2ASearch.DepartureDate;
                        objA2ADetails.AdultCount = objA2ASearch.AdultCount;
                        objA2ADetails.ChildCount = objA2ASearch.ChildCount;
                        objA2ADetails.InfantCount = objA2ASearch.InfantCount;
                        objA2ADetails.CreatedDateTime = DateTime.Now;
                        // Session values are strings, and a missing one becomes 0. A non-numeric
                        // value makes Convert.ToInt32 throw, and the catches below log that and
                        // swallow it, so no row is saved.
                        objA2ADetails.CorporateID = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bCorporateid.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bCorporateid.ToString())) : 0;
                        objA2ADetails.SubAgencyID = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bSubAgencyId.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bSubAgencyId.ToString())) : 0;
                        objA2ADetails.UserID = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bUserID.ToString()) != null ? Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.B2bUserID.ToString())) : 0;
                        entities.A2ASearchDetails.Add(objA2ADetails);
                        entities.SaveChanges();
                        // This is read after SaveChanges so that the key set on save is copied
                        // back to the caller's object and into the session copy that
                        // CheckAvailability reads.
                        objA2ASearch.A2ASearchID = objA2ADetails.A2ASearchID;
                        objA2ASearch.CreatedDateTime = (DateTime)objA2ADetails.CreatedDateTime;
                        // On failure this line is never reached, so the session keeps whatever
                        // search it held before.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.A2ASearchDetails.ToString(), objA2ASearch);
                    }
                    catch (Exception ex)
                    {
                        string Search = JsonConvert.SerializeObject(objA2ASearch);
                        Log.Error("Error in InsertA2ASearchDetails Search " + Search + " A2ASearchBL", ex);
                        // Rethrowing hands the exception to the outer catch, which logs the inner
                        // exception's message when there is one and returns normally.
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.A2ASearchDetailsError, errorMessage, true, ex);
            }

        }
        public static void UpdateA2ASearchDetails(A2ASearch objA2ASearch)
        {
            try
            {
                using (MELTAFEN.Data.STPEntities entities = new MELTAFEN.Data.STPEntities())
                {
                    try
                    {
                        // This row comes from a separate context, so Update attaches it here and
                        // marks it modified. If no row matches, null comes back and the next line
                        // throws, which is logged and swallowed below.
                        A2ASearchDetails objA2ADetails = getA2ASearchDetails(objA2ASearch.A2ASearchID);
                        // The first value written wins. For example, a PNRNo saved by an earlier
                        // call is kept even if objA2ASearch carries a different one.
                        if (objA2ADetails.SearchID == null) { objA2ADetails.SearchID = objA2ASearch.SearchID; }
                        if (objA2ADetails.ArrivalDate == null) { objA2ADetails.ArrivalDate = objA2ASearch.ArrivalDate; }
                        if (objA2ADetails.PNRNo == null) { objA2ADetails.PNRNo = objA2ASearch.PNRNo; }
                        if (objA2ADetails.ManualTemplateID == null) { objA2ADetails.ManualTemplateID = objA2ASearch.ManualTemplateID; }
                        entities.Update(objA2ADetails);
                        entities.SaveChanges();
                        // The session gets the caller's object, not the merged row, so it can
                        // differ from the database wherever a stored field was already set.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.A2ASearchDetails.ToString(), objA2ASearch);
                    }
                    catch (Exception ex)
                    {
                        string Search = JsonConvert.SerializeObject(objA2ASearch);
                        Log.Error("Error in UpdateA2ASearchDetails Search " + Search + " A2ASearchBL", ex);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.A2ASearchDetailsError, errorMessage, true, ex);
            }
        }
        /// <summary>
        /// Returns null when no row matches. If the query throws, it returns the empty instance
        /// created on the next line.
        /// </summary>
        public static A2ASearchDetails getA2ASearchDetails(Int32 A2ASearchID)
        {
            A2ASearchDetails objDetails = new A2ASearchDetails();
            try
            {
                using (MELTAFEN.Data.STPEntities entities = new MELTAFEN.Data.STPEntities())
                {
                    objDetails = entities.A2ASearchDetails.Where(c => c.A2ASearchID == A2ASearchID).FirstOrDefault();

                }
            }
            catch (Exception)
            {
            }
            return objDetails;
        }
        public static sp_CheckA2AFlightAvailabilityAndLockResult CheckAvailability(TalviNex.SabreWebservices.AirResult objAirResult, TalviNex.SabreWebservices.AirSearch ObjAirSearch)
        {
            // If no search was inserted in this session, this is null and the call below throws.
            // That exception is logged and rethrown.
            A2ASearch objA2asearch = STPSessionHelper.SessionHelper.GetObjectFromJson<A2ASearch>(TalviNex.En_Session.A2ASearchDetails.ToString());
            sp_CheckA2AFlightAvailabilityAndLockResult objresult = new sp_CheckA2AFlightAvailabilityAndLockResult();
            try
            {
                // Adult, senior and child passengers count towards the seats to lock. Infants
                // are left out, so 2 ADT + 1 SRC + 1 CHD locks 4 seats.
                int Pax = ObjAirSearch.PaxType.Where(c => c.Type == En_PaxType.ADT || c.Type == En_PaxType.SRC || c.Type == En_PaxType.CHD).Sum(s => s.Qty);

                using (MELTAFEN.Data.STPEntities entities = new MELTAFEN.Data.STPEntities())
                {
                    using (var dbContextTransaction = entities.Database.BeginTransaction())
                    {
                        // The procedure runs inside the transaction and the call blocks on
                        // .Result, so the commit happens only after the result set has been read.
                        var output = entities.Procedures.sp_CheckA2AFlightAvailabilityAndLockAsync(ObjAirSearch.SearchId, objA2asearch.A2ASearchID, Pax, ObjAirSearch.ManualSearchId, objAirResult.PNRNo, null).Result;
                        // An empty result leaves objresult as the default instance created above.
                        if (output != null && output.Count() > 0)
                        {
                            objresult = output.FirstOrDefault();
                        }
                        dbContextTransaction.Commit();
                    }

                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.InnerException == null ? ex.Message : ex.InnerException.Message.ToString();
                ErrorLogBL.LogError(En_STP_Module.Flight, En_ErrorType.A2ASearchDetailsError, errorMessage, true, ex);
                // Unlike the insert and update methods, failures here reach the caller after
                // logging.
                throw ex;
            }
            return objresult;
        }
    }
}
