/*
 * Serves the admin side of B2B registration requests: a paged JSON grid of all requests, a status
 * toggle, and fetching and updating single registrations. Each method opens and disposes its own
 * STPEntities context, so entities that the fetch methods return are detached by the time they are
 * passed back to UpdateB2BRegistration.
 */
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using ZentaVik;
using System;
using System.Linq;

namespace VALDEDOR
{
    public static class RequestedUserBL
    {
        //fetch all requested B2B users 
        public static JsonResult FetchGridData_ALL(GridSettings grid)
        {
            using (STPEntities ent = new STPEntities())
            {
                int rowCount;
                // rowCount is used as the total for paging; for example, 21 requests at PageSize
                // 10 give PageCount Ceiling(2.1) = 3.
                var userDetails = ent.B2BRegistration.AsQueryable().GridCommonSettings<B2BRegistration>(grid,out rowCount);
                // Country and City are both empty when CountryID is null; otherwise each row makes
                // its own CountryMasterBL lookups for the two names.
                var gridModel = new
                {
                    PageCount = (int)Math.Ceiling((double)rowCount / grid.PageSize),
                    pageindex = grid.PageIndex,
                    recordcount = rowCount,
                    data = userDetails.Select(host => new
                    {
                        B2BRegistrationId = host.B2BRegistrationId,
                        FirstName = host.FirstName,
                        LastName = host.LastName,
                        Email = host.Email,
                        Country = host.CountryID == null ? "" : CountryMasterBL.FetchCountryNameByCoutryCode(host.CountryID),
                        City = host.CountryID == null ? "" : CountryMasterBL.FetchCityByCityCode(host.CityID),
                        CompanyRegNo = host.CompanyRegNo,
                        CompanyRegNoExpiryDate = host.CompanyRegNoExpiryDate,
                        AgencyName = host.AgencyName,
                        IATACode = host.IATACode,
                        GDSCode = host.GDSCode,
                        BranchesNo = host.BranchesNo,
                        Resell_ServiceType = host.Resell_ServiceType,
                        PhoneNumber = host.PhoneNumber,
                        RequestFor = host.RequestFor,
                        Status = host.Status,
                        RequestDateTime = host.Datetime

                    }).ToArray(),

                };
                return new JsonResult(gridModel);
            }
        }
        //change the user activation status
        public static void ChangeUserActivationStatus(bool Status, int B2BRegistrationId)
        {
            using (STPEntities ent = new STPEntities())
            {
                // Status true writes Status=1 and false writes Status=0 for the given registration
                // id.
                if (Status)
                {
                    ent.ExecuteStoreCommand("update dbo.B2BRegistration set Status=1 where B2BRegistrationId='" + B2BRegistrationId + "'");
                }
                else
                {
                    ent.ExecuteStoreCommand("update dbo.B2BRegistration set Status=0 where B2BRegistrationId='" + B2BRegistrationId + "'");
                }
                ent.SaveChanges();
            }
        }

        //To Get B2B Registrationdetails
        public static B2BRegistration FetchB2BRegistrationById(int B2BRegistrationId)
        {
            // The new instance is replaced by the result of FirstOrDefault, so null comes back
            // when no registration has this id.
            B2BRegistration objB2BDetails = new B2BRegistration();
            using (STPEntities DB = new STPEntities())
            {
                objB2BDetails = (from c in DB.B2BRegistration
                                 where c.B2BRegistrationId == B2BRegistrationId
                                 select c).FirstOrDefault();
                
            }
            return objB2BDetails;
        }

        //to update B2BRegistration details
        public static void UpdateB2BRegistration(B2BRegistration Obj)
        {
            using (STPEntities DB = new STPEntities())
            {                
                // Update marks the whole entity as modified, so every column is written from Obj,
                // not only the changed ones.
                DB.B2BRegistration.Update(Obj);
                DB.SaveChanges();

            }
        }
        //To Get B2B Registrationdetails by ServiceID for same user
        public static B2BRegistration FetchB2BRegistrationByResell_ServiceID(int _ServiceID)
        {
            // Returns the first registration with this Resell_ServiceID, or null when none exists;
            // the query sets no order, so which of several matches is returned is not fixed.
            B2BRegistration objB2BDetails = new B2BRegistration();
            using (STPEntities DB = new STPEntities())
            {
                objB2BDetails = (from c in DB.B2BRegistration
                                 where c.Resell_ServiceID == _ServiceID
                                 select c).FirstOrDefault();
            }
            return objB2BDetails;
        }
    }
}
