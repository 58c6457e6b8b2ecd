/*
 * Looks up visa applications in the STPEntities database in three ways: a stored-procedure search
 * driven by a page view model, a single lookup by visa service id, and a single lookup by passport
 * number. A grid endpoint takes the report-filter result set, applies the grid's search rules
 * combined with AND or OR, and pages the rows through GridCommonSettings. It then wraps the page
 * in a JsonResult with page counts and a trimmed row shape. Each database method opens and
 * disposes its own context, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel.Report;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.Visa
{
    public class VisaSearchRequestBL
    {

        public static List<Usp_GetVisaDetails_Result> FetchVisaDetails(RPT_VisaDetail objRPT_BookingDetail)
        {
            return null;

        }

        public static List<Usp_GetVisaDetails_Result> FetchVisaDetails2(VisaPageViewModel objVisaPageVM)
        {
            using (var context = new STPEntities())
            {
                // An unset date (DateTime.MinValue) becomes an empty string for the stored
                // procedure. In a .NET custom format, "/" is replaced by the current culture's
                // date separator.
                string FromDate = objVisaPageVM.FromDate != DateTime.MinValue ? objVisaPageVM.FromDate.ToString("yyyy/MM/dd") : "";
                string ToDate = objVisaPageVM.ToDate != DateTime.MinValue ? objVisaPageVM.ToDate.ToString("yyyy/MM/dd") : "";
                // Nullable ints and strings are passed through unchanged, so unset criteria reach
                // Usp_GetVisaDetails as null.
                int? VisaServiceId = objVisaPageVM.VisaServiceId;
                string ApplyDate = objVisaPageVM.ApplyDate != DateTime.MinValue ? objVisaPageVM.ApplyDate.ToString("yyyy/MM/dd") : "";
                int? NoOfPersonApplying = objVisaPageVM.NoOfPersonApplying;
                string ApplyForDays = objVisaPageVM.ApplyForDays;
                string PrincipleApplicant = objVisaPageVM.PrincipleApplicant;
                string PassportNumber = objVisaPageVM.PassportNumber;
                string Phone = objVisaPageVM.Phone;
                string Email = objVisaPageVM.Email;
                string Status = objVisaPageVM.Status;
                string DOB = objVisaPageVM.DOB != DateTime.MinValue ? objVisaPageVM.DOB.ToString("yyyy/MM/dd") : "";
                string Gender = objVisaPageVM.Gender;
                string DateOfArrival = objVisaPageVM.DateOfArrival != DateTime.MinValue ? objVisaPageVM.DateOfArrival.ToString("yyyy/MM/dd") : "";
                string DateOfDeparture = objVisaPageVM.DateOfDeparture != DateTime.MinValue ? objVisaPageVM.DateOfDeparture.ToString("yyyy/MM/dd") : "";
                string Address = objVisaPageVM.Address;
                string HomePhone = objVisaPageVM.HomePhone;
                string WorkPhone = objVisaPageVM.WorkPhone;
                string Profession = objVisaPageVM.Profession;
                string MaritalStatus = objVisaPageVM.MaritalStatus;

                // ToList runs the procedure and buffers the rows before the using block disposes
                // the context.
                return context
                  .Usp_GetVisaDetails(FromDate, ToDate, VisaServiceId, ApplyDate, NoOfPersonApplying, ApplyForDays
                  , PrincipleApplicant, PassportNumber, Phone, Email, Status
                  , DOB, Gender, DateOfArrival, DateOfDeparture, Address, HomePhone, WorkPhone, Profession, MaritalStatus).ToList();
            }
        }

        public static vw_VisaDetails FetchVisaDetailsById(Int32 visaServiceId)
        {

            using (var context = new STPEntities())
            {
                // SingleOrDefault returns null when no row matches and throws when more than one
                // row has this id.
                return context.vw_VisaDetails.Where(x => x.VisaServiceId == visaServiceId).SingleOrDefault();
            }

        }

        public static vw_VisaDetails FetchVisaDetailsByDOBPassport(DateTime dob, string passport)
        {

            using (var context = new STPEntities())
            {
                // The match is on passport number alone. SingleOrDefault returns null when none
                // match and throws on duplicates.
                return context.vw_VisaDetails.Where(x => x.PassportNumber == passport ).SingleOrDefault();
            }

        }

        public static JsonResult FetchVisaDetails(GridSettings grid, RPT_VisaDetail objRPT_BookingDetail)
        {

            var custs = FetchVisaDetails(objRPT_BookingDetail).AsQueryable<Usp_GetVisaDetails_Result>();
            int totalRecords;

            // Without a search request, every row goes straight to paging.
            if (grid.IsSearch)
            {
                if (grid.Where.groupOp == "AND")
                {
                    foreach (var rule in grid.Where.rules)
                    // translate each rule into a boolean expression for the lambda
                    {
                        // Chaining Where narrows the set rule by rule, so a row must pass every
                        // rule.
                        custs = custs.Where(rule.field, rule.data, ((WhereOperation)StringEnum.Parse(typeof(WhereOperation), rule.op)));
                    }
                }
                else
                {
                    // For OR, each rule filters the original unfiltered set, and the per-rule
                    // results are appended to this empty sequence.
                    var resultCustomers = Enumerable.Empty<Usp_GetVisaDetails_Result>().AsQueryable();
                    foreach (var rule in grid.Where.rules)
                    //translate each rule into a boolean expression for the lambda
                    {
                        var intermediateResult = custs.Where(rule.field, rule.data, ((WhereOperation)StringEnum.Parse(typeof(WhereOperation), rule.op)));
                        resultCustomers = resultCustomers.Concat<Usp_GetVisaDetails_Result>(intermediateResult);
                    }
                    // A row matching two rules is appended twice. Distinct drops rows that compare
                    // equal, so they are not listed repeatedly.
                    custs = resultCustomers.Distinct();
                }
            }

            // GridCommonSettings returns the rows for the requested page and reports the count
            // through totalRecords.
            var filtered = custs.GridCommonSettings(grid, out totalRecords);

            // Page count rounds up: 45 records with PageSize 20 gives 45/20 = 2.25, so total is 3.
            return new JsonResult(new
            {
                total = (int)Math.Ceiling((double)totalRecords / grid.PageSize),
                page = grid.PageIndex,
                totalrecords = totalRecords,
                rows = (from host in filtered
                        select new
                        {
                            // A null DisplayName is sent as an empty string. Phone is read from
                            // Phone_PhoneNumber, and Userid is renamed to UserId.
                            VisaServiceId=host.VisaServiceId,                           
                            UserId = host.Userid,
                            DisplayName = host.DisplayName == null ? "" : host.DisplayName,
                            ApplyDate = host.ApplyDate,
                            NoOfPersonApplying = host.NoOfPersonApplying,
                            ApplyForDays = host.ApplyForDays,
                            PrincipleApplicant = host.PrincipleApplicant,
                            PassportNumber = host.PassportNumber,
                            Phone = host.Phone_PhoneNumber,
                            Email = host.Email,
                            Status=host.Status
                        }).ToArray(),
            });
        }


    }
}
