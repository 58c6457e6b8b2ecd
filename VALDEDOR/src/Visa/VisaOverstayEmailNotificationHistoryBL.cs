/*
 * Serves one page of the visa overstay email notification history as JSON for a grid.
 * FetchGridData builds a query over the history table and narrows it by an optional send-date
 * range and an email status. It then hands the query to GridCommonSettings, which returns the page
 * and fills the total count, and projects each row into an anonymous object alongside the paging
 * figures. The database context lives only for the call, so the rows are materialised with ToArray
 * before the context is disposed.
 */
using System;
using System.Linq;
using System.Web;
using MELTAFEN.Models;
using System.Data.SqlClient;
using MELTAFEN.Data;
using System.Data;
using TalviNex;
using STPSessionHelper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

namespace VALDEDOR.Visa
{
    public static class VisaOverstayEmailNotificationHistoryBL
    {
        public static JsonResult FetchGridData(GridSettings grid, string Id, DateTime? fromDate, DateTime? toDate, string emailStatus)
        {
            using (STPEntities db = new STPEntities())
            {
                var dal = db.VisaOverstayEmailNotificationHistory.AsQueryable();

                // fromDate is compared with its full value, time included, so a start time after
                // midnight excludes earlier sends on that day.
                if (fromDate != null)
                {
                    dal = dal.Where(x => x.SentOn >= fromDate.Value);
                }
                if (toDate != null)
                {
                    // Widens toDate to the last second of its day, so any time given on a day
                    // becomes 23:59:59 of that day and sends during that day are included.
                    DateTime toDateEnd = toDate.Value.Date.AddDays(1).AddSeconds(-1);
                    dal = dal.Where(x => x.SentOn <= toDateEnd);
                }

                // Null, empty or "All" applies no status filter. The grid labels "Success" and
                // "Fail" are mapped to the stored values "Sent" and "Failed", and any other text
                // is matched as given.
                if (!string.IsNullOrEmpty(emailStatus) && emailStatus != "All")
                {
                    if(emailStatus == "Success")
                    {
                        emailStatus = "Sent";
                    }
                    else if(emailStatus == "Fail")
                    {
                        emailStatus = "Failed";
                    }

                    dal = dal.Where(x => x.EmailStatus == emailStatus);
                }

                int totalRows;

                var objDal = dal.GridCommonSettings(grid, out totalRows);

                return new JsonResult(

                new
                {
                    TotalPages = (int)Math.Ceiling((double)totalRows / (double)grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRows = totalRows,
                    Rows = (from host in objDal
                            select new
                            {
                                host.Id,
                                host.EmailTemplateId,
                                host.EmailTemplateName,
                                host.FromEmail,
                                host.ToEmail,
                                host.CCEmail,
                                host.BCCEmail,
                                host.BookingId,
                                host.BookPaxId,
                                host.TicketNo,
                                host.VisaCurrentFileNo,
                                host.PaxName,
                                host.GuarantorName,
                                host.OverstayDays,
                                host.PassportNo,
                                host.EmailStatus,
                                host.ErrorMessage,
                                host.SentOn,
                                host.CreatedBy,
                                host.CreatedOn,
                                host.CreatedIPAddress
                            }).ToArray()
                }
                );
            }
        }
    }
}
