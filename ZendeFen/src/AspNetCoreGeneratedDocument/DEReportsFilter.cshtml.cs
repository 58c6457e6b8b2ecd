/*
 * Renders the report filter page: a left column of report links grouped by what the signed-in
 * user's group may see, a right column of filter inputs, and the jQuery script that drives both.
 * The server-side code reads the user group, branch, sub-agency, currency and feature flags from
 * session and settings. It uses them to decide which link groups and inputs are emitted, and
 * writes several of them straight into the script. On the client, ManageFilterDetail(reportName)
 * is the hub: it sets the title and labels, hides inputs through the "remove" class and ShowHide,
 * restores default dates, loads saved profiles and reloads the column grid. Search reads the
 * visible inputs and opens the report URL, while SaveProfile and DeleteProfile call the server and
 * then rerun ManageFilterDetail after a short delay so the whole panel is rebuilt.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Reports_Views_Home_DEReportsFilter), "mvc.1.0.view", "/Areas/Reports/Views/Home/DEReportsFilter.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Reports/Views/Home/DEReportsFilter.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed partial class Areas_Reports_Views_Home_DEReportsFilter : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        /// <summary>
        /// Writes the page top to bottom in one pass. The server-side values computed first are
        /// spliced into the script and markup by later Write calls, so any value a script fragment
        /// needs must be computed before that fragment is written. Nothing inside awaits, and the
        /// browser receives text in exactly the order of the WriteLiteral and Write calls.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
    // The script below calls datepicker, autocomplete and the grid's setGridParam but loads none
    // of them itself, so those plugins must already be on the page, through this layout or
    // otherwise, by the time the ready handlers run.
    Layout = "~/Views/Shared/LORRADEX/_SiteLayout.cshtml";

	// checkadmin is used only once, written as text into the script near the end of
	// ManageFilterDetail, where it takes part in hiding the User filter for the two quote reports.
	var checkadmin = VALDEDOR.CommonBL.Is_DevAdmin();
	// The user group is read back from its JSON copy in session and is null when the session holds
	// none. The C# blocks test for null before using it, but the script writes usergroup.GroupType
	// and usergroup.AdminReportQuotation directly, so the page needs a group in session to render.
	var usergroup = STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(TalviNex.En_Session.UserGroup.ToString());

	// Defaults kept when there is no group or the group type does not match below. subagencyid
	// stays 0 unless the group type is "SAA", and Search adds it to its SubAgency parameter only
	// when the written value is above 0.
	var subagencyid = 0;
	// checkcr is an int rather than a bool because it is written into the script as a bare number
	// and compared there with == 1. It becomes 1 only for group type "CRC", which then hides the
	// User, Site and Customer filters for the two quote reports.
	var checkcr = 0;

    // The branch id is stored in session as a string. Convert.ToInt32 of a null string returns 0,
    // so a session without a branch entry yields 0, which the script treats as the no-branch case
    // for CRC users. A non-numeric value would throw FormatException while the page renders.
    var iUserBranchId = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.UserBranch.ToString()));
    // Integer flag from CommonBL that is compared with 1 on the server and with 1 and 0 in the
    // script. At 1 the CBR link group can be rendered and, for users with quotation access, the
    // script hides the quotation group in its favour. At 0 the script hides any CBR group.
    var IsCbrQuotationwithCBRIsActive = VALDEDOR.CommonBL.IsQuotationwithCBRIsActive();

	// A missing group leaves both flags at 0, so the rest of the page treats the user as having no
	// sub-agency and no "CRC" rights.
	if (usergroup != null)
	{
		if (usergroup.GroupType == "SAA")
		{
			// For "SAA" users the sub-agency id comes from session and later goes into Search's
			// SubAgency parameter. A missing entry converts to 0, which leaves that parameter
			// empty.
			subagencyid = Convert.ToInt32(HttpContextAccessor.HttpContext.Session.GetString(TalviNex.En_Session.SubAgencyId.ToString()));
		}
		if (usergroup.GroupType == "CRC")
		{
			checkcr = 1;
		}
	}

	// Builds the default From Booking Date as "01-" plus the current month and year, with no zero
	// padding on the month. For example, month 7 gives "01-7-" followed by the year.
	string idate="01-";
	string WeekStartDate = DateTime.Now.Month.ToString() + "-"+ DateTime.Now.Year.ToString() ;
	// Convert.ToDateTime parses the text with the current culture, and ToString("dd-MMM-yyyy")
	// reformats it. Under a culture that reads the day first, "01-7-" plus the year becomes
	// "01-Jul-" plus the year, which is the first day of the current month.
	WeekStartDate = Convert.ToDateTime(idate + WeekStartDate).ToString("dd-MMM-yyyy");
	// bookingdate is written twice into the script as the initial From Booking Date. It is written
	// once in ManageFilterDetail, after ShowHide's reset has emptied the field, and once in the
	// second ready handler.
	var bookingdate = WeekStartDate;
	// Both lists are created empty and are replaced by the CommonBL results just below, so the
	// User Group and Class dropdowns show exactly what those calls return.
	var userGroups = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();
	var classType = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();
	
	// Each item supplies Value and Text to #ddlGrouptype, and Search sends the selected Value as
	// UserGroup. The container is shown only when ShowHide's UserGroup flag is true, which only
	// the UserGroupReport and UserGroupDetailReport branches pass.
	userGroups = VALDEDOR.CommonBL.GetUserGroupTypeList();
	// Supplies #ddlValue, whose selected Value Search sends as Class. Only the AirVolumeByClass
	// branch passes a true Class flag to ShowHide, so the dropdown is visible for that report
	// alone.
	classType = VALDEDOR.CommonBL.GetClassList();
	// The configured default currency. It is the fallback for sessionCurrency and is also the
	// substring that the Currency checkbox label replaces with the session currency.
	string dfltCurrency = ObbeMex.Shared.Value("Currency_Default");
	string sessionCurrency = string.Empty;
	sessionCurrency = VALDEDOR.CurrencyMasterBL.FindSessionCurrency();
	
	// Reduces the session currency to a definite value: an empty result falls back to the default,
	// and the equality test assigns the same value it already holds. For example, an empty session
	// value with a default of "USD" ends as "USD", while "EUR" stays "EUR".
	if (string.IsNullOrEmpty(sessionCurrency) || (sessionCurrency == dfltCurrency)) sessionCurrency = dfltCurrency;
	// Reads the resale switches as integers. An empty setting becomes "0" and a setting of "1"
	// becomes 1, while any non-numeric text makes Convert.ToInt32 throw FormatException during
	// rendering.
	int isResaleFlightEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_ReSaleFlight")) ? "0" : ObbeMex.Shared.Value("B2C_ReSaleFlight"));
	// Only the exact value 1 renders the resale hotel link group at the bottom of the left column;
	// any other number, such as 2, leaves it out.
	int isResaleHotelEnable = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_ReSaleHotel")) ? "0" : ObbeMex.Shared.Value("B2C_ReSaleHotel"));

            // The .remove rule with !important is the single hiding mechanism for all the script
            // below. Every field container is shown or hidden by adding or removing this class.
            // Because a stylesheet !important rule beats an inline style, jQuery's show() cannot
            // reveal an element that still carries it. The script then declares Report, the global
            // report name that Search puts in the URL and the profile callbacks pass back to
            // ManageFilterDetail.
            WriteLiteral("<style type=\"text/css\">\r\n\t.remove {\r\n\t\tdisplay: none !important;\r\n\t}\r\n</style>\r\n<script type=\"text/javascript\">\r\n\t   var Report = \'");
            // JavaScriptEncoder escapes quotes, backslashes and angle brackets, so the model text
            // cannot end the single-quoted script string. A null model becomes an empty string,
            // which sends the ready handler down the first-link path.
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            // size is one month on windows 500 pixels wide or narrower and two otherwise. The same
            // value is used for numberOfMonths by all ten date pickers set up below.
            WriteLiteral(@"'.toString();
	   jQuery(document).ready(function () {

		   var size = 2;
		   if ($(window).width() > 500) {
			   size = 2;
		   }
		   else {
			   size = 1;
		   }
		   ReportNamssse = '");
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            // Booking date pair. Choosing a From date sets the To picker's minDate, and choosing a
            // To date sets the From picker's maxDate, so the range cannot be reversed. Pickers
            // attach by CSS class, so they bind to the Html.TextBox inputs rendered with the
            // classes fromdate and todate. Those inputs already exist because this runs on
            // document ready.
            WriteLiteral(@"'.toString();
		   $("".fromdate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   // maxDate: new Date(),
			   setDate: '");
            // Writes the server's current date as dd-MMM-yyyy into the picker options, so this
            // value follows the server clock, while the other pickers pass the browser's new
            // Date().
            Write(DateTime.Now.Date.ToString("dd-MMM-yyyy"));
            WriteLiteral(@"',
			   //yearRange: ""-10:+03"",
			   onSelect: function (selectedDate) {
				   $("".todate"").datepicker(""option"", ""minDate"", selectedDate);

			   }
		   });

		   $("".todate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   setDate: new Date(),
			   // maxDate: new Date(),
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   onSelect: function (selectedDate) {
				   $("".fromdate"").datepicker(""option"", ""maxDate"", selectedDate);
			   }
		   });
		   ReportName = '");
            // ReportName is a page-level global set from the same model value. The end of this
            // ready handler reads it to choose between opening that report and clicking the first
            // link.
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            // Travel date pair, linked the same way as the booking dates. Its yearRange allows ten
            // years back and forward and it has no cap at today. For ReSaleHotelDetails,
            // ManageFilterDetail relabels these fields as check-in and check-out dates.
            WriteLiteral(@"'.toString();
		   $("".FromTraveldate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   setDate: new Date(),
			   yearRange: ""-10:+10"",
			   //minDate: new Date(),
			   //maxDate: new Date(),
			   onSelect: function (selectedDate) {
				   $("".toTraveldate"").datepicker(""option"", ""minDate"", selectedDate);

			   }
		   });

		   $("".toTraveldate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   setDate: new Date(),
			   yearRange: ""-10:+10"",
			   //maxDate: new Date(),
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   onSelect: function (selectedDate) {
				   $("".FromTraveldate"").datepicker(""option"", ""maxDate"", selectedDate);
			   }
		   });
		   ReportName = '");
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            // Quote date pair. Both pickers are capped at the browser's today through maxDate and
            // are linked so that From cannot pass To. These inputs are visible only for
            // QuotationSaleReport, which passes true in ShowHide's FromQD and ToQD places.
            WriteLiteral(@"'.toString();
		   $("".quotefromdate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   setDate: new Date(),
			   maxDate: new Date(),
			   onSelect: function (selectedDate) {
				   $("".quotetodate"").datepicker(""option"", ""minDate"", selectedDate);

			   }
		   });

		   $("".quotetodate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   setDate: new Date(),
			   maxDate: new Date(),
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   onSelect: function (selectedDate) {
				   $("".quotefromdate"").datepicker(""option"", ""maxDate"", selectedDate);
			   }
		   });

		   $("".fromrequestdate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
	");
            // Finishes the request date pickers started in the previous call; the two calls write
            // one contiguous piece of script. Request dates are also capped at today and linked.
            // Their inputs exist only for groups other than "SAA"; otherwise these selectors match
            // nothing and the calls do nothing.
            WriteLiteral(@"		   buttonImageOnly: true,
			   setDate: new Date(),
			   maxDate: new Date(),
			   onSelect: function (selectedDate) {
				   $("".torequestdate"").datepicker(""option"", ""minDate"", selectedDate);

			   }
		   });

		   $("".torequestdate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   setDate: new Date(),
			   maxDate: new Date(),
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   onSelect: function (selectedDate) {
				   $("".fromrequestdate"").datepicker(""option"", ""maxDate"", selectedDate);
			   }
		   });


		   ReportName = '");
            // ReportName is set from the model once more just before the issue date pickers, so it
            // holds the model value when the choice at the end of the handler reads it.
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            // Issue date pair, capped at today and linked, visible only for QuotationSaleReport.
            // The handler then chooses what to open: a non-empty ReportName goes straight to
            // ManageFilterDetail. An empty one falls to the branch that opens the first link group
            // and clicks its first link.
            WriteLiteral(@"'.toString();
		   $("".quoteFromIssueDate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   setDate: new Date(),
			   //yearRange: ""-10:+10"",
			   maxDate: new Date(),
			   onSelect: function (selectedDate) {
				   $("".quoteToIssuedate"").datepicker(""option"", ""minDate"", selectedDate);

			   }
		   });

		   $("".quoteToIssuedate"").datepicker({
			   defaultDate: +0,
			   showOn: ""both"",
			   numberOfMonths: size,
			   setDate: new Date(),
			   //yearRange: ""-10:+10"",
			   maxDate: new Date(),
			   buttonImage: ""/Content/Site/LORRADEX/imagescustomize/date-icon.png"",
			   buttonImageOnly: true,
			   onSelect: function (selectedDate) {
				   $("".quoteFromIssueDate"").datepicker(""option"", ""maxDate"", selectedDate);
			   }
		   });


		   if(ReportName!=""""){
			   ManageFilterDetail(ReportName);
		   }
		   else{
			   var firstReport");
            // The fallback takes the id of the first div under .dereports-left, which is the first
            // group the user's permissions rendered. It shows that group's list and clicks its
            // first link, whose onclick runs ManageFilterDetail. With no group rendered the id is
            // undefined, the selectors match nothing and no report is chosen. ChangeCustomer then
            // labels the customer field. ManageFilterDetail itself starts by storing the name in
            // Report, which Search and the profile callbacks read. It then moves the
            // dereportsactive class to the paragraph whose id is "p" plus the name.
            WriteLiteral("DivId=$(\".dereports-left div\").first().attr(\"id\");\r\n\t\t\t   $(\'.answer\').hide();\r\n\t\t\t   $(\"#\"+firstReportDivId+\" .answer\").show();\r\n\t\t\t   $(\"#\"+firstReportDivId+\" .answer p:first-child a\").trigger(\"click\");\r\n\t\t   }\r\n\r\n\t\t   ChangeCustomer();\r\n\r\n\t   });\r\n\r\n\t   function ManageFilterDetail(ReportName) {\r\n\t\t   Report = ReportName;\r\n\t\t   $(\'.dereportsactive\').removeClass(\'dereportsactive\');\r\n\t\t   $(\"#p\" + ReportName).addClass(\'dereportsactive\');\r\n\t\t   if (ReportName == \"AirVolumnByCarrier\") { $(\"#divtitle\").html(\'");
            // Each branch sets the heading for one report name. The names must match the argument
            // in each link's onclick exactly, including case. A name that matches no branch leaves
            // #divtitle showing the previous report's title. Write HTML-encodes the resource text,
            // and .html() parses it as markup, so encoded characters such as ampersands display as
            // themselves.
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumnByCarrier", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"AirVolumeByCustomer\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumeByCustomer", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"AirVolumeByClass\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumeByClass", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuotationDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuotationLPODetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationLPODetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuotationSummarybyCustomer\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSummarybyCustomer", true, "B2B"));
            // The report name RptQuotationSummarybyUser takes its title from the resource key
            // QuotationSummarybyUser, so a title key is not always the same as the report name.
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"RptQuotationSummarybyUser\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSummarybyUser", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"CorporateSubagencyReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CorporateSubagencyReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"CorporateSubagencyDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CorporateSubagencyDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"AccountReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AccountReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"UdidReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UdidReport", true, "B2B"));
            // CustomerWiseReports and CustomerWiseReportDetail take their titles from
            // ReportbyCustomer and DetailReportbyCustomer. These are the same keys their links use
            // as link text, so title and link always show the same words.
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"CustomerWiseReports\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ReportbyCustomer", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"CustomerWiseReportDetail\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DetailReportbyCustomer", true, "B2B"));
            // UserwisesaleReport and UserwisesaleDetailReport map to the SalesReportbyUser and
            // DetailSalesReportbyUser keys, again matching their link text.
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"UserwisesaleReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SalesReportbyUser", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"UserwisesaleDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DetailSalesReportbyUser", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"UserGroupReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UserGroupReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"UserGroupDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UserGroupDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"ServiceWiseReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"ServiceWiseDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"DeptBreakdownReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DeptBreakdownReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"HotelsumbycitiesbypropertyReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.HotelsumbycitiesbypropertyReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelManagementSummaryYRD\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelManagementSummaryYRD", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"VisaReportByStatus\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.VisaReportByStatus", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuotationSaleReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSaleReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"AirVolumebyAdvancePurchaseDays\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumebyAdvancePurchaseDays", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"AirVolumebySegment\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumebySegment", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"BreakdownbyCorporate\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyCorporate", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"BreakdownbyDepartment\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyDepartment", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"BreakdownbyTraveller\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyTraveller", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"BreakdownbyTripType\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyTripType", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"FlightReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FlightReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"HotelReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.HotelReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"InsuranceReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.InsuranceReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"MeetGreetReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.MeetGreetReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"SavingReportCorporateWise\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportCorporateWise", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"SavingReportDeparmentWise\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportDeparmentWise", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"SavingReportReasonforBookingWise\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportReasonforBookingWise", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"SavingReportTravellerWise\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportTravellerWise", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"SavingReportTripTypeWise\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportTripTypeWise", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"ServiceWiseMonthlySummaryReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseMonthlySummaryReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyCorporate\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyCorporate", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyCorporateWiseDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyCorporateWiseDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyDepartment\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyDepartment", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyReasonforBooking\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyReasonforBooking", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyTraveller\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyTraveller", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"TravelPolicybyTripType\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyTripType", true, "B2B"));
            // FailedDetailReport is titled from the FailedTransactionReport key, the same key its
            // link in the account group uses.
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"FailedDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FailedTransactionReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuoteSummaryReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuoteSummaryReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"QuoteDetailReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuoteDetailReport", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"ReSaleHotelDetails\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ReSaleHotelDetails", true, "B2B"));
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"CRVoucherReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CRVoucherReport", true, "B2B"));
            // VCCReport is the last title branch. Any new report needs a branch here and in each
            // of the label, hiding and request-date lists below, or it keeps stale state from the
            // previous report.
            WriteLiteral("\'); }\r\n\t\t   else if (ReportName == \"VCCReport\") { $(\"#divtitle\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.VCCReport", true, "B2B"));
            // Sets the two booking-date labels and opens the link group for the chosen report.
            // Adding answer-active and marking the group's .question active keeps its list
            // expanded. The previously highlighted quotation or airline heading loses its active
            // class.
            WriteLiteral(@"'); }

		   if (ReportName == ""QuotationDetailReport""  || ReportName == ""QuotationLPODetailReport"" || ReportName == ""QuotationSummarybyCustomer"" || ReportName == ""RptQuotationSummarybyUser"") {
			   $(""#lblFromBookingDate"").text('");
            // The quotation reports use the generic From Date and To Date keys, while the other
            // groups below use the booking-date keys, so the same inputs carry different labels
            // depending on the report.
            Write(TalviNex.Resources.GetResourceString("Common.MS.FromDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.MS.ToDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#dvQuotationReport"").addClass(""answer-active"");
			   $(""#dvQuotationReport .question"").addClass(""active"");
			   $(""#dvAirlineReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""AirVolumebyAdvancePurchaseDays"" || ReportName == ""AirVolumnByCarrier"" || ReportName == ""AirVolumeByCustomer"" || ReportName == ""AirVolumeByClass"" || ReportName == ""CorporateSubagencyReport"" || ReportName == ""CorporateSubagencyDetailReport"" || ReportName == ""CustomerWiseReports"" || ReportName == ""CustomerWiseReportDetail"" || ReportName == ""UserwisesaleReport"" || ReportName == ""UserwisesaleDetailReport"" || ReportName == ""UserGroupReport"" || ReportName == ""UserGroupDetailReport"" || ReportName == ""ServiceWiseReport"" || ReportName == ""ServiceWiseDetailReport"" || ReportName == ""BreakdownbyCorporate"" || ReportName == ""BreakdownbyDepartment"" || ReportName == ""BreakdownbyTraveller"" || ReportName == ""BreakdownbyTripType"") {
			   $(""#lblFromBookingDate"").text('");
            // The airline, customer, user, user-group and service-wise report names all highlight
            // #dvAirlineReport and label the first input pair as booking dates.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#dvAirlineReport"").addClass(""answer-active"");
			   $(""#dvAirlineReport .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""AccountReport"" || ReportName == ""FlightReport"" || ReportName == ""HotelReport"" || ReportName == ""InsuranceReport"" || ReportName == ""MeetGreetReport"" || ReportName == ""UdidReport"" || ReportName == ""FailedDetailReport"" ||  ReportName == ""CRVoucherReport"") {
			   $(""#lblFromBookingDate"").text('");
            // The account group names use the booking-date labels and highlight #dvAccountReport.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#dvAccountReport"").addClass(""answer-active"");
			   $(""#dvAccountReport .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""VCCReport"")
		   {
			$(""#lblFromBookingDate"").text('");
            // VCCReport has its own branch but has the same effect as the account group branch
            // above: booking-date labels and #dvAccountReport highlighted.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t$(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            // The two quote reports take this empty branch. They skip all later label branches and
            // keep whatever labels and group highlight the previous report left.
            WriteLiteral(@"');
			$(""#dvAccountReport"").addClass(""answer-active"");
			$(""#dvAccountReport .question"").addClass(""active"");
			$(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""QuoteSummaryReport"" || ReportName == ""QuoteDetailReport"") {
		   }

		   else if (ReportName == ""SavingReportCorporateWise"" || ReportName == ""SavingReportDeparmentWise"" || ReportName == ""SavingReportReasonforBookingWise"" || ReportName == ""SavingReportTravellerWise"" || ReportName == ""SavingReportTripTypeWise"" || ReportName == ""TravelPolicybyCorporate"" || ReportName == ""TravelPolicybyDepartment"" || ReportName == ""TravelPolicybyReasonforBooking"" || ReportName == ""TravelPolicybyTraveller"" || ReportName == ""TravelPolicybyTripType"" || ReportName == ""TravelPolicybyCorporateWiseDetailReport"") {
			   $(""#lblFromBookingDate"").text('");
            // The saving and travel-policy reports also highlight #dvAccountReport, although their
            // links are rendered inside the corporate group.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#dvAccountReport"").addClass(""answer-active"");
			   $(""#dvAccountReport .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""ServiceWiseMonthlySummaryReport"") {
			   $(""#lblFromBookingDate"").text('");
            // ServiceWiseMonthlySummaryReport follows the same rule as the branch above:
            // booking-date labels and #dvAccountReport highlighted.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblToBookingDate\").text(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#dvAccountReport"").addClass(""answer-active"");
			   $(""#dvAccountReport .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }

		   else if (ReportName == ""TravelManagementSummaryYRD"" || ReportName == ""DeptBreakdownReport"" || ReportName == ""HotelsumbycitiesbypropertyReport"") {
			   $(""#lblFromBookingDate"").text('");
            // The travel management reports take the From label from resources but set the To
            // label to the fixed English text "To Booking Date", so translations of ToBookingDate
            // do not reach it.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral(@"');
			   $(""#lblToBookingDate"").text(""To Booking Date"");
			   $(""#dvTravelManagementReport"").addClass(""answer-active"");
			   $(""#dvTravelManagementReport .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   else if (ReportName == ""VisaReportByStatus"") {
			   $(""#lblFromBookingDate"").text('");
            // VisaReportByStatus uses the same mixed labels as the travel management branch and
            // highlights #dvVisaRepots.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            // After the visa branch, the script strips "remove" from every element, so each report
            // starts with all containers visible and only the hides that follow apply. Each branch
            // then hides its own containers and calls ShowHide with positional booleans matching
            // ShowHide's 25 parameters. Missing trailing arguments are undefined and count as
            // false. Because ShowHide re-decides dvUser, dvBranch and dvUserGroup, hides of those
            // made before the call do not last. ReSaleHotelDetails calls ShowHide first, so its
            // dvUser hide stays.
            WriteLiteral(@"');
			   $(""#lblToBookingDate"").text(""To Booking Date"");
			   $(""#dvVisaRepots"").addClass(""answer-active"");
			   $(""#dvVisaRepots .question"").addClass(""active"");
			   $(""#dvQuotationReport .question"").removeClass(""active"");
		   }
		   $("".remove"").removeClass(""remove"");
		   if (ReportName == ""AirVolumnByCarrier"") {
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   ShowHide(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""AirVolumeByCustomer"") {
			   $(""#dvUser"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);

		   }
		   else if (ReportName == ""AirVolumeByClass"") {
			   $(""#dvUser"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false);

		   }
		   else if (ReportName == ""QuotationDetailReport"" || ReportName == ""QuotationLPODetailReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""QuotationSummarybyCustomer"" || ReportName == ""RptQuotationSummarybyUser"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""CorporateSubagencyReport"" || ReportName == ""CorporateSubagencyDetailReport"" || ReportName == ""CustomerWiseReports"" || ReportName == ""CustomerWiseReportDetail"" || ReportName == ""UserwisesaleReport"" || ReportName == ""UserwisesaleDetailReport"" || ReportName == ""ServiceWiseReport"" || ReportName == ""ServiceWiseDetailReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""UserGroupReport"" || ReportName == ""UserGroupDetailReport"") {
			   $(""#dvUser"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, true, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false);
		   }
		   else if (ReportName == ""TravelManagementSummaryYRD"" || ReportName == ""DeptBreakdownReport"" || ReportName == ""HotelsumbycitiesbypropertyReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""VisaReportByStatus"" ) {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false,false ,true);
		   }
		   else if (ReportName == ""AccountReport"" || ReportName == ""UdidReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, true, true, false, false, false, false, true, false, false, false, true, true, true, true, true, true, true, true, false, false, true, true);
		   }
		   else if (ReportName == ""QuotationSaleReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvFromBookingDate"").addClass(""remove"");
			   $(""#dvToBookingDate"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, false, false, false, true, true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""AirVolumebyAdvancePurchaseDays"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, true, true, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""AirVolumebySegment"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""BreakdownbyCorporate"" || ReportName == ""BreakdownbyDepartment"" || ReportName == ""BreakdownbyTraveller"" || ReportName == ""BreakdownbyTripType"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""FailedDetailReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""FlightReport"" || ReportName == ""HotelReport"" || ReportName == ""InsuranceReport"" || ReportName == ""MeetGreetReport"" || ReportName == ""CRVoucherReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
			else if (ReportName == ""VCCReport"") {
				$(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
				$(""#dvStatus"").addClass(""remove"");
			    $(""#btnDelete"").addClass(""remove"");
				$(""#rptProfile"").addClass(""remove"");
				$(""#dvAirline"").addClass(""remove"");
				$(""#dvSite"").addClass(""remove"");
				$(""#dvTripType"").addClass(""remove"");
			    $(""#dvServices"").addClass(""remove"");
			    $(""#txtUser"").addClass(""remove"");
			    $(""#ddlBranch"").addClass(""remove"");
			    $(""#ddlServices"").addClass(""remove"");
			    $(""#ddlType"").addClass(""remove"");
				$(""#txtProfileName"").addClass(""remove"");
				$(""#dvCurrency"").addClass(""remove"");
				$(""#txtCostCentre"").addClass(""remove"");
				$(""#lblCurrency"").addClass(""remove"");
				$(""#Currency"").addClass(""remove"");
				$(""#IsSummary"").addClass(""remove"");
				$(""#dvFromBookingDate"").addClass(""remove"");
			    $(""#dvToBookingDate"").addClass(""remove"");

				$(""#dvIsSummary"").addClass(""remove"");
				$(""#txtCostCentre"").addClass(""remove"");
				//$(""#lblFromBookingDate"").addClass(""remove"");
				//$(""#lblToBookingDate"").addClass(""remove"");

				ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
			}
		   else if (ReportName == ""SavingReportCorporateWise"" || ReportName == ""SavingReportDeparmentWise"" || ReportName == ""SavingReportReasonforBookingWise"" || ReportName == ""SavingReportTravellerWise"" || ReportName == ""SavingReportTripTypeWise"" || ReportName == ""TravelPolicybyCorporate"" || ReportName == ""TravelPolicybyDepartment"" || ReportName == ""TravelPolicybyReasonforBooking"" || ReportName == ""TravelPolicybyTraveller"" || ReportName == ""TravelPolicybyTripType"" || ReportName == ""TravelPolicybyCorporateWiseDetailReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, false, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }
		   else if (ReportName == ""ServiceWiseMonthlySummaryReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   ShowHide(true, true, false, true, false, false, false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }

		   else if (ReportName == ""QuoteSummaryReport"" || ReportName == ""QuoteDetailReport"") {
			   $(""#dvFromTravelDate,#dvToTravelDate"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvFromBookingDate"").addClass(""remove"");
			   $(""#dvToBookingDate"").addClass(""remove"");
			   $(""#dvUser"").addClass(""remove"");
			   ShowHide(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
		   }

		   else if (ReportName == ""ReSaleHotelDetails"") {
			   ShowHide(false, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
			   $(""#dvAirline"").addClass(""remove"");
			   $(""#dvCustomerType"").addClass(""remove"");
			   $(""#dvCustomer"").addClass(""remove"");
			   $(""#dvTripType"").addClass(""remove"");
			   $(""#dvSite"").addClass(""remove"");
			   $(""#dvUser"").addClass(""remove"");
			   $(""#dvStatus"").addClass(""remove"");
			   $(""#lblfromtraveldate"").html('");
            // For ReSaleHotelDetails the only flag passed is TrTypeStatus, in third place, so the
            // transaction-type dropdown stays visible but becomes a status picker. The travel date
            // labels become check-in and check-out dates.
            Write(TalviNex.Resources.GetResourceString("Common.Report.ResellHotelCheckInDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lbltotraveldate\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ResellHotelCheckOutDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblTrType\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ResellHotelStatus", true, "B2B"));
            // The status options are written as fixed English text, each with its text as its
            // value, after a placeholder with an empty value. Then the request dates and cost
            // centre are hidden for every report except QuoteDetailReport, QuoteSummaryReport and
            // VCCReport, so only those three can show them.
            WriteLiteral(@"');
			   $(""#ddlTrType"").html('');
			   $(""#ddlTrType"").append(new Option(""--Select Status--"", """"));
			   $(""#ddlTrType"").append(new Option(""Booked"", ""Booked""));
			   $(""#ddlTrType"").append(new Option(""Suspended"", ""Suspended""));
			   $(""#ddlTrType"").append(new Option(""Approved"", ""Approved""));
			   $(""#ddlTrType"").append(new Option(""Expired"", ""Expired""));
		   }

		   //remove date from other report
		if (ReportName != ""QuoteDetailReport"" && ReportName != ""QuoteSummaryReport"" && ReportName != ""VCCReport"") {
			   $(""#dvFromRequestDate"").addClass(""remove"");
			   $(""#dvToRequestDate"").addClass(""remove"");
			   $(""#dvCostCentre"").addClass(""remove"");
		 }			
		   if ('");
            // The branch id and checkcr are written inside quotes, and JavaScript's == converts
            // them to numbers. For example, a branch of 0 and checkcr of 1 give '0' == 0 and '1'
            // == 1, both true, so dvUser is hidden for the quote reports. A branch of 3 fails this
            // test, although the next block still hides dvUser for checkcr 1.
            Write(iUserBranchId.ToString());
            WriteLiteral("\' == 0 && \'");
            Write(checkcr.ToString());
            WriteLiteral("\' == 1) {\r\n\t\t\t   if (ReportName == \"QuoteSummaryReport\" || ReportName == \"QuoteDetailReport\") {\r\n\t\t\t\t   $(\"#dvUser\").addClass(\"remove\");\r\n\t\t\t   }\r\n\t\t   }\r\n\r\n\t\t   if (");
            // checkcr is written here as a bare number. When it is 1 the quote reports also lose
            // the Site and Customer filters, which covers everything the previous block hides.
            Write(checkcr.ToString());
            WriteLiteral(" == 1) {\r\n\t\t\t   if (ReportName == \"QuoteSummaryReport\" || ReportName == \"QuoteDetailReport\") {\r\n\t\t\t\t   $(\"#dvUser\").addClass(\"remove\");\r\n\t\t\t\t   $(\"#dvSite\").addClass(\"remove\");\r\n\t\t\t\t   $(\"#dvCustomer\").addClass(\"remove\");\r\n\t\t\t   }\r\n\t\t   }\r\n\r\n\t\t   if (\'");
            // The admin checks are written as quoted text; when the test on them passes, dvUser is
            // hidden for the two quote reports.
            Write(checkadmin.ToString());
            WriteLiteral("\' || \'");
            Write(VALDEDOR.CommonBL.Is_Superadmin());
            WriteLiteral("\') {\r\n\t\t\t   if (ReportName == \"QuoteSummaryReport\" || ReportName == \"QuoteDetailReport\") {\r\n\t\t\t\t   $(\"#dvUser\").addClass(\"remove\");\r\n\t\t\t   }\r\n\t\t   }\r\n\r\n\t\t   if (");
            // With the CBR flag at 1 and quotation access, the quotation group is hidden and the
            // CBR group is marked active. AdminReportQuotation is a nullable bool, as its use with
            // .Value in the markup shows, and it is written into the test as its text.
            Write(IsCbrQuotationwithCBRIsActive.ToString());
            WriteLiteral(" == 1 && \'");
            Write(usergroup.AdminReportQuotation);
            WriteLiteral(@"') {
			   $(""#dvQuotationReport"").addClass(""remove"");
			   $(""#dvCBRReport"").addClass(""active"");
		   }

		   if (");
            // With the CBR flag at 0 the CBR group is hidden. The server renders that group only
            // when the flag is 1, so in this case the selector matches nothing and the call has no
            // effect.
            Write(IsCbrQuotationwithCBRIsActive.ToString());
            WriteLiteral(" == 0 && \'");
            Write(usergroup.AdminReportQuotation);
            WriteLiteral(@"') {
			   $(""#dvCBRReport"").addClass(""remove"");
		   }

		   //rename date label to traveldates
		   if (ReportName != ""ReSaleHotelDetails"") {
			   $(""#lblfromtraveldate"").html('");
            // Every report except ReSaleHotelDetails restores the travel date labels and the
            // transaction-type options. This is needed because the previously chosen report may
            // have been the resale report, which relabelled them. The options are a placeholder
            // with an empty value, then Sale, ReIssue and Cancel, each with its text as its value.
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromTravelDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lbltotraveldate\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToTravelDate", true, "B2B"));
            WriteLiteral("\');\r\n\t\t\t   $(\"#lblTrType\").html(\'");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TrType", true, "B2B"));
            WriteLiteral(@"');
			   $(""#ddlTrType"").html('');
			   $(""#ddlTrType"").append(new Option(""--Select trtype--"", """"));
			   $(""#ddlTrType"").append(new Option(""Sale"", ""Sale""));
			   $(""#ddlTrType"").append(new Option(""ReIssue"", ""ReIssue""));
			   $(""#ddlTrType"").append(new Option(""Cancel"", ""Cancel""));
		   }

		   $(""#txtFromBookingDate"").datepicker(""setDate"", '");
            // ShowHide's reset has just emptied both booking dates, so they are set again: From to
            // the first-of-month value computed on the server and To to the browser's current
            // time. BindProfile then fetches the saved profiles for this report, and reloadGrid
            // reloads the columns with no profile.
            Write(bookingdate);
            // reloadGrid points the grid's URL at GetColumnsData with the report and profile
            // names, returns to page 1 and triggers a reload so the grid fetches again.
            // getSelectedVal calls it with an empty report name and the chosen profile. ShowHide
            // starts with reset(), so switching reports always clears every filter value,
            // including the profile name.
            WriteLiteral("\');\r\n\t\t   $(\"#txtToBookingDate\").datepicker(\"setDate\", Date.now());\r\n\t\t   BindProfile(ReportName);\r\n\t\t   reloadGrid(ReportName,\"\");\r\n\t   }\r\n\r\n\t   //refresh grid\r\n\t   function reloadGrid(rptName, ProfileName) {\r\n\t\t   $(\'#colgrid\').setGridParam({ url: \'/Reports/Home/GetColumnsData/?ReportName=\' + rptName + \' &&ProfileName=\' + ProfileName });\r\n\t\t   $(\"#colgrid\").setGridParam({ page: 1 }).trigger(\'reloadGrid\');\r\n\t   }\r\n\r\n\t   function ShowHide(BranchStatus, ServiceStatus, TrTypeStatus, TypeStatus, FromQD, ToQD, FromID, ToID, CurrencyStatus, IsSummaryStatus, IntervalDiff, MaxGroup, CashPayment, ChequePayment, OfflineCC, UCCF, UCCFPayment, B2CPayment, Invoice, CrVouchar, UserGroup, Class, Supplier, Pseudo,VisaStatus) {\r\n\t\t   reset();\r\n\r\n\t\t   var Grouptype = \'");
            // The group type is written into the script as text. As noted where usergroup is read,
            // this requires a group in session.
            Write(usergroup.GroupType);
            // Group-type rules run first: "SAC" hides the customer field, and "CRT", "CRA", "SAC"
            // and "TAC" hide the user field. The branch and user-group containers are set from the
            // group type and then overwritten by BranchStatus and UserGroup, so only the user and
            // customer results depend on the group type alone. Each remaining flag shows or hides
            // one container. A true VisaStatus shows the visa status and hides User, Services,
            // Type, Currency, IsSummary and Profilename. Those stay hidden until the next
            // ManageFilterDetail clears every remove class.
            WriteLiteral(@"'
		   if (Grouptype == ""SAC"") {
			   $(""#dvCustomer"").addClass(""remove"");
		   }

		   if (Grouptype == ""CRT"" || Grouptype == ""CRA"" || Grouptype == ""SAC"" || Grouptype == ""TAC"") {
			   $(""#dvUser"").addClass(""remove"");
		   }
		   else {
			   $(""#dvUser"").removeClass(""remove"");
		   }
		   if (Grouptype == ""TAC"" || Grouptype == ""TAM"" || Grouptype == ""SA"" || Grouptype == ""TAA"") {
			   $(""#dvBranch"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvBranch"").addClass(""remove"");
		   }

		   if (Grouptype == ""CRT"" || Grouptype == ""CRA"" || Grouptype == ""SAC"") {
			   $(""#dvUserGroup"").addClass(""remove"");
		   }
		   else {
			   $(""#dvUserGroup"").removeClass(""remove"");
		   }

		   if (BranchStatus) {
			   $(""#dvBranch"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvBranch"").addClass(""remove"");
		   }
		   if (ServiceStatus) {
			   $(""#dvServices"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvServices"").addClass(""remove"");
		   }
		   if (TrTypeStatus) {
			   $(""#dvTrType"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvTrType"").addClass(""remove"");
		   }
		   if (TypeStatus) {
			   $(""#dvType"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvType"").addClass(""remove"");
		   }

		   if (FromQD) {
			   $(""#dvFromQuoteDate"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvFromQuoteDate"").addClass(""remove"");
		   }
		   if (ToQD) {
			   $(""#dvToQuoteDate"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvToQuoteDate"").addClass(""remove"");
		   }
		   if (FromID) {
			   $(""#dvFromIssueDate"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvFromIssueDate"").addClass(""remove"");
		   }
		   if (ToID) {
			   $(""#dvToIssueDate"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvToIssueDate"").addClass(""remove"");
		   }
		   if (CurrencyStatus) {
			   $(""#dvCurrency"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvCurrency"").addClass(""remove"");
		   }
		   //if (IsSummaryStatus) {
		   //    $(""#dvIsSummary"").removeClass(""remove"");
		   //}
		   //else {
		   //    $(""#dvIsSummary"").addClass(""remove"");
		   //}
		   if (IntervalDiff) {
			   $(""#dvIntervalDiff"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvIntervalDiff"").addClass(""remove"");
		   }
		   if (MaxGroup) {
			   $(""#dvMaxGroup"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvMaxGroup"").addClass(""remove"");
		   }
		   if (CashPayment) {
			   $(""#dvCashPayment"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvCashPayment"").addClass(""remove"");
		   }
		   if (ChequePayment) {
			   $(""#dvChequePayment"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvChequePayment"").addClass(""remove"");
		   }
		   if (OfflineCC) {
			   $(""#dvOfflineCC"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvOfflineCC"").addClass(""remove"");
		   }
		   if (UCCF) {
			   $(""#dvUCCF"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvUCCF"").addClass(""remove"");
		   }
		   if (UCCFPayment) {
			   $(""#dvUCCFPayment"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvUCCFPayment"").addClass(""remove"");
		   }
		   if (B2CPayment) {
			   $(""#dvB2CPayment"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvB2CPayment"").addClass(""remove"");
		   }
		   if (Invoice) {
			   $(""#dvInvoice"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvInvoice"").addClass(""remove"");
		   }
		   if (CrVouchar) {
			   $(""#dvCrVouchar"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvCrVouchar"").addClass(""remove"");
		   }
		   if (UserGroup) {
			   $(""#dvUserGroup"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvUserGroup"").addClass(""remove"");
		   }
		   if (Class) {
			   $(""#dvClass"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvClass"").addClass(""remove"");
		   }
		   if (Supplier) {
			   $(""#dvSupplier"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvSupplier"").addClass(""remove"");
		   }

		   if (Pseudo) {
			   $(""#dvPseudoCityCode"").removeClass(""remove"");
		   }
		   else {
			   $(""#dvPseudoCityCode"").addClass(""remove"");
		   }
		   if (VisaStatus) {
			   $(""#dvVisaStatus"").removeClass(""remove"");
			   $(""#dvUser"").addClass(""remove"");
			   $(""#dvServices"").addClass(""remove"");
			   $(""#dvType"").addClass(""remove"");
			   $(""#dvCurrency"").addClass(""remove"");
			   $(""#dvIsSummary"").addClass(""remove"");
			   $(""#dvProfilename"").addClass(""remove"");
		   }
		   else {
			   $(""#dvVisaStatus"").addClass(""remove"");
		   }



	   }


	   function Search() {

		   var FromBookingDate = $(""#txtFromBookingDate"").val();
		   var ToBookingDate = $(""#txtToBookingDate"").val();
		   var FromTravelDate = $(""#txtFromTravelDate"").val();
		   var ToTravelDate = $(""#txtToTravelDate"").val();
		   var FromQuoteDate = $(""#txtFromQuoteDate"").val();
		   var ToQuoteDate = $(""#txtToQuoteDate"").val();
		   var FromRequestDate = $(""#txtFromRequestDate"").val();
		   var ToRequestDate = $(""#txtToRequestDate"").val();
		   var FromIssueDate = $(""#txtFromIssueDate"").val();
		   var ToIssueDate = $(""#txtToIssueDate"").val();
		   var Site = """";
		   var TripType = """";
		   var CostCenter = """";
		   var Status = $(""#ddlStatus"").val();
		   var supplier = $(""#ddsupplier"").val();
		   var Branch = $(""#ddlBranch"").val();
		   var Service = $(""#ddlServices"").val();
		   var TrType = $(""#ddlTrType"").val();
		   var Type = $(""#ddlType"").val();
		   var IntervalDiff = $(""#ddlIntervalDiff"").val();
		   var MaxGroup = $(""#ddlMaxGroup"").val();
		   var Currency = $(""#Currency:checked"").val();
		   var IsSummary = $(""#IsSummary:checked"").val();
		   var CashPayment = $(""#CashPayment:checked"").val();
		   var ChequePayment = $(""#ChequePayment:checked"").val();
		   var OfflineCC = $(""#OfflineCC:checked"").val();
		   var UCCF = $(""#UCCF:checked"").val();
		   var UCCFPayment = $(""#UCCFPayment:checked"").val();
		   var B2CPayment = $(""#B2CPayment:checked"").val();
		   var Invoice = $(""#Invoice:checked"").val();
		   var CrVouchar = $(""#CrVouchar:checked"").val();
		   var UserGroup = $(""#ddlGrouptype"").val();
		   var Class = $(""#ddlValue"").val();
		   var Corporate = """";
		   var SubAgency = """";
		   var Airline = """";
		   var UserList = """";
		   var PseudoCityCode = """";
		   var visaStatus = $(""#ddlVisaStatus"").val();

		   var CustomerType = $(""#AppliedTo_Type option:selected"").text();
		   if ('");
            // Search reads every filter by id whether or not it is visible. Each Html.CheckBox
            // input carries the value "true", so a ":checked" selector returns "true" when ticked
            // and undefined otherwise. CustomerType is the selected option's text, which matches
            // the enum names listed in AppliedTo_Type. The sub-agency id is written inside quotes
            // and compared numerically, so '0' > 0 is false.
            Write(subagencyid);
            WriteLiteral(@"' > 0) {
			   SubAgency = '");
            // For a user whose sub-agency id is above 0, SubAgency starts with that id before any
            // ids chosen in the customer field are appended.
            Write(subagencyid);
            // The autocompletes fill each multi-value field with comma-separated terms. Search
            // keeps only terms with "_" after their first character and appends the text between
            // the first and second "_" plus a comma. For example, "A_12,B_7," gives "12,7,".
            // Airline and pseudo city codes are sent as typed. window.open then builds the report
            // URL from Report and every filter. The same script text also defines SaveProfile,
            // BindProfile, getSelectedVal, DeleteProfile, reset and the autocompletes, which are
            // described beside their inputs.
            WriteLiteral(@"';
		   }

		   if (CustomerType == ""Corporate"" && $(""#AppliedTo_List"").val() != """") {
			   var lstCorporate = $(""#AppliedTo_List"").val().toString().split(',');
			   for (var i = 0; i < lstCorporate.length; i++) {
				   if (lstCorporate[i].indexOf('_') > 0) {
					   Corporate = Corporate + lstCorporate[i].split('_')[1] + "","";
				   }
			   }
		   }
		   else if (CustomerType == ""SubAgency"" && $(""#AppliedTo_List"").val() != """") {
			   var lstSubAgency = $(""#AppliedTo_List"").val().toString().split(',');
			   for (var i = 0; i < lstSubAgency.length; i++) {
				   if (lstSubAgency[i].indexOf('_') > 0) {
					   SubAgency = SubAgency + lstSubAgency[i].split('_')[1] + "","";
				   }
			   }
		   }
		   //FOR USER GET ID
		   if ($(""#txtUser"").val() != """") {
			   var lstUser = $(""#txtUser"").val().toString().split(',');
			   for (var i = 0; i < lstUser.length; i++) {
				   if (lstUser[i].indexOf('_') > 0) {
					   UserList = UserList + lstUser[i].split('_')[1] + "","";
				   }
			   }
		   }

		   if ($(""#txtsite"").val() != """" && $(""#txtsite"").val() != undefined) {
			   var lstsite = $(""#txtsite"").val().toString().split(',');
			   for (var i = 0; i < lstsite.length; i++) {
				   if (lstsite[i].indexOf('_') > 0) {
					   Site = Site + lstsite[i].split('_')[1] + "","";
				   }
			   }
		   }

		   if ($(""#txtCostCentre"").val() != """" && $(""#txtCostCentre"").val() != undefined) {
			   var lstsite = $(""#txtCostCentre"").val().toString().split(',');
			   for (var i = 0; i < lstsite.length; i++) {
				   if (lstsite[i].indexOf('_') > 0) {
					   CostCenter = CostCenter + lstsite[i].split('_')[1] + "","";
				   }
			   }
		   }

		   if ($(""#txttriptype"").val() != """" && $(""#txttriptype"").val() != undefined) {
			   var lsttrip = $(""#txttriptype"").val().toString().split(',');
			   for (var i = 0; i < lsttrip.length; i++) {
				   if (lsttrip[i].indexOf('_') > 0) {
					   TripType = TripType + lsttrip[i].split('_')[1] + "","";
				   }
			   }
		   }

		   if ($(""#txtAirline"").val() != """" && $(""#txtAirline"").val() != undefined) {
			   Airline = $(""#txtAirline"").val();
		   }

		   if ($(""#txtPseudoCityCode"").val() != """" && $(""#txtPseudoCityCode"").val() != undefined) {
			   PseudoCityCode = $(""#txtPseudoCityCode"").val();
		   }
		   if ($(""#ddlVisaStatus"").val() != """" && $(""#ddlVisaStatus"").val() != undefined) {
			   visaStatus = $(""#ddlVisaStatus"").val();
		   }
		   window.open(""/Reports/Home/Report/?ReportName="" + Report + ""&&FromBookingDate="" + FromBookingDate + ""&&ToBookingDate="" + ToBookingDate + ""&&FromRequestDate="" + FromRequestDate + ""&&ToRequestDate="" + ToRequestDate + ""&&FromTravelDate="" + FromTravelDate + ""&&ToTravelDate="" + ToTravelDate + ""&&FromQuoteDate="" + FromQuoteDate + ""&&ToQuoteDate="" + ToQuoteDate + ""&&FromIssueDate="" + FromIssueDate + ""&&ToIssueDate="" + ToIssueDate + ""&&Corporate="" + Corporate + ""&&Site="" + Site + ""&&TripType="" + TripType + ""&&CostCenter="" + CostCenter + ""&&SubAgency="" + SubAgency + ""&&Airline="" + Airline + ""&&UserList="" + UserList + ""&&Status="" + Status + ""&&Branch="" + Branch + ""&&Service="" + Service + ""&&TrType="" + TrType + ""&&Type="" + Type + ""&&Currency="" + Currency + ""&&IsSummary="" + IsSummary + ""&&IntervalDiff="" + IntervalDiff + ""&&MaxGroup="" + MaxGroup + ""&&CashPayment="" + CashPayment + ""&&ChequePayment="" + ChequePayment + ""&&OfflineCC="" + OfflineCC + ""&&UCCF="" + UCCF + ""&&UCCFPayment="" + UCCFPayment + ""&&B2CPayment="" + B2CPayment + ""&&Invoice="" + Invoice + ""&&CrVouchar="" + CrVouchar + ""&&UserGroup="" + UserGroup + ""&&Class="" + Class + ""&&supplier="" + supplier + ""&&PseudoCityCode="" + PseudoCityCode + ""&&VisaStatus="" + visaStatus);// '_blank' ""&&usergroup="" + usergroup + ""&&Class="" + Class

	   }
		function SaveProfile() {

		   var rptName = $(""#txtProfileName"").val();
		   if(rptName == """")
		   {
			   alert(""Profile Name should not be blank!"");
			   $(""#txtProfileName"").focus();
			   $(""#txtProfileName"").select();
			   return false;
		   }
		   else
		   {
			   $.ajax({
			   url: ""/Reports/Home/SaveProfile"",
			   data: jQuery.param({ profileName: rptName }),
			   dataType: ""json"",
			   method: ""POST"",

			   contentType: 'application/x-www-form-urlencoded; charset=UTF-8',

		   }).done(function (response) {
			  alert(response.message);
				   setTimeout(function () {
					   ManageFilterDetail(Report);
				   }, 500);
			   $(""#txtProfileName"").val("""");

		   });
		   }
	   }
		function BindProfile(RptName) {

		   $.ajax({
			   url: ""/Reports/Home/BindProfile"",
			   data: jQuery.param({ reportName: RptName }),
			   dataType: ""json"",
			   method: ""GET"",

			   contentType: 'application/x-www-form-urlencoded; charset=UTF-8',

		   }).done(function (response) {
			   $(""#rptProfile"").empty();
			   $(""#rptProfile"").append('<option value="""">--Select Profile--</option>');
			   $.each(response.results, function (Id,result) {
				   $(""#rptProfile"").append('<option value""' + result.key + '"">' + result.value + '</option>');
			   });

		   });
	   }
	   function getSelectedVal(){
		   var selectedProfile = $(""#rptProfile option:selected"").val();
			if(selectedProfile != """"){
			 reloadGrid("""", selectedProfile);
			}
	   }

	   function DeleteProfile() {
		   var selectedProfile = $(""#rptProfile option:selected"").val();
		   if (selectedProfile != """") {
		   if(confirm(""Do you want to delete this Profile?""))
		   {

		   $.ajax({
			   url: ""/Reports/Home/DeleteProfile"",
			   data: jQuery.param({ selectedProfile: selectedProfile }),
			   dataType: ""json"",
			   method: ""GET"",

			   contentType: 'application/x-www-form-urlencoded; charset=UTF-8',

		   }).done(function (response) {
			  alert(response.messgae);
					   setTimeout(function () {
						   ManageFilterDetail(Report);
					   }, 500);
		   });
		   }
		  }
		  else{
			   $(""#rptProfile"").focus();
			   $(""#rptProfile"").select();
		  }
	   }

	   function reset() {
		   $(""#txtFromRequestDate"").val("""");
		   $(""#txtToRequestDate"").val("""");
		   $(""#txtFromBookingDate"").val("""");
		   $(""#txtToBookingDate"").val("""");
		   $(""#txtFromTravelDate"").val("""");
		   $(""#txtToTravelDate"").val("""");
		   $(""#txtFromQuoteDate"").val("""");
		   $(""#txtToQuoteDate"").val("""");
		   $(""#txtFromIssueDate"").val("""");
		   $(""#txtToIssueDate"").val("""");
		   $(""#txtsite"").val("""");
		   $(""#txttriptype"").val("""");
		   $(""#ddlStatus"").val("""");
		   $(""#ddsupplier"").val("""");
		   $(""#ddlBranch"").val("""");
		   $(""#ddlServices"").val("""");
		   $(""#ddlTrType"").val("""");
		   $(""#ddlType"").val("""");
		   $(""#ddlIntervalDiff"").val("""");
		   $(""#ddlMaxGroup"").val("""");
		   $(""#txtCostCentre"").val("""");
		   $('#Currency').attr('checked', false);
		   $('#IsSummary').attr('checked', false);
		   $(""#AppliedTo_List"").val("""");
		   $(""#txtUser"").val("""");
		   $(""#txtAirline"").val("""");
		   $('#CashPayment').attr('checked', false);
		   $('#ChequePayment').attr('checked', false);
		   $('#OfflineCC').attr('checked', false);
		   $('#UCCF').attr('checked', false);
		   $('#UCCFPayment').attr('checked', false);
		   $('#B2CPayment').attr('checked', false);
		   $('#CrVouchar').attr('checked', false);
		   $(""#ddlGrouptype"").val("""");
		   $(""#ddlValue"").val("""");
		   $(""#txtPseudoCityCode"").val("""");
		   $(""#txtProfileName"").val("""");

	   }

	$(function () {
		   function split(val) {
			   return val.split(/,\s*/);
		   }
		   function extractLast(term) {
			   return split(term).pop();
		   }

		   $(""#AppliedTo_List"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
			   })
			   .autocomplete({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/GetClientNameList"", {
						   ClientType: $(""#AppliedTo_Type option:selected"").text(),
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   // custom minLength
					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   // add placeholder to get the comma-and-space at the end
					   return false;
				   }

			   });

		   $(""#txtUser"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
			   })
			   .autocomplete({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/FetchAdminUserAutocomplete"", {
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   return false;
				   }

			   });
		   $(""#txtAirline"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
			   })
			   .autocomplete({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/GetAirlinesList"", {
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   // custom minLength
					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   var Pos = ui.item.value.indexOf(""("") + 1;
						   var LastPos = ui.item.value.lastIndexOf("")"");
						   terms.push(ui.item.value.slice(Pos, LastPos));
						   //terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   // add placeholder to get the comma-and-space at the end
					   return false;
				   }
			   });
		   $(""#txtsite"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
				   if (event.keyCode === $.ui.keyCode.TAB &&
					   $(this).data(""ui-autocomplete"").menu.active) {
					   event.preventDefault();
				   }
			   })
			   .autocomplete
			   ({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/GetDepartmentName"", {
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   // custom minLength

					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   var Pos = ui.item.value.indexOf(""("") + 1;
						   var LastPos = ui.item.value.lastIndexOf("")"");
						   // terms.push(ui.item.value.slice(Pos, LastPos));
						   terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   // add placeholder to get the comma-and-space at the end
					   return false;
				   }

			   });
		   //////////////
		   $(""#txtCostCentre"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
				   if (event.keyCode === $.ui.keyCode.TAB &&
					   $(this).data(""ui-autocomplete"").menu.active) {
					   event.preventDefault();
				   }
			   })
			   .autocomplete
			   ({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/GetCostCenterName"", {
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   // custom minLength

					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   var Pos = ui.item.value.indexOf(""("") + 1;
						   var LastPos = ui.item.value.lastIndexOf("")"");
						   // terms.push(ui.item.value.slice(Pos, LastPos));
						   terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   // add placeholder to get the comma-and-space at the end
					   return false;
				   }

			   });
		   //////////////
		   $(""#txttriptype"")
			   // don't navigate away from the field on tab when selecting an item
			   .bind(""keydown"", function (event) {
				   if (event.keyCode == 188) {
					   $(this).val('');
					   event.preventDefault();
				   }
				   if (event.keyCode === $.ui.keyCode.TAB &&
					   $(this).data(""ui-autocomplete"").menu.active) {
					   event.preventDefault();
				   }
			   })
			   .autocomplete
			   ({
				   source: function (request, response) {
					   $.getJSON(""/Reports/Home/GetTripType"", {
						   term: extractLast(request.term)
					   }, response);
				   },
				   search: function () {
					   // custom minLength

					   var term = extractLast(this.value);
					   if (term.length < 2) {
						   return false;
					   }
				   },
				   focus: function () {
					   // prevent value inserted on focus
					   return false;
				   },
				   change: function (event, ui) {
					   if (!ui.item) {
						   //$(this).val('');
						   var terms = split($(this).val());
						   terms.pop();
						   terms.push('');
						   $(this).val(terms.join(','));
					   }
				   },
				   select: function (event, ui) {
					   var terms = split(this.value);
					   // remove the current input
					   terms.pop();
					   // add the selected item
					   if (ui.item.value.indexOf('No Match Found') < 0) {
						   var Pos = ui.item.value.indexOf(""("") + 1;
						   var LastPos = ui.item.value.lastIndexOf("")"");
						   //terms.push(ui.item.value.slice(Pos, LastPos));
						   terms.push(ui.item.value);
						   terms.push('');
						   this.value = terms.join(',');
					   } else {
						   terms.push('');
						   this.value = terms;
					   }
					   // add placeholder to get the comma-and-space at the end
					   return false;
				   }

			   });
	   });
	   function ChangeCustomer() {
		   var selectedtype = $(""#AppliedTo_Type option:selected"").text();

		   $(""#AppliedTo_List"").val("""");

		   $(""#Label_Apply"").html(selectedtype + '  ');
	   }
</script>


<script type=""text/javascript"">


	$(document).ready(function () {
		$(""#txtFromBookingDate"").datepicker(""setDate"", '");
            // The second script's ready handler sets the booking dates to the same defaults that
            // ManageFilterDetail uses and adds the "reports" class to the body.
            Write(bookingdate);
            // Turns the link groups into an accordion. Clicking an open .question closes it.
            // Clicking a closed one collapses every group, then opens this one and marks it
            // active. On load all lists are hidden and only those under an answer-active group are
            // shown. Elements with the classes expand and collapse open or close every group at
            // once.
            WriteLiteral(@"');
		$(""#txtToBookingDate"").datepicker(""setDate"", Date.now());
		$(""body"").addClass(""reports"");
		$('.question').click(function () {

			if ($(this).next().is(':hidden') != true) {
				$(this).removeClass('active');
				$(this).next().slideUp(""normal"");
			} else {
				$('.question').removeClass('active');
				$('.answer').slideUp('normal');
				if ($(this).next().is(':hidden') == true) {
					$(this).addClass('active');
					$(this).next().slideDown('normal');
				}
			}
		});

		$('.answer').hide();
		$('.answer-active .answer').show();
		$('.expand').click(function (event) {
			$('.question').next().slideDown('normal');
			{ $('.question').addClass('active'); }
		}
		);

		$('.collapse').click(function (event) {
			$('.question').next().slideUp('normal');
			{ $('.question').removeClass('active'); }
		}
		);
		var reportName='");
            // The fallback tests the global ReportName from the first script. jQuery runs ready
            // callbacks in the order they were registered, so that global is already set. This
            // path also marks the first group's heading active before clicking its first link.
            Write(JavaScriptEncoder.Default.Encode(Model ?? string.Empty));
            WriteLiteral(@"'.toString();
		 if(ReportName==""""){
			var firstReportDivId=$("".dereports-left div"").first().attr(""id"");
			$('.answer').hide();
			$(""#""+firstReportDivId+"" .question"").addClass('active');
			$(""#""+firstReportDivId+"" .answer"").show();
			$(""#""+firstReportDivId+"" .answer p:first-child a"").trigger(""click"");
		}

	});

</script>
<div class=""leaddetail-form leaddetailform volumncarrier"">
	<div class=""panel panel-default row"">
		<div class=""col-xs-12 col-sm-4 col-md-3"">
			<div class=""dereports-left"">
");
			// Each link group is rendered only when the user group grants it. AdminReportAirline
			// is nullable and read through .Value. Each link's onclick passes the exact report
			// name that ManageFilterDetail matches, and each paragraph's id is "p" plus that name
			// so the dereportsactive highlight can find it.
			if (usergroup != null && usergroup.AdminReportAirline.Value)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvAirlineReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            // Writes an empty alt attribute on the group icon.
            BeginWriteAttribute("alt", " alt=\"", 63139, "\"", 63145, 0);
            EndWriteAttribute();
            WriteLiteral(" src=\"/Content/AdminSite/images/productivity-report-icon.png\">\r\n\t\t\t\t\t\t\t\t\t");
            // The group heading text comes from resources with the "B2B" argument, like every
            // other visible string that uses resources on this page.
            Write(TalviNex.Resources.GetResourceString("Common.Report.ProductivityReports", true, "B2B"));
            WriteLiteral(@"
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">

								<p id=""pAirVolumnByCarrier"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AirVolumnByCarrier')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumnByCarrier", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pAirVolumeByCustomer"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AirVolumeByCustomer')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumeByCustomer", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pAirVolumeByClass"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AirVolumeByClass')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumeByClass", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pAirVolumebyAdvancePurchaseDays"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AirVolumebyAdvancePurchaseDays')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumebyAdvancePurchaseDays", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pAirVolumebySegment"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AirVolumebySegment')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AirVolumebySegment", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pCorporateSubagencyDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CorporateSubagencyDetailReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CorporateSubagencyDetailReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pCustomerWiseReports"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CustomerWiseReports')"">

										");
            // Link text for CustomerWiseReports comes from the ReportbyCustomer key, matching the
            // title ManageFilterDetail sets for the same name.
            Write(TalviNex.Resources.GetResourceString("Common.Report.ReportbyCustomer", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pCustomerWiseReportDetail"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CustomerWiseReportDetail')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DetailReportbyCustomer", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pUserwisesaleReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserwisesaleReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SalesReportbyUser", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pUserwisesaleDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserwisesaleDetailReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DetailSalesReportbyUser", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pUserGroupReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserGroupReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UserGroupReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pUserGroupDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserGroupDetailReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UserGroupDetailReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pServiceWiseReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ServiceWiseReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pServiceWiseDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ServiceWiseDetailReport')"">

										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseDetailReport", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n");
			}
			// The quotation group is rendered when AdminReportQuotation is true. Its heading
			// starts with the active class, and the script may hide the whole group later when the
			// CBR flag is 1.
			if (usergroup != null && usergroup.AdminReportQuotation.Value)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvQuotationReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 67133, "\"", 67139, 0);
            EndWriteAttribute();
            WriteLiteral(" src=\"/Content/AdminSite/images/quatationreport-icon.png\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Quotation Reports", true, "B2B"));
            WriteLiteral(@"
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pQuotationDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuotationDetailReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationDetailReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pQuotationSummarybyCustomer"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuotationSummarybyCustomer')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSummarybyCustomer", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pRptQuotationSummarybyUser"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('RptQuotationSummarybyUser')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSummarybyUser", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pQuotationSaleReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuotationSaleReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationSaleReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pQuotationLPODetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuotationLPODetailReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuotationLPODetailReport", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n");
			}
			// The daily booking group uses a plain bool flag, and its heading and link text are
			// fixed English rather than resource lookups. Its links call ManageFilterDetail with
			// names that also appear in the airline group and reuse the same paragraph ids.
			if (usergroup != null && usergroup.AdminReportDailyBooking)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvDailyBookingReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 68900, "\"", 68906, 0);
            EndWriteAttribute();
            WriteLiteral(@" src=""/Content/AdminSite/images/quatationreport-icon.png"">Daily Booking Report
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pCorporateSubagencyReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CorporateSubagencyReport')"">
										Corporate/Subagency Report
									</a>
								</p>
								<p id=""pCorporateSubagencyDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CorporateSubagencyDetailReport')"">
										Corporate/Subagency Detail Report
									</a>
								</p>
								<p id=""pCustomerWiseReports"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CustomerWiseReports')"">
										Customer Wise Report
									</a>
								</p>
								<p id=""pCustomerWiseReportDetail"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CustomerWiseReportDetail')"">
										Customer Wise Detail Report
									</a>
								</p>
								<p id=""pUserwisesaleReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserwisesaleReport')"">
										User Wise Sale Report
									</a>
								</p>
								<p id=""pUserwisesaleDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserwisesaleDetailReport')"">
										User Wise Sale Detail Report
									</a>
								</p>
								<p id=""pUserGroupReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserGroupReport')"">
										User Group Report
									</a>
								</p>
								<p id=""pUserGroupDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('UserGroupDetailReport')"">
										User Group Detail Report
									</a>
								</p>
								<p id=""pServiceWiseReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ServiceWiseReport')"">
										Service Wise Report
									</a>
								</p>
								<p id=""pServiceWiseDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ServiceWiseDetailReport')"">
										Service Wise Detail Report
									</a>
								</p>

							</div>
						</div>
");
			}
			// The account group holds the account, product, failed transaction, CR voucher and VCC
			// reports. All of them highlight #dvAccountReport when chosen.
			if (usergroup != null && usergroup.AdminReportAccount)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvAccountReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 71261, "\"", 71267, 0);
            EndWriteAttribute();
            WriteLiteral(" src=\"/Content/AdminSite/images/accoun-report-icon.png\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AccountsReport", true, "B2B"));
            WriteLiteral(@"
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pAccountReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('AccountReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.AccountReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pFlightReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('FlightReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FlightReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pHotelReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('HotelReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.HotelReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pInsuranceReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('InsuranceReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.InsuranceReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pMeetGreetReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('MeetGreetReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.MeetGreetReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pFailedDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('FailedDetailReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FailedTransactionReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pCRVoucherReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('CRVoucherReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CRVoucherReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pVCCReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('VCCReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.VCCReport", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n");
			}
			// The CBR group needs the CBR flag at 1 and a user group. The condition on the next
			// line then decides on the user's quotation access.
			if (IsCbrQuotationwithCBRIsActive == 1 && usergroup != null)
			{
				if (checkcr == 1 && usergroup.AdminReportQuotation.Value || usergroup.AdminReportQuotation.Value)
				{
            // The two quote links call ManageFilterDetail with QuoteSummaryReport and
            // QuoteDetailReport. These are, with VCCReport, the only names that keep the
            // request-date and cost-centre fields visible.
            WriteLiteral("\t\t\t\t\t\t\t<div id=\"dvCBRReport\" class=\"row\">\r\n\t\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 73906, "\"", 73912, 0);
            EndWriteAttribute();
            WriteLiteral(" src=\"/Content/Site/LORRADEX/images/cbr-report-icon.png\">\r\n\t\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CBRReport", true, "B2B"));
            WriteLiteral(@"
									</span>
								</div>
								<div class=""answer"" style=""display: none;"">
									<p id=""pQuoteSummaryReport"">
										<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuoteSummaryReport')"">
											");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuoteSummaryReport", true, "B2B"));
            WriteLiteral(@"
										</a>
									</p>
									<p id=""pQuoteDetailReport"">
										<a class=""sf-with-ul"" onclick=""ManageFilterDetail('QuoteDetailReport')"">
											");
            Write(TalviNex.Resources.GetResourceString("Common.Report.QuoteDetailReport", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t\t</p>\r\n\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t</div>\r\n");
				}
			}
			// The corporate group heading is fixed English, while its link texts come from
			// resources. Its saving and travel-policy links highlight #dvAccountReport rather than
			// this group when chosen.
			if (usergroup != null && usergroup.AdminReportCorporate)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvCorporateReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 74907, "\"", 74913, 0);
            EndWriteAttribute();
            WriteLiteral(@" src=""/Content/AdminSite/images/corporate-report-icon.png"">Corporate Reports
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pBreakdownbyCorporate"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('BreakdownbyCorporate')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyCorporate", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pBreakdownbyDepartment"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('BreakdownbyDepartment')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyDepartment", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pBreakdownbyTraveller"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('BreakdownbyTraveller')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyTraveller", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pBreakdownbyTripType"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('BreakdownbyTripType')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.BreakdownbyTripType", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pSavingReportCorporateWise"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('SavingReportCorporateWise')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportCorporateWise", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pSavingReportDeparmentWise"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('SavingReportDeparmentWise')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportDeparmentWise", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pSavingReportReasonforBookingWise"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('SavingReportReasonforBookingWise')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportReasonforBookingWise", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pSavingReportTravellerWise"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('SavingReportTravellerWise')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportTravellerWise", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pSavingReportTripTypeWise"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('SavingReportTripTypeWise')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.SavingReportTripTypeWise", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pServiceWiseMonthlySummaryReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ServiceWiseMonthlySummaryReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ServiceWiseMonthlySummaryReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyCorporate"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyCorporate')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyCorporate", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyCorporateWiseDetailReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyCorporateWiseDetailReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyCorporateWiseDetailReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyDepartment"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyDepartment')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyDepartment", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyReasonforBooking"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyReasonforBooking')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyReasonforBooking", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyTraveller"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyTraveller')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyTraveller", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pTravelPolicybyTripType"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelPolicybyTripType')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelPolicybyTripType", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t</div>\r\n");
			}
			// The travel management group's links are the three names that take the travel
			// management label branch and highlight this group.
			if (usergroup != null && usergroup.AdminReportTravelManagement)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvTravelManagementReport\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 79532, "\"", 79538, 0);
            EndWriteAttribute();
            WriteLiteral(@" src=""/Content/AdminSite/images/travel-management-report-icon.png"">Travel Management Report
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pTravelManagementSummaryYRD"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('TravelManagementSummaryYRD')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TravelManagementSummaryYRD", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pDeptBreakdownReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('DeptBreakdownReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.DeptBreakdownReport", true, "B2B"));
            WriteLiteral(@"
									</a>
								</p>
								<p id=""pHotelsumbycitiesbypropertyReport"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('HotelsumbycitiesbypropertyReport')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.HotelsumbycitiesbypropertyReport", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n");
			}
			// The visa group has one link. VisaReportByStatus is the only report that passes the
			// 25th ShowHide flag, which shows the visa status dropdown.
			if (usergroup != null && usergroup.AdminVisaReport)
			{
            WriteLiteral("\t\t\t\t\t\t<div id=\"dvVisaRepots\" class=\"row\">\r\n\t\t\t\t\t\t\t<div class=\"question active\">\r\n\t\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 80754, "\"", 80760, 0);
            EndWriteAttribute();
            WriteLiteral(@" src=""/Content/AdminSite/images/visa-report-icon.png"">Visa Report
								</span>
							</div>
							<div class=""answer"" style=""display: none;"">
								<p id=""pVisaReportByStatus"">
									<a class=""sf-with-ul"" onclick=""ManageFilterDetail('VisaReportByStatus')"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.VisaReportByStatus", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t\t</p>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n");
			}
            WriteLiteral("\r\n");
			// The resale group depends only on the resale hotel setting parsed at the top, not on
			// the user group.
			if (isResaleHotelEnable == 1)
			{
            WriteLiteral("\t\t\t\t\t<div id=\"dvReSaleReport\" class=\"row\">\r\n\t\t\t\t\t\t<div class=\"question\">\r\n\t\t\t\t\t\t\t<span>\r\n\t\t\t\t\t\t\t\t<img");
            BeginWriteAttribute("alt", " alt=\"", 81338, "\"", 81344, 0);
            EndWriteAttribute();
            WriteLiteral(" src=\"/Content/AdminSite/images/productivity-report-icon.png\">\r\n\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ResellReport", true, "B2B"));
            WriteLiteral(@"
							</span>
						</div>
						<div class=""answer"" style=""display:none;"">
							<p id=""pReSaleHotelDetails"">
								<a class=""sf-with-ul"" onclick=""ManageFilterDetail('ReSaleHotelDetails')"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ReSaleHotelDetails", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</a>\r\n\t\t\t\t\t\t\t</p>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t</div>\r\n");
			}
            // #divtitle starts empty and is filled by ManageFilterDetail. The right column's
            // containers all have ids that the script shows or hides.
            WriteLiteral("\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t\t<div class=\"col-xs-12 col-sm-8 col-md-9\">\r\n\t\t\t<div class=\"dereports-right\">\r\n\t\t\t\t<div class=\"row\">\r\n\t\t\t\t\t<div class=\"dereports-title\" id=\"divtitle\">\r\n\t\t\t\t\t</div>\r\n");
            // The profile select is empty until BindProfile fills it with a placeholder that has
            // an empty value and one option per result. On change, getSelectedVal reloads the grid
            // for the chosen profile, but only when the chosen value is not empty.
            WriteLiteral("\t\t\t\t</div>\r\n\t\t\t\t<div class=\"row\" style=\" border:0px;\">\r\n\t\t\t\t\t<div class=\"leaddetails-form-row c row\">\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvprofile\">\r\n\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating\">\r\n\t\t\t\t\t\t\t\t<select class=\"form-control form-select\" id=\"rptProfile\" onchange=\"getSelectedVal();\"></select>\r\n\t\t\t\t\t\t\t\t<label id=\"lblprofile\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Profile", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvbtnDelProfile\">\r\n\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input\">\r\n\t\t\t\t\t\t\t\t<input name=\"btnDelete\" id=\"btnDelete\" type=\"button\" class=\"btn-blue \"");
            // The Delete button calls DeleteProfile. With a profile selected and the confirm
            // accepted, it sends the selection by GET, alerts the reply and reruns
            // ManageFilterDetail for the current report after 500 ms. With the placeholder
            // selected it just focuses the select.
            BeginWriteAttribute("value", "\r\n\t\t\t\t\t\t\t\t\t   value=\"", 82920, "\"", 83002, 1);
            WriteAttributeValue("", 82941, TalviNex.Resources.GetResourceString("Common.DB.Delete", true, "B2B"), 82941, 61, false);
            EndWriteAttribute();
            WriteLiteral(@" onclick=""return DeleteProfile();"" />
							</div>

							<div class=""c"">
							</div>
						</div>
						<div class=""c"">
						</div>
						<div class=""col-xs-12 col-sm-6 col-md-6"" id=""dvFromBookingDate"">
");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"date form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // The class fromdate is what the date picker binds to, and the id txtFromBookingDate
            // is what Search, reset and setDate use, so both must stay as they are.
            Write(Html.TextBox("txtFromBookingDate", "", new { @class = "form-control fromdate", autocomplete = "off", Style = "none", placeholder = "" }));
            WriteLiteral(@"
								<label id=""lblFromBookingDate"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromBookingDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvToBookingDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date form-floating \">\r\n\t\t\t\t\t\t\t\t");
            // The todate class and txtToBookingDate id have the same double role as the From
            // field.
            Write(Html.TextBox("txtToBookingDate", "", new { @class = "form-control todate", autocomplete = "off", Style = "none", placeholder = "" }));
            WriteLiteral(@"
								<label id=""lblToBookingDate"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToBookingDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvFromTravelDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // The travel date inputs keep their ids for every report. Only the labels
            // lblfromtraveldate and lbltotraveldate change for the resale report.
            Write(Html.TextBox("txtFromTravelDate", "", new { @class = "form-control FromTraveldate", autocomplete = "off", Style = "none", placeholder = "" }));
            WriteLiteral(@"
								<label id=""lblfromtraveldate"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromTravelDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvToTravelDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date form-floating\">\r\n\t\t\t\t\t\t\t\t");
            Write(Html.TextBox("txtToTravelDate", "", new { @class = "form-control toTraveldate", autocomplete = "off", Style = "none", placeholder = "" }));
            WriteLiteral(@"
								<label id=""lbltotraveldate"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToTravelDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvFromQuoteDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // The quote date inputs use a single-space placeholder, unlike the booking date
            // inputs, which use an empty one.
            Write(Html.TextBox("txtFromQuoteDate", "", new { @class = "form-control quotefromdate", autocomplete = "off", Style = "none", placeholder = " " }));
            WriteLiteral("\r\n");
            WriteLiteral(@"								<label id=""lblFromQuoteDate"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromQuoteDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvToQuoteDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t");
            Write(Html.TextBox("txtToQuoteDate", "", new { @class = "form-control quotetodate", autocomplete = "off", Style = "none", placeholder = " " }));
            WriteLiteral(@"
								<label id=""lblToQuoteDate"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToQuoteDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n");
            WriteLiteral("\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvFromIssueDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // Issue date inputs bound to the issue pickers; Search sends them as FromIssueDate and
            // ToIssueDate.
            Write(Html.TextBox("txtFromIssueDate", "", new { @class = "form-control quoteFromIssueDate", autocomplete = "off", Style = "none", placeholder = " " }));
            WriteLiteral(@"
								<label id=""lblFromIssueDate"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromIssueDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvToIssueDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t");
            Write(Html.TextBox("txtToIssueDate", "", new { @class = "form-control quoteToIssuedate", autocomplete = "off", Style = "none", placeholder = " " }));
            WriteLiteral(@"
								<label id=""lblToIssueDate"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToIssueDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n");
						// The request dates, customer type, customer, trip type, site and cost
						// centre are rendered only for groups other than "SAA". When they are
						// absent, jQuery calls on their ids do nothing, and Search's checks for
						// empty or undefined skip their parsing.
						if (usergroup != null && usergroup.GroupType != "SAA")
						{
            WriteLiteral("\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvFromRequestDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t\t\t");
            Write(Html.TextBox("txtFromRequestDate", "", new { @class = "form-control fromrequestdate", autocomplete = "off", Style = "none" }));
            WriteLiteral(@"
										<label>
											");
            Write(TalviNex.Resources.GetResourceString("Common.Report.FromRequestDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n");
            WriteLiteral("\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvToRequestDate\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input date  form-floating\">\r\n\t\t\t\t\t\t\t\t\t\t");
            Write(Html.TextBox("txtToRequestDate", "", new { @class = "form-control torequestdate", autocomplete = "off", Style = "none" }));
            WriteLiteral(@"
										<label>
											");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ToRequestDate", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCustomerType\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n");
						// Builds the customer types offered. A session role of Corporate gets only
						// Corporate, and only when corporate is active. Any other role gets
						// Corporate and SubAgency, each when active. When both are inactive the
						// list is empty, and Search then sends no corporate or sub-agency ids from
						// this field.
						var checkCustomertype = new System.Collections.Generic.List<string>();
						var sessionRoleType = STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.RoleType.ToString());
						if (sessionRoleType != null && sessionRoleType.ToString() == TalviNex.En_RoleType.Corporate.ToString())
						{
							if (VALDEDOR.CommonBL.Is_Corporate_Active() == true)
							{
								checkCustomertype.Add(TalviNex.En_ServiceFeeType_Applied_Type.Corporate.ToString());
							}
						}
						else
						{
							if (VALDEDOR.CommonBL.Is_Corporate_Active() == true)
							{
								checkCustomertype.Add(TalviNex.En_ServiceFeeType_Applied_Type.Corporate.ToString());

							}
							if (VALDEDOR.CommonBL.Is_SubAgency_Active() == true)
							{
								checkCustomertype.Add(TalviNex.En_ServiceFeeType_Applied_Type.SubAgency.ToString());

							}
						}
            WriteLiteral("\t\t\t\t\t\t\t\t\t\t");
            // Each option's text and value is the enum name, "Corporate" or "SubAgency", which
            // Search compares by text and the customer autocomplete sends as ClientType. On
            // change, ChangeCustomer empties AppliedTo_List and writes the type name into
            // Label_Apply.
            Write(Html.DropDownList("AppliedTo_Type", new SelectList(checkCustomertype), new { onchange = "return ChangeCustomer();", @class = "form-control form-select" }));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t<label class=\"label-topone\">\r\n\r\n\t\t\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CustomerType", true, "B2B"));
            // Customer autocomplete. The last comma-separated term must have at least two
            // characters before GetClientNameList is asked. A selection replaces that term and
            // appends a comma, while leaving the field without a selection drops the unfinished
            // term, so "A_12,xy" becomes "A_12,". Pressing keyCode 188 clears the whole field.
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCustomer\">\r\n\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n\t\t\t\t\t\t\t\t\t\t<input type=\"hidden\" id=\"hdnAssCustomer\" />\r\n\t\t\t\t\t\t\t\t\t\t<input type=\"text\" id=\"AppliedTo_List\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 90057, "\"", 90071, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t\t\t<label class=\"leaddetails-label label-topone \">\r\n\t\t\t\t\t\t\t\t\t\t\t<label id=\"Label_Apply\">\r\n\t\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n");
            // Trip type autocomplete, served by GetTripType. Selected values are kept whole, so
            // each term keeps the "_" that Search splits on.
            WriteLiteral("\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvTripType\">\r\n\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n\r\n\t\t\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txttriptype\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 90486, "\"", 90500, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t\t\t<label id=\"Label_Trip\" class=\"label-topone\">\r\n\t\t\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TripType", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n");
            // Site autocomplete, served by GetDepartmentName. Besides the keyCode 188 rule, Tab is
            // blocked while the suggestion menu is active so the keyboard choice stays in the
            // field.
            WriteLiteral("\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvSite\">\r\n\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n\t\t\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txtsite\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 90924, "\"", 90938, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t\t\t<label id=\"Label_Site\" class=\"label-topone\">\r\n\t\t\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Site", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n");
            // Cost centre autocomplete, served by GetCostCenterName. It uses the same whole-value
            // and Tab rules as the site field.
            WriteLiteral("\t\t\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCostCentre\">\r\n\r\n\t\t\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n\t\t\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txtCostCentre\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 91370, "\"", 91384, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t\t\t<label id=\"Label_Site\" class=\"label-topone\">\r\n\t\t\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CostCentre", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t\t</div>\r\n");
						}
            WriteLiteral("\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvStatus\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input  form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // Status options come from ViewBag.QuotationStatus, using its Value and Name members.
            // The "--Select Status--" option carries an empty value, which is what reset selects
            // and Search sends when nothing is chosen.
            Write(Html.DropDownList("Status", new SelectList(ViewBag.QuotationStatus as System.Collections.IEnumerable, "Value", "Name"), "--Select Status--", new { @id = "ddlStatus", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblstatus"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Status", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvAirline\">\r\n");
            // Airline autocomplete. A selected value is cut to the text between its first "(" and
            // last ")", so "Carrier (AB)" becomes "AB". Search then sends the whole field text
            // unchanged.
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input leaddetailschkboxlist  form-floating\">\r\n\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txtAirline\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 92409, "\"", 92423, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t<label id=\"lblAirline\" class=\"label-topone\">\r\n\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Airline", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvUser\">\r\n");
            // User autocomplete, served by FetchAdminUserAutocomplete. It keeps whole values, and
            // Search turns each "_" term into an id in UserList.
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input leaddetailschkboxlist  form-floating\">\r\n\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txtUser\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 92863, "\"", 92877, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t<label id=\"lblUser\" class=\"label-topone\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.User", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n");
						// The branch dropdown is not rendered for "SAA", "CRT" or "CRC" groups.
						// For those groups ShowHide's branch toggling finds nothing and Search
						// reads no branch.
						if (usergroup != null && usergroup.GroupType != "SAA" && usergroup.GroupType != "CRT" && usergroup.GroupType != "CRC")
						{
            WriteLiteral(@"							<div class=""col-xs-12 col-sm-6 col-md-6"" id=""dvBranch"">
								<div class=""leaddetails-input  form-floating"">
");
									var lstBranch = new System.Collections.Generic.List<MELTAFEN.Models.BranchMaster>();
									lstBranch = VALDEDOR.BranchMasterBL.FetchAll();
            WriteLiteral("\t\t\t\t\t\t\t\t\t");
            // Options take BranchId as value and BranchName as text from every branch
            // BranchMasterBL returns, after a placeholder with an empty value.
            Write(Html.DropDownList("Branch", new SelectList(lstBranch, "BranchId", "BranchName"), "--Select Branch--", new { @id = "ddlBranch", @class = "form-control form-select" }));
            WriteLiteral(@"
									<label id=""lblstatus"">
										");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Branch", true, "B2B"));
            WriteLiteral(@"
									</label>
								</div>
								<div class=""c"">
								</div>
							</div>
");
						}
            WriteLiteral("\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvServices\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating\">\r\n");
							// The service list is fixed in code, and each option's value equals
							// its text. Search reads the dropdown by its id ddlServices, not by
							// its form name.
							var lstServices = new System.Collections.Generic.List<string>();
							lstServices.Add("Flight");
							lstServices.Add("Insurance");
							lstServices.Add("Hotel");
							lstServices.Add("MeetGreet");
							lstServices.Add("ManualService");
							lstServices.Add("Visa");
            WriteLiteral("\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("Status", new SelectList(lstServices), "--Select Services--", new { @id = "ddlServices", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblstatus"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Service", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvTrType\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n\t\t\t\t\t\t\t\t");
            // Starts with no options; ManageFilterDetail fills it either with transaction types or
            // with resale statuses, depending on the report.
            Write(Html.DropDownList("TrType", new SelectList(string.Empty), new { @id = "ddlTrType", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblTrType"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.TrType", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvType\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n");
							// The two type options are resource texts, so the value Search sends
							// is the translated text itself.
							var lstType = new System.Collections.Generic.List<string>();
							lstType.Add(TalviNex.Resources.GetResourceString("Common.HD.Bookonly", true, "B2B"));
							lstType.Add(TalviNex.Resources.GetResourceString("Common.MS.issue", true, "B2B"));
            WriteLiteral("\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("Type", new SelectList(lstType), "--Select Type--", new { @id = "ddlType", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblType"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Type", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvVisaStatus\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n");
							// Visa statuses show SystemStatus and send StatusCode. The "Select
							// Visa Status" option has an empty value, and reset does not clear
							// this dropdown.
							var lstvisa = VALDEDOR.Visa.VisaStatusMasterBL.FetchAll();
							var status = new List<SelectListItem>();
							foreach (var item in lstvisa)
							{
								status.Add(new SelectListItem() { Text = item.SystemStatus, Value = item.StatusCode });
							}
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("VisaStatus", status, "Select Visa Status", new { @id = "ddlVisaStatus", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblvisastatus"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.VisaStatus", true, "B2B"));
            WriteLiteral(@"
								</label>
							</div>

							<div class=""c"">
							</div>
						</div>
						<div class=""col-xs-12 col-sm-6 col-md-6"" id=""dvUserGroup"">
");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating\">\r\n\t\t\t\t\t\t\t\t");
            // Uses the userGroups list built at the top of the page.
            Write(Html.DropDownList("usergroup", new SelectList(userGroups, "Value", "Text"), "--Select User Group--", new { @id = "ddlGrouptype", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblUserGroup"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UserGroup", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvClass\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating\">\r\n\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("Class", new SelectList(classType, "Value", "Text"), "--Select Class--", new { @id = "ddlValue", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblClass"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Class", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t\t<br />\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvIntervalDiff\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n");
							// Offers 0 to 10, each with its text as its value. This dropdown and
							// MaxGroup are shown only for AirVolumebyAdvancePurchaseDays, the one
							// report passing true in ShowHide's eleventh and twelfth places.
							var lstNoInDay = new System.Collections.Generic.List<string>();
							lstNoInDay.Add("0");
							lstNoInDay.Add("1");
							lstNoInDay.Add("2");
							lstNoInDay.Add("3");
							lstNoInDay.Add("4");
							lstNoInDay.Add("5");
							lstNoInDay.Add("6");
							lstNoInDay.Add("7");
							lstNoInDay.Add("8");
							lstNoInDay.Add("9");
							lstNoInDay.Add("10");
            WriteLiteral("\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("IntervalDiff", new SelectList(lstNoInDay), "--Select Type--", new { @id = "ddlIntervalDiff", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblIntervalDiff"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.IntervalDiff", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvMaxGroup\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n");
							// Same 0 to 10 list as IntervalDiff; Search sends the choice as
							// MaxGroup.
							var lstMaxGroup = new System.Collections.Generic.List<string>();
							lstMaxGroup.Add("0");
							lstMaxGroup.Add("1");
							lstMaxGroup.Add("2");
							lstMaxGroup.Add("3");
							lstMaxGroup.Add("4");
							lstMaxGroup.Add("5");
							lstMaxGroup.Add("6");
							lstMaxGroup.Add("7");
							lstMaxGroup.Add("8");
							lstMaxGroup.Add("9");
							lstMaxGroup.Add("10");
            WriteLiteral("\t\t\t\t\t\t\t\t");
            Write(Html.DropDownList("MaxGroup", new SelectList(lstMaxGroup), "--Select Type--", new { @id = "ddlMaxGroup", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblMaxGroup"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.MaxGroup", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvSupplier\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input form-floating \">\r\n\t\t\t\t\t\t\t\t");
            // The SelectList is built from the ViewBag.Supplier items themselves, so each option's
            // text and value is the item's string form. The container shows only for AccountReport
            // and UdidReport, which pass true as ShowHide's 23rd argument.
            Write(Html.DropDownList("Supplier", new SelectList(ViewBag.Supplier as System.Collections.IEnumerable), "--Select Supplier--", new { @id = "ddsupplier", @class = "form-control form-select" }));
            WriteLiteral(@"
								<label id=""lblSupplier"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Supplier", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvPseudoCityCode\">\r\n");
            // Free text with no autocomplete; Search sends it as typed, and it is visible only for
            // AccountReport and UdidReport.
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input leaddetailschkboxlist  form-floating\">\r\n\t\t\t\t\t\t\t\t<input type=\"text\" id=\"txtPseudoCityCode\" class=\"form-control\"");
            BeginWriteAttribute("placeholder", " placeholder=\"", 100748, "\"", 100762, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t<label id=\"lblUser\" class=\"label-topone\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.DSR.PseudoCityCode", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCurrency\">\r\n");
            WriteLiteral("\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\t\t\t\t\t\t\t\t");
            // When ticked, the checkbox sends "true" as Currency; when unticked, Search's
            // ":checked" read yields undefined.
            Write(Html.CheckBox("Currency", false));
            WriteLiteral(@"
								<label id=""lblCurrency"">
									");
            // Builds the label from the Currency resource. Occurrences of the default currency
            // code are replaced with the session currency, then the "#Currency#" token is replaced
            // too. For example, "Show in #Currency#" with a session currency of "EUR" reads "Show
            // in EUR".
            Write(sessionCurrency != null ? TalviNex.Resources.GetResourceString("Common.Report.Currency", true, "B2B").Replace(dfltCurrency, sessionCurrency).Replace("#Currency#", sessionCurrency) : TalviNex.Resources.GetResourceString("Common.Report.Currency", true, "B2B").Replace("#Currency#", sessionCurrency));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvIsSummary\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input  \">\r\n\r\n\t\t\t\t\t\t\t\t");
            // Search sends this checkbox as IsSummary. The VisaStatus flag adds remove to
            // dvIsSummary, and the VCC branch hides both this container and the checkbox.
            Write(Html.CheckBox("IsSummary", false));
            WriteLiteral(@"
								<label id=""lblSummary"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.IsSummary", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCashPayment\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            // The eight payment, invoice and voucher checkboxes that start here are shown only for
            // AccountReport and UdidReport, which pass true in ShowHide's 13th to 20th places.
            Write(Html.CheckBox("CashPayment", false));
            WriteLiteral(@"
								<label id=""lblCashPayment"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Cash", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvChequePayment\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("ChequePayment", false));
            WriteLiteral(@"
								<label id=""lblChequePayment"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Cheque", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvOfflineCC\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("OfflineCC", false));
            WriteLiteral(@"
								<label id=""lblOfflineCC"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.OfflineCC", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvUCCF\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("UCCF", false));
            WriteLiteral(@"
								<label id=""lblUCCF"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UCCF(Customer)", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvUCCFPayment\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("UCCFPayment", false));
            WriteLiteral(@"
								<label id=""lblUCCFPayment"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.UCCF(Agency)", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvB2CPayment\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("B2CPayment", false));
            WriteLiteral(@"
								<label id=""lblB2CPayment"">
									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.B2C(CC)", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvInvoice\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("Invoice", false));
            WriteLiteral(@"
								<label id=""lblInvoice"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.Invoice", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvCrVouchar\">\r\n");
            WriteLiteral("\r\n\t\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\r\n\t\t\t\t\t\t\t\t");
            Write(Html.CheckBox("CrVouchar", false));
            WriteLiteral(@"
								<label id=""lblCrVouchar"">

									");
            Write(TalviNex.Resources.GetResourceString("Common.Report.CRVoucher", true, "B2B"));
            WriteLiteral(@"
								</label>
							</div>
							<div class=""c"">
							</div>
						</div>
						<div class=""c"">
						</div>
						<div class=""col-xs-12 col-sm-6 col-md-6"" id=""dvProfilename"">

							<div class=""leaddetails-input form-floating "">
								<input type=""text"" id=""txtProfileName"" class=""form-control""");
            // SaveProfile refuses an empty name with an alert and focuses this field. Only the
            // name is posted, and reset, which runs on every report switch, empties it.
            BeginWriteAttribute("placeholder", " placeholder=\"", 105124, "\"", 105138, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n\t\t\t\t\t\t\t\t<label id=\"lblProfilename\">\r\n\t\t\t\t\t\t\t\t\t");
            Write(TalviNex.Resources.GetResourceString("Common.Report.ProfileName", true, "B2B"));
            WriteLiteral("\r\n\t\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<div class=\"c\">\r\n\t\t\t\t\t</div>\r\n\t\t\t\t\t<div class=\"col-xs-12 col-sm-6 col-md-6\" id=\"dvGrid\">\r\n\t\t\t\t\t\t<div class=\"leaddetails-label \">\r\n\t\t\t\t\t\t\t<label>\r\n\t\t\t\t\t\t\t\t&nbsp;\r\n\t\t\t\t\t\t\t</label>\r\n\t\t\t\t\t\t</div>\r\n\t\t\t\t\t\t<div class=\"leaddetails-input \">\r\n\t\t\t\t\t\t\t");
            // Renders the _Columns partial synchronously into this grid cell.
            Write(Html.Partial("_Columns"));
            WriteLiteral(@"
						</div>
						<div class=""c"">
						</div>
					</div>
				</div>


			</div>

			<div class=""c"">
			</div>
			<div class=""leaddetails-form-row c"">
				<div class=""leaddetails-label l"">
					<label>
						&nbsp;
					</label>
				</div>
				<div class=""leaddetails-input l "">
					<input name=""btnSearch"" id=""btnSearch"" type=""button"" class=""btn-blue """);
            // Search opens the report with the current Report and every filter value, visible or
            // hidden.
            BeginWriteAttribute("value", "\r\n\t\t\t\t\t\t   value=\"", 106007, "\"", 106086, 1);
            WriteAttributeValue("", 106025, TalviNex.Resources.GetResourceString("Common.DB.Search", true, "B2B"), 106025, 61, false);
            EndWriteAttribute();
            WriteLiteral(@" onclick=""return Search();"" />
				</div>
				<div class=""leaddetails-label l"">
					<label>
						&nbsp;
					</label>
				</div>
				<div class=""leaddetails-input l"">
					<input name=""btnSave"" id=""btnSave"" type=""button"" class=""btn-blue """);
            BeginWriteAttribute("value", "\r\n\t\t\t\t\t\t   value=\"", 106335, "\"", 106412, 1);
            // SaveProfile posts the name as form data. It alerts the reply's message, reruns
            // ManageFilterDetail for the current report after 500 ms so the profile list is
            // reloaded, and clears the name field.
            WriteAttributeValue("", 106353, TalviNex.Resources.GetResourceString("Common.DB.Save", true, "B2B"), 106353, 59, false);
            EndWriteAttribute();
            WriteLiteral(@" onclick=""return SaveProfile();"" />
				</div>
				<div class=""c"">
				</div>
			</div>
		</div>

	</div>
	<div class=""c""> </div>
</div>

<style type=""text/css"">
	.dvHeight {
		height: 200px;
	}
</style>
");
        }
    }
}
#pragma warning restore 1591
