/*
 * Serves the quotation list page and its JSON endpoints. Index fills ViewBag with corporate, user,
 * department and status lists for the page's filters. GetAllQuotation turns the optional date text
 * into nullable dates and hands every filter to QuotationBL.FetchGridData. The autocomplete
 * actions pass the typed term straight to the business layer.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.Quotation;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
namespace ZendeFen.Areas.Quotations.Controllers
{
    [Area("Quotations")]
    public partial class HomeController : BaseController
    {
        public JsonResult GetAllQuotation(GridSettings grid, String QuoteFromDate, String QuoteToDate, String LeadPaxName, String QuotationNo, int CorporateId = 0, int UserId = 0, int IsAllFilter = 0, int Department = 0, string status = "")
        {
            DateTime? dQuoteFromDate = null;
            DateTime? dQuoteToDate = null;
            // A null, empty or whitespace-only date stays null, leaving that side of the range
            // open; non-blank text that Convert.ToDateTime cannot parse throws FormatException.
            if (!string.IsNullOrEmpty(QuoteFromDate))
            {
                QuoteFromDate = QuoteFromDate.Trim();
                if (!string.IsNullOrEmpty(QuoteFromDate))
                {
                    dQuoteFromDate = Convert.ToDateTime(QuoteFromDate);
                }
            }
            if (!string.IsNullOrEmpty(QuoteToDate))
            {
                QuoteToDate = QuoteToDate.Trim();
                if (!string.IsNullOrEmpty(QuoteToDate))
                {
                    dQuoteToDate = Convert.ToDateTime(QuoteToDate);
                }
            }
            
            return QuotationBL.FetchGridData(grid, LeadPaxName, QuotationNo, dQuoteFromDate, dQuoteToDate, CorporateId, UserId,
                IsAllFilter, Department, status);
        }

        public ActionResult Index()
        {
            ViewBag.lstCorporate = CorporateBL.FetchCorporateList();
            ViewBag.lstTcUser = UsersBL.FetchAllTcUser();
            // If the session has no CorporateId, GetString returns null and Convert.ToInt32(null)
            // yields 0, so departments are fetched for id 0.
            int CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
            ViewBag.Department = VALDEDOR.Departments.DepartmentBL.FetchByCorporateId(Convert.ToInt32(CorporateId));
            var status = new List<QuotationStatus>();
            status = VALDEDOR.Quotation.QuotationBL.FetchQuotationStatusAll();
            // OrderBy is stable, so the two added entries, both with DisplayOrder 0, keep Default
            // ahead of All.
            status.Add(new QuotationStatus { DisplayOrder = 0, Name = "Default",Value="Default",Id=0 });
            status.Add(new QuotationStatus { DisplayOrder = 0, Name = "All", Value = "ALL", Id = 0 });
            ViewBag.QuotationStatus = status.OrderBy(c => c.DisplayOrder);

            return View();
        }
        public JsonResult FetchAutocmpleteCorporate(string term)
        {
            return CorporateBL.FetchCorporateListAutocomplete(term);
        }
        public JsonResult FetchAutocmpleteTcUser(string term)
        {
            return UsersBL.FetchTCUserForAutocomplete(term);
        }
        /// <summary>
        /// Renders the view with no ViewBag data.
        /// </summary>
        public ActionResult AddQuotation()
        {

            return View();
        }
    }
}
