/*
 * Renders a flight search panel for a Razor view whose model is AirSearch. It reads site settings
 * through Value, the captcha counter from session, and the request host and query. It then writes
 * them into a series of inline jQuery and jQuery UI scripts that drive the date pickers, the
 * location and airline autocompletes, the trip-type switching, the search post and the optional
 * Google reCAPTCHA v3 step. After the scripts it emits the airline dialog, the result-message
 * partial and the searchForm form. Last comes the recent-search partial, which appears only when
 * that setting is 1. The scripts address the form's elements by id, so the form and the scripts
 * must keep the same ids.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Cms_Views_Shared__Flight), "mvc.1.0.view", "/Areas/Cms/Views/Shared/_Flight.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using Microsoft.AspNetCore.Mvc.ApplicationParts;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using MELTAFEN;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using static ObbeMex.Shared;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using TalviNex;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
using TalviNex.SabreWebservices;

#line default
#line hidden
#nullable disable
    internal sealed partial class Areas_Cms_Views_Shared__Flight : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<AirSearch>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one pass. The C# locals computed at the top are only read
        /// later as literals spliced into the script text, so every setting is fixed for the page
        /// at render time. The order of writes is the order of the HTML, which matters because
        /// later script blocks rely on functions and globals declared in earlier ones.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 11 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"

    // Starts at 0, so a session with no counter behaves like a fresh visitor; the value is later
    // copied into the browser's CaptchaCount global.
    int CaptchaCount = 0;

    // Session.GetString returns null for a missing key, so the conversion below runs only when a
    // counter was stored.
    if (HttpContextAccessor.HttpContext.Session.GetString(En_Session.CaptchaCount.ToString()) != null)
    {
        // Convert.ToInt32 throws FormatException if the stored text is not an integer, e.g. "abc";
        // "12" yields 12.
        CaptchaCount = Convert.ToInt32(HttpContextAccessor.HttpContext.Session.GetString(En_Session.CaptchaCount.ToString()));
    }
    //Roundtrip
    string IsRoundtrip = "0";
    // IsRoundtrip stays "0" unless this setting is non-empty, so later script checks comparing it
    // with "" never match a value produced here.
    var RoundtripType = Value("Active_RoundTrip");
    // An empty or missing setting leaves both IsRoundtrip and Model.FlightType untouched.
    if (!string.IsNullOrEmpty(RoundtripType))
    {
        IsRoundtrip = RoundtripType;
        // Dereferences Model, so this branch needs a non-null model; an already set FlightType is
        // never overwritten, which lets a posted-back choice win over the site default.
        if (IsRoundtrip == "0" && Model.FlightType == null)
        {
            // The enum name text, e.g. "OneWay", is what the page-load script compares against to
            // pick a radio button.
            Model.FlightType = En_FlightType.OneWay.ToString();
        }
        else if (IsRoundtrip == "1" && Model.FlightType == null)
        {
            // Any setting value other than "0" or "1" leaves FlightType null, and the page-load
            // script then checks no radio and calls no trip handler.
            Model.FlightType = En_FlightType.RoundTrip.ToString();
        }
    }

    int minValue = 0;
    int maxValue = 0;
    //<<Kiwi
    int Kiwi_IsActive, Kiwi_NomadIsActive, Kiwi_SearchPricePerDate;

    // Each integer flag follows the same pattern: null or empty becomes "0" before conversion, so
    // an unset flag reads as 0, "1" reads as 1, and non-numeric text throws FormatException during
    // rendering.
    Kiwi_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Value("Kiwi_IsActive")) ? "0" : Value("Kiwi_IsActive"));
    Kiwi_NomadIsActive = Convert.ToInt32(string.IsNullOrEmpty(Value("Kiwi_NomadIsActive")) ? "0" : Value("Kiwi_NomadIsActive"));
    Kiwi_SearchPricePerDate = Convert.ToInt32(string.IsNullOrEmpty(Value("Kiwi_SearchPricePerDate")) ? "0" : Value("Kiwi_SearchPricePerDate"));
    string IsAD7 = Value("Sabre_Calender_AD7");
    string IsAD3 = Value("Sabre_Calender_AD3");
    // Falls back to "Any" when unset; the value is written into the script that preselects the
    // #Class drop-down.
    string Flight_Class = string.IsNullOrEmpty(Value("Default_FlightClass")) ? "Any" : Value("Default_FlightClass");
    string CouponCodeEnable;
    CouponCodeEnable = string.IsNullOrEmpty(Value("B2C_ApplyCoupon_Enable")) ? "0" : Value("B2C_ApplyCoupon_Enable");

    //Google Re Captcha
    int GoogleReCaptchV3 = Value<int>("GoogleCaptcha_recaptchaV3IsActive", "0");
    // An unset site key becomes an empty string, which is still written into grecaptcha.execute
    // when the reCAPTCHA flag is 1.
    string recaptchasite_key = string.IsNullOrEmpty(Value("GoogleCaptcha_recaptchaV3SiteKey")) ? "" : Value("GoogleCaptcha_recaptchaV3SiteKey");
    // The same literal is written both as the execute action and into the GoogleCaptchaAction
    // field, so the two always agree.
    string recaptcha_Action = "FlightSearch_CMS";
    // Lower-casing makes the match case-insensitive, e.g. a host "LocalHost:5001" turns the
    // reCAPTCHA flag off for that request only.
    if (HttpContextAccessor.HttpContext.Request.Host.ToString().ToLower().Contains("localhost"))
    {
        GoogleReCaptchV3 = 0;
    }

    //Request from Cheap Flights
    string RequestService = string.Empty;
    // A missing "type" key gives empty StringValues whose ToString is "", so RequestService keeps
    // string.Empty; several values would be joined with commas.
    if (!string.IsNullOrEmpty(HttpContextAccessor.HttpContext.Request.Query["type"].ToString()))
    {
        RequestService = HttpContextAccessor.HttpContext.Request.Query["type"].ToString();
    }

    //Amadeus, Sabre, Travelport
    int B2C_PreferredAirlineForm = Convert.ToInt32(string.IsNullOrEmpty(Value("B2C_PreferredAirlineForm")) ? "0" : Value("B2C_PreferredAirlineForm"));
    // These provider flags use the same empty-to-"0" parse; IsAmadeus, IsSabre and IsTravelPort
    // later decide which radio index the Nomad choice uses.
    int Amadeus_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Value("Amadeus_IsActive")) ? "0" : Value("Amadeus_IsActive"));
    int IsAmadeus = Convert.ToInt32(string.IsNullOrEmpty(Value("Amadeus_IsActive")) ? "0" : Value("Amadeus_IsActive"));
    int IsSabre = Convert.ToInt32(string.IsNullOrEmpty(Value("Sabre_IsActive")) ? "0" : Value("Sabre_IsActive"));
    int IsTravelPort = Convert.ToInt32(string.IsNullOrEmpty(Value("TravelPort_IsActive")) ? "0" : Value("TravelPort_IsActive"));
    int TBO_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Value("TBO_IsActive")) ? "0" : Value("TBO_IsActive"));
    int CMS_StandardPaxSelection = Convert.ToInt32(string.IsNullOrEmpty(Value("CMS_StandardPaxSelection")) ? "0" : Value("CMS_StandardPaxSelection"));
    int TopDestination_Enable = Convert.ToInt32(string.IsNullOrEmpty(Value("TopDestination_Enable")) ? "0" : Value("TopDestination_Enable"));

    // Used twice: client-side to decide whether Search() records history, and server-side to
    // decide whether the recent-search partial is rendered at all.
    int B2C_RecentSearchFlightHistory = Convert.ToInt32(string.IsNullOrEmpty(Value("B2C_RecentSearchFlightHistory")) ? "0" : Value("B2C_RecentSearchFlightHistory"));

#line default
#line hidden
#nullable disable
            // The src attribute is built piecewise so Url.Content can resolve the "~/" path
            // against the application's base path.
            WriteLiteral("\r\n<script");
            BeginWriteAttribute("src", " src=\"", 4164, "\"", 4214, 1);
#nullable restore
#line 131 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
// Url.Content maps "~/" to the app root, so the script still loads when the site is hosted under a
// virtual directory.
WriteAttributeValue("", 4170, Url.Content("~/Scripts/Site/Cms_Common.js"), 4170, 44, false);

#line default
#line hidden
#nullable disable
            // Closes the attribute opened above; the two calls must stay paired or the tag's
            // markup is malformed.
            EndWriteAttribute();
            WriteLiteral(" type=\"text/javascript\"></script>\r\n");
            // Opens a tag-helper scope for a script element; the child-content delegate returns at
            // once because the element has no body.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "a3c56b5bf399c904eaa3efb5e6f8473529bae2f7f074e6ffd2b21fed8810ba7f10373", async() => {
                return;
            }
            );
            // UrlResolutionTagHelper rewrites the "~/" src held in __tagHelperAttribute_0 into an
            // app-relative URL before output.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            // Runs every helper added to the context; they must all be added before this call to
            // take part.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Generates the default body only when no helper has already replaced it.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // The output must be written before End() pops the scope, otherwise the element is
            // lost from the page.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
            // First script block. It picks two calendar months when the window is wider than 500px
            // and one otherwise, e.g. a 400px phone shows one. Both date pickers call the price
            // lookup before showing and on month change, writing "year-month-01 00:00" into
            // #CalendarFromDate first. Choosing a from-date raises the to-picker's minDate so a
            // return cannot precede departure.
            WriteLiteral("<script type=\"text/javascript\">\r\n\t$(document).ready(function () {\r\n\r\n\t\tvar size = 2;\r\n\t\tif ($(window).width() > 500) {\r\n\t\t\tsize = 2;\r\n\t\t}\r\n\t\telse {\r\n\t\t\tsize = 1;\r\n\t\t}\r\n\t\t$(\".KiwifromDate\").datepicker({\r\n\t\t\tdefaultDate: \"-80:+02\",\r\n\t\t\tshowOn: \"both\",\r\n\t\t\tnumberOfMonths: size,\r\n\t\t\tbuttonImage: \"/content/site/imagescustomize/icon5.png\",\r\n\t\t\tbuttonImageOnly: true,\r\n\t\t\tminDate: new Date(), changeYear: false, changeMonth: false,\r\n\t\t\tbeforeShow: GetPriceFromDate,\r\n\t\t\tonChangeMonthYear: function (year, month) {\r\n\t\t\t\t$(\"#CalendarFromDate\").val(year + \"-\" + month + \"-01 00:00\");\r\n\t\t\t\tGetPriceFromDate();\r\n\t\t\t},\r\n\t\t\tonSelect: function (selectedDate) {\r\n\t\t\t\t$(\".KiwifromDate\").val(selectedDate);\r\n\t\t\t\t$(\".KiwitoDate\").datepicker(\"option\", \"minDate\", selectedDate);\r\n\t\t\t},\r\n\t\t\tonClose: function (date) {\r\n\t\t\t\t$(this).focus();\r\n\t\t\t\tvar inputs = $(this).closest('form').find(':input:visible');\r\n\t\t\t\tinputs.eq(inputs.index(this) + 1).focus();\r\n\r\n\t\t\t}\r\n\t\t});\r\n\t\t$(\".KiwitoDate\").datepicker({\r\n\t\t\tdefaultDate: \"-80:+02\",\r\n\t\t\tshowOn: \"b");
            // Coupon autocomplete posts the typed term and maps each item's Text to the shown
            // value and its Value to UserId. On select the box receives UserId, not the displayed
            // text, and validation runs immediately.
            WriteLiteral(@"oth"",
			numberOfMonths: size,
			buttonImage: ""/content/site/imagescustomize/icon5.png"",
			buttonImageOnly: true,
			minDate: new Date(), changeYear: false, changeMonth: false,
			beforeShow: GetPriceToDate,
			onChangeMonthYear: function (year, month) {
				$(""#CalendarFromDate"").val(year + ""-"" + month + ""-01 00:00"");
				GetPriceToDate();
			},
			onSelect: function (selectedDate) {
				$("".KiwitoDate"").val(selectedDate);
			},
		});
		$("".couponcodelistflight"").autocomplete({
			source: function (request, response) {
				debugger;
				$.ajax({
					url: '/Flight/Home/GetCouponList',
					data: { ""term"": request.term },
					type: ""POST"",
					success: function (data) {
						console.log(data);
						debugger;
						response($.map(data, function (item) {
							return {
								value: item.Text,
								UserId: item.Value,
							};
						}));
					},
					error: function (response) {
						$("".couponcodelistflight"").val("""");
					},
					failure: function (response) {
	");
            // GetPriceFromDate and GetPriceToDate differ only in the "FROM"/"TO" they store in
            // #CalendarType before the shared lookup, so the server can tell which picker asked.
            WriteLiteral(@"					$("".couponcodelistflight"").val(response.value);
					}
				});
			},
			select: function (e, i) {
				debugger;
				$("".couponcodelistflight"").val(i.item.UserId);
				$(""#dvError"").hide();
				ISCouponCodeValid();
				return false;
			},
		}).autocomplete(""widget"").addClass(""couponcodeautomatic"");
	});

	function GetPriceFromDate() {
		$(""#CalendarType"").val(""FROM"");
		GetPricePerDate();
	}
	function GetPriceToDate() {
		$(""#CalendarType"").val(""TO"");
		GetPricePerDate();
	}
	function GetPricePerDate() {
		if ('");
#nullable restore
#line 227 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
         // Writes the integer flag into a quoted JS literal; loose equality makes '1' == 1 true,
         // so only a setting of exactly 1 enables the lookup.
         Write(Kiwi_IsActive);

#line default
#line hidden
#nullable disable
            // Both flags must be 1 for GetPricePerDate to do anything.
            WriteLiteral("' == 1 && \'");
#nullable restore
#line 227 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                   // A second flag spliced into the same condition; 0 here
                                   // disables per-date prices even when the first flag is on.
                                   Write(Kiwi_SearchPricePerDate);

#line default
#line hidden
#nullable disable
            // Prices are fetched only for one-way or round trips with both first-leg locations
            // filled. After one second every day cell gets a "•••" placeholder, and each returned
            // price is matched to a cell by building yyyy-mm-dd from data-year, zero-based
            // data-month plus one and the day text. For example, month 2 and day text "7" give
            // "-03-07".
            WriteLiteral("\' == 1) {\r\n\t\t\tvar selectway = $(\"input[name=FlightType]:checked\").val();\r\n\t\t\tvar isClassFound = $(\'#ui-datepicker-div\').hasClass(\'price-datepicker\');\r\n\t\t\tif (isClassFound == false) {\r\n\t\t\t\t$(\'#ui-datepicker-div\').addClass(\'price-datepicker\');\r\n\t\t\t}\r\n\t\t\tif ((selectway == \'OneWay\' || selectway == \'RoundTrip\') && $(\'#FareLocations_0__DepartureLocation\').val() != \'\' && $(\'#FareLocations_0__ArrivalLocation\').val() != \'\') {\r\n\t\t\t\tvar formData = $(\"#searchForm\").serialize();\r\n\t\t\t\tsetTimeout(function () {\r\n\t\t\t\t\t$(\".ui-datepicker-calendar td a\").each(function (k) {\r\n\t\t\t\t\t\t$(this).attr(\'data-custom\', \"•••\");\r\n\t\t\t\t\t});\r\n\t\t\t\t}, 1000);\r\n\t\t\t\t$.post(\"/Flight/Home/GetPricePerLocationDate\", formData, function (data) {\r\n\t\t\t\t\tif (data != \"\") {\r\n\t\t\t\t\t\tfor (var i = 0; i < data.length; i++) {\r\n\t\t\t\t\t\t\t$(\".ui-datepicker-calendar td a\").each(function (j) {\r\n\t\t\t\t\t\t\t\tvar yy = $(this).parent().data(\"year\");\r\n\t\t\t\t\t\t\t\tvar mm = Number($(this).parent().data(\"month\")) + 1 < 10 ? \'0\' + ($(this).parent().data(\"month\") + 1) : ($(this).parent().da");
            // OneWay() hides the return-date, nights and return-location blocks and every
            // multi-city and nomad leg, and disables their inputs. Disabled inputs are skipped by
            // serialize(), so hidden legs are not posted with the search.
            WriteLiteral("ta(\"month\") + 1);\r\n\t\t\t\t\t\t\t\tvar dd = $(this).text() < 10 ? \'0\' + $(this).text() : $(this).text();\r\n\t\t\t\t\t\t\t\tvar date = yy + \"-\" + mm + \"-\" + dd\r\n\t\t\t\t\t\t\t\tif (date == data[i].Date) {\r\n\t\t\t\t\t\t\t\t\t$(this).attr(\'data-custom\', data[i].TotalPrice);\r\n\t\t\t\t\t\t\t\t}\r\n\r\n\t\t\t\t\t\t\t});\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t}\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t}\r\n\t}\r\n</script>\r\n\r\n<script type=\"text/javascript\">\r\n\tfunction OneWay() {\r\n\t\t$(\"body\").addClass(\"OneWay\").removeClass(\"RoundTrip\");\r\n\t\t$(\"body\").removeClass(\"MultiLeg\").removeClass(\"Nomad\");\r\n\t\t$(\"#dvLocation\").show();\r\n\t\t$(\"#dvArrivalDate\").hide();\r\n\t\t$(\"#dvToDepartureDate\").hide();\r\n\t\t$(\"#dvAirToNights\").hide();\r\n\t\t$(\"#dvIsReturnToDifferentLocation\").hide();\r\n\t\t$(\"#add-multicity11\").hide();\r\n\t\t$(\'#add-multicity11 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity21\").hide();\r\n\t\t$(\'#add-multicity21 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity31\").hide();\r\n\t\t$(\'#add-multicity31 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity41\").hide();\r\n\t\t$(\'#add-multicity41 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#");
            // Clearing maxDate undoes the limit RoundTrip() sets, so a one-way departure date is
            // no longer capped by a stale return date.
            WriteLiteral("add-multicity51\").hide();\r\n\t\t$(\'#add-multicity51 :input\').attr(\'disabled\', true);\r\n\t\t$(\".add-multicity\").hide();\r\n\t\t$(\".nmad-label\").hide();\r\n\t\t$(\".nr-label\").show();\r\n\t\t//Nomad\r\n\r\n\t\t$(\".KiwifromDate\").datepicker(\"option\", \"maxDate\", null);\r\n\t\t$(\"body\").removeClass(\"Nomad\");\r\n\t\t$(\"#add-nomad11\").hide();\r\n\t\t$(\'#add-nomad11 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad21\").hide();\r\n\t\t$(\'#add-nomad21 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad31\").hide();\r\n\t\t$(\'#add-nomad31 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad41\").hide();\r\n\t\t$(\'#add-nomad41 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad51\").hide();\r\n\t\t$(\'#add-nomad51 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad61\").hide();\r\n\t\t$(\'#add-nomad61 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad71\").hide();\r\n\t\t$(\'#add-nomad71 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad81\").hide();\r\n\t\t$(\'#add-nomad81 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad91\").hide();\r\n\t\t$(\'#add-nomad91 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-nomad101");
            // RoundTrip() shows the return-date block and keeps the arrival location enabled,
            // while hiding and disabling all multi-city legs.
            WriteLiteral("\").hide();\r\n\t\t$(\'#add-nomad101 :input\').attr(\'disabled\', true);\r\n\t\t$(\".add-nomad\").hide();\r\n\t\t$(\"#dvArrivalLocation\").show();\r\n\t\t$(\'#dvArrivalLocation :input\').attr(\'disabled\', false);\r\n\r\n\t}\r\n\r\n\tfunction RoundTrip() {\r\n\t\t$(\"body\").addClass(\"RoundTrip\").removeClass(\"OneWay\");\r\n\t\t$(\"body\").removeClass(\"MultiLeg\").removeClass(\"Nomad\");\r\n\t\t$(\"#dvLocation\").show();\r\n\t\t$(\"#dvIsReturnToDifferentLocation\").hide();\r\n\t\t$(\"#dvArrivalLocation\").show();\r\n\t\t$(\'#dvArrivalLocation :input\').attr(\'disabled\', false);\r\n\t\t$(\"#dvAirToNights\").hide();\r\n\t\t$(\"#dvToDepartureDate\").hide();\r\n\t\t$(\"#dvArrivalDate\").show();\r\n\t\t$(\"#add-multicity11\").hide();\r\n\t\t$(\'#add-multicity11 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity21\").hide();\r\n\t\t$(\'#add-multicity21 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity31\").hide();\r\n\t\t$(\'#add-multicity31 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity41\").hide();\r\n\t\t$(\'#add-multicity41 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity51\").hide();\r\n\t\t$(\'#add-multicity51 :input\').at");
            // Ties the two pickers together: departure may not pass the chosen return date and
            // return may not precede departure, using the current field values.
            WriteLiteral(@"tr('disabled', true);
		$("".add-multicity"").hide();
		$("".nmad-label"").hide();
		$("".nr-label"").show();
		//Nomad
		//<<
		$("".KiwifromDate"").datepicker(""option"", ""maxDate"", $('#FareLocations_0__ArrivalOn').val());
		$("".KiwitoDate"").datepicker(""option"", ""minDate"", $(""#FareLocations_0__DepartureOn"").val());
		$(""body"").removeClass(""Nomad"");
		$(""#add-nomad11"").hide();
		$('#add-nomad11 :input').attr('disabled', true);
		$(""#add-nomad21"").hide();
		$('#add-nomad21 :input').attr('disabled', true);
		$(""#add-nomad31"").hide();
		$('#add-nomad31 :input').attr('disabled', true);
		$(""#add-nomad41"").hide();
		$('#add-nomad41 :input').attr('disabled', true);
		$(""#add-nomad51"").hide();
		$('#add-nomad51 :input').attr('disabled', true);
		$(""#add-nomad61"").hide();
		$('#add-nomad61 :input').attr('disabled', true);
		$(""#add-nomad71"").hide();
		$('#add-nomad71 :input').attr('disabled', true);
		$(""#add-nomad81"").hide();
		$('#add-nomad81 :input').attr('disabled', true);
		$(""#add-nomad91"").hide");
            // MultiCity() shows the first extra leg but enables the inputs of all five legs even
            // while the later ones are hidden, so their values are serialized with the form; nomad
            // legs stay disabled.
            WriteLiteral(@"();
		$('#add-nomad91 :input').attr('disabled', true);
		$(""#add-nomad101"").hide();
		$('#add-nomad101 :input').attr('disabled', true);
		$("".add-nomad"").hide();
		$('#dvArrivalLocation :input').attr('disabled', false);
		//>>
	}

	function MultiCity() {
		$(""body"").addClass(""MultiLeg"").removeClass(""OneWay"");
		$(""body"").removeClass(""RoundTrip"").removeClass(""Nomad"");
		$(""#dvArrivalDate"").hide();
		$(""#dvAirToNights"").hide();
		$(""#dvToDepartureDate"").hide();
		$(""#dvIsReturnToDifferentLocation"").hide();
		$(""#dvLocation"").show();
		$(""#add-multicity11"").show();
		$('#add-multicity11 :input').attr('disabled', false);
		$(""#add-multicity21"").hide();
		$('#add-multicity21 :input').attr('disabled', false);
		$(""#add-multicity31"").hide();
		$('#add-multicity31 :input').attr('disabled', false);
		$(""#add-multicity41"").hide();
		$('#add-multicity41 :input').attr('disabled', false);
		$(""#add-multicity51"").hide();
		$('#add-multicity51 :input').attr('disabled', false);
		$("".add-multicity""");
            // After multi-city setup every nomad leg is hidden and disabled so only one mode's
            // extra fields are submitted.
            WriteLiteral(@").show();
		$("".nmad-label"").hide();
		$("".nr-label"").show();
		//Nomad
		$(""body"").removeClass(""Nomad"");
		$(""#add-nomad11"").hide();
		$('#add-nomad11 :input').attr('disabled', true);
		$(""#add-nomad21"").hide();
		$('#add-nomad21 :input').attr('disabled', true);
		$(""#add-nomad31"").hide();
		$('#add-nomad31 :input').attr('disabled', true);
		$(""#add-nomad41"").hide();
		$('#add-nomad41 :input').attr('disabled', true);
		$(""#add-nomad51"").hide();
		$('#add-nomad51 :input').attr('disabled', true);
		$(""#add-nomad61"").hide();
		$('#add-nomad61 :input').attr('disabled', true);
		$(""#add-nomad71"").hide();
		$('#add-nomad71 :input').attr('disabled', true);
		$(""#add-nomad81"").hide();
		$('#add-nomad81 :input').attr('disabled', true);
		$(""#add-nomad91"").hide();
		$('#add-nomad91 :input').attr('disabled', true);
		$(""#add-nomad101"").hide();
		$('#add-nomad101 :input').attr('disabled', true);
		$("".add-nomad"").hide();
		$(""#dvArrivalLocation"").show();
		$('#dvArrivalLocation :input').attr(");
            // Nomad() shows the second departure date and the return-elsewhere checkbox; the
            // arrival location is enabled only while that box is ticked. The first two nomad legs
            // are shown and all ten have their inputs enabled, while multi-city legs are disabled.
            WriteLiteral("\'disabled\', false);\r\n\t}\r\n\r\n\t//Nomad\r\n\t//<<\r\n\tfunction Nomad() {\r\n\t\t$(\"body\").addClass(\"Nomad\").removeClass(\"RoundTrip\");\r\n\t\t$(\"body\").removeClass(\"MultiLeg\").removeClass(\"OneWay\");\r\n\t\t$(\"#dvLocation\").show();\r\n\t\t$(\"#dvArrivalDate\").hide();\r\n\t\t$(\"#dvAirToNights\").hide();\r\n\t\t$(\"#dvToDepartureDate\").show();\r\n\t\t$(\"#dvIsReturnToDifferentLocation\").show();\r\n\t\tif ($(\'#IsReturnToDifferentLocation\').is(\':checked\')) {\r\n\t\t\t$(\"#dvArrivalLocation\").show();\r\n\t\t\t$(\'#dvArrivalLocation :input\').attr(\'disabled\', false);\r\n\t\t}\r\n\t\telse {\r\n\t\t\t$(\"#dvArrivalLocation\").hide();\r\n\t\t\t$(\'#dvArrivalLocation :input\').attr(\'disabled\', true);\r\n\t\t}\r\n\t\t$(\"#add-nomad11\").show();\r\n\t\t$(\'#add-nomad11 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad21\").show();\r\n\t\t$(\'#add-nomad21 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad31\").hide();\r\n\t\t$(\'#add-nomad31 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad41\").hide();\r\n\t\t$(\'#add-nomad41 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad51\").hide();\r\n\t\t$(\'#add-nomad51 :input\').attr(\'disabled\', ");
            WriteLiteral("false);\r\n\t\t$(\"#add-nomad61\").hide();\r\n\t\t$(\'#add-nomad61 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad71\").hide();\r\n\t\t$(\'#add-nomad71 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad81\").hide();\r\n\t\t$(\'#add-nomad81 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad91\").hide();\r\n\t\t$(\'#add-nomad91 :input\').attr(\'disabled\', false);\r\n\t\t$(\"#add-nomad101\").hide();\r\n\t\t$(\'#add-nomad101 :input\').attr(\'disabled\', false);\r\n\t\t$(\".add-nomad\").show();\r\n\r\n\r\n\t\t$(\"#add-multicity11\").hide();\r\n\t\t$(\'#add-multicity11 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity21\").hide();\r\n\t\t$(\'#add-multicity21 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity31\").hide();\r\n\t\t$(\'#add-multicity31 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity41\").hide();\r\n\t\t$(\'#add-multicity41 :input\').attr(\'disabled\', true);\r\n\t\t$(\"#add-multicity51\").hide();\r\n\t\t$(\'#add-multicity51 :input\').attr(\'disabled\', true);\r\n\t\t$(\".add-multicity\").hide();\r\n\t\t$(\".nmad-label\").show();\r\n\t\t$(");
            // The j-date class is added to both date blocks here and removed again by the checkbox
            // handler when return-elsewhere is ticked. getQuerystring escapes [ and ] and matches
            // [?&]key=value, returning the raw, not URL-decoded, text. For example,
            // "?FlightType=m" with key FlightType gives "m", and an absent key gives the default.
            WriteLiteral(@""".nr-label"").hide();
		$(""#dvToDepartureDate"").addClass(""j-date"");
		$(""#dvFromDepartureDate"").addClass(""j-date"");
	}
	//>>

	function getQuerystring(key, default_) {
		if (default_ == null) default_ = """";
		key = key.replace(/[\[]/, ""\\\["").replace(/[\]]/, ""\\\]"");
		var regex = new RegExp(""[\\?&]"" + key + ""=([^&#]*)"");
		var qs = regex.exec(window.location.href);

		if (qs == null)
			return default_;
		else
			return qs[1];
	}

	function flightrecentSearch() {
		var flightsearchhistory = [];
		if (localStorage.getItem('B2C_FlightHistory') != 'null' && localStorage.getItem('B2C_FlightHistory') != null) {
			flightsearchhistory = JSON.parse(localStorage.getItem('B2C_FlightHistory'));
		}
		var isDuplicateSearch = false;
		var searchformdata = new FormData($('#searchForm')[0]);
		var flightsearchdata = Object.fromEntries(searchformdata.entries());
		for (var i = 0; i <= flightsearchhistory.length - 1; i++) {
			var flightdata = flightsearchhistory[i];
			if (flightdata['FareLocations[0].ArrivalLocation'] == flightsearchdata['FareLocations[0].Ar");
            // A search counts as a duplicate when the first leg's arrival, departure and departure
            // date all equal a stored entry. At five entries a new search drops the oldest (index
            // 0) before pushing, so the list never exceeds five; a duplicate changes nothing but
            // is still written back.
            WriteLiteral(@"rivalLocation'] &&
				flightdata['FareLocations[0].DepartureLocation'] == flightsearchdata['FareLocations[0].DepartureLocation'] &&
				flightdata['FareLocations[0].DepartureOn'] == flightsearchdata['FareLocations[0].DepartureOn']) {
				isDuplicateSearch = true;
				break;
			}
		}
		if (flightsearchhistory.length == 5 && isDuplicateSearch == false) {
			flightsearchhistory.splice(0, 1);
		}
		if (isDuplicateSearch == false) {
			flightsearchhistory.push(flightsearchdata)
		}
		localStorage.setItem('B2C_FlightHistory', JSON.stringify(flightsearchhistory));
	}

	function Search() {

		if ('");
#nullable restore
#line 427 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
         // Writes the recent-history flag so Search() calls flightrecentSearch() only when the
         // setting is 1.
         Write(B2C_RecentSearchFlightHistory);

#line default
#line hidden
#nullable disable
            // A query FlightType of "m" (default "o") allows the external-access check only when
            // MobileAccess is "1". Any other FlightType always allows it. For example,
            // "?FlightType=m" alone yields "false".
            WriteLiteral("\' == \"1\") {\r\n\t\t\tflightrecentSearch();\r\n\t\t}\r\n\r\n\t\tvar IsAllowMultiSearch = \"false\";\r\n\t\tif (getQuerystring(\'FlightType\', \'o\').toLowerCase() == \'m\') {\r\n\t\t\tif (getQuerystring(\'MobileAccess\', \'");
            WriteLiteral("0\').toLowerCase() == \"0\") {\r\n");
            WriteLiteral("\t\t\t\tIsAllowMultiSearch = \"false\";\r\n");
            WriteLiteral("\t\t\t}\r\n");
            WriteLiteral("\t\t\telse if (getQuerystring(\'MobileAccess\', \'");
            WriteLiteral("0\').toLowerCase() == \"1\") {\r\n");
            WriteLiteral("\t\t\t\tIsAllowMultiSearch = \"true\";\r\n");
            WriteLiteral("\t\t\t}\r\n");
            WriteLiteral("\t\t\telse {\r\n");
            WriteLiteral("\t\t\t\tIsAllowMultiSearch = \"false\";\r\n");
            WriteLiteral("\t\t\t}\r\n");
            WriteLiteral("\t\t}\r\n");
            WriteLiteral("\t\telse {\r\n");
            WriteLiteral("\t\t\tIsAllowMultiSearch = \"true\";\r\n");
            WriteLiteral("\t\t}\r\n");
            // Query-string validation runs only for external, non-advanced requests where the flag
            // above is "true"; a non-empty message stops the search and is shown in #dvError.
            WriteLiteral(@"

		if (getQuerystring('IsExternalAccess', '0') == '1' && getQuerystring('IsAdvanceSearch', '0') == '0' && IsAllowMultiSearch == ""true"") {
			var errmsg = ValidateQueryString();
			if (errmsg.length > 0) {
				$(""#dvError"").show();
				$(""#dvError"").html(errmsg);
				return false;
			}
		}
		var loadingtext = '");
#nullable restore
#line 492 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                      // The localized "searching" text is HTML-encoded by Write and placed inside
                      // a single-quoted JS string used as the loader label.
                      Write(Resources.GetResourceString("Flight.SearchingFlights"));

#line default
#line hidden
#nullable disable
            // jQuery Validate runs first; only a valid form reaches CheckForValidation, whose
            // result must equal the exact literal "Suceess" for the loader to open and
            // GenerateContent() to run. Any other string is shown as the error.
            WriteLiteral("\';\r\n\t\tlocalStorage.setItem(\"Mode\", \"Flight.SearchingFlights\");\r\n\t\t$(\'#loading-text\').html(loadingtext);\r\n\t\tif ($(\'#searchForm\').validate().form()) {\r\n\t\t\t//");
#nullable restore
#line 495 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                             // Runs on the server during rendering, not when the
                                             // browser searches: every render stores
                                             // "Flight.SearchingFlights" under session key
                                             // "loadername", and its empty output lands inside a
                                             // JavaScript comment.
                                             STPSessionHelper.HttpContextHelper.Current.Session.SetString("loadername", "Flight.SearchingFlights");

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\t\t\t\t\t\t\t//alert(\'");
#nullable restore
#line 496 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                             // Reads back the value set just above, so GetString
                                             // is not null here; the text ends up inside a
                                             // commented-out alert.
                                             Write(STPSessionHelper.HttpContextHelper.Current.Session.GetString("loadername").ToString());

#line default
#line hidden
#nullable disable
            // SelectTopDestination takes the leg index from the container id, e.g.
            // "FareLocations_2__ArrivalTopDest".split('_')[1] is "2". It fills that leg's arrival
            // box and hides the chosen city's link. While a departure is entered it also hides the
            // link whose code sits between the parentheses of the departure text.
            WriteLiteral("\');\r\n\t\t\t\t\t\t\t\t\t\tvar chkForValidation = CheckForValidation();\r\n\t\t\tif (chkForValidation == \"Suceess\") {\r\n\r\n\t\t\t\t$(\".ui-dialog-titlebar\").hide();\r\n\t\t\t\t$(\"#loading-panel\").dialog(\"open\");\r\n\t\t\t\t$(\"#loader-page\").show();\r\n\t\t\t\tGenerateContent();\r\n\t\t\t} else {\r\n\t\t\t\t$(\"#dvError\").show();\r\n\t\t\t\t$(\"#dvError\").html(chkForValidation);\r\n\t\t\t}\r\n\t\t}\r\n\t\telse {\r\n\t\t\tsetErrorToolTip(\'error\');\r\n\t\t}\r\n\t}\r\n\r\n\tfunction SelectTopDestination(element) {\r\n\t\tvar parentId = $(element).parent().attr(\'id\');\r\n\t\tvar CityCode = $(element).data(\'id\');\r\n\t\tvar Location = $(element).data(\'val\');\r\n\t\tvar CurrentIndex = parentId.split(\'_\')[1];\r\n\t\tvar txtArrivalId = \"#FareLocations_\" + CurrentIndex + \"__ArrivalLocation\";\r\n\r\n\t\t$(txtArrivalId).val(Location);\r\n\t\tvar TopDestinationId = \"#FareLocations_\" + CurrentIndex + \"__ArrivalTopDest\";\r\n\t\tvar DepartureTextId = \"#FareLocations_\" + CurrentIndex + \"__DepartureLocation\";\r\n\t\tvar DepartureValue = $(DepartureTextId).val();\r\n\t\t$(TopDestinationId + \" a\").each(function () {\r\n\t\t\tvar e = $(this);\r\n\t\t\tif (e.data(\'id\') =");
            // ChangeDestinaton does nothing until the leg has a departure. With departure text
            // lacking parentheses, both indexOf calls return -1 and substring(0, -1) clamps to "",
            // so no link matches the departure code. Top destinations are fetched only while the
            // arrival box is empty.
            WriteLiteral("= CityCode) {\r\n\t\t\t\t$(this).hide();\r\n\t\t\t}\r\n\t\t\telse {\r\n\t\t\t\tif (DepartureValue != \"\") {\r\n\t\t\t\t\tvar ArrivalAirportCode = DepartureValue.substring(DepartureValue.indexOf(\'(\') + 1, DepartureValue.indexOf(\')\'));\r\n\t\t\t\t\tif (e.data(\'id\') == ArrivalAirportCode) {\r\n\t\t\t\t\t\t$(this).hide();\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse {\r\n\t\t\t\t\t\t$(this).show();\r\n\t\t\t\t\t}\r\n\t\t\t\t}\r\n\t\t\t\telse {\r\n\t\t\t\t\t$(this).show();\r\n\t\t\t\t}\r\n\t\t\t}\r\n\r\n\t\t});\r\n\t\tChangeDestinaton(element);\r\n\t}\r\n\tfunction ChangeDestinaton(element) {\r\n\r\n\t\tvar CurrentId = element.id;\r\n\t\tvar CurrentIndex = CurrentId.split(\'_\')[1];\r\n\t\tvar DepartureTextId = \"#FareLocations_\" + CurrentIndex + \"__DepartureLocation\";\r\n\r\n\t\tvar CurrentValue = $(DepartureTextId).val();\r\n\t\tvar ArrivalVal = $(\"#\" + CurrentId).val();\r\n\r\n\t\tif (CurrentValue != \"\") {\r\n\t\t\tvar AirPortCode = \"\";\r\n\t\t\ttry {\r\n\t\t\t\tAirPortCode = CurrentValue.substring(CurrentValue.indexOf(\'(\') + 1, CurrentValue.indexOf(\')\'));\r\n\t\t\t} catch (e) {\r\n\r\n\t\t\t}\r\n\r\n\t\t\tif (ArrivalVal == \"\") {\r\n\t\t\t\tGetTopDestination(AirPortCode, \"#FareLocations_\" + CurrentIndex + \"__Arri");
            // Re-applies the hiding rules to every link of this leg and then opens its dropdown by
            // adding the "open" class.
            WriteLiteral(@"valTopDest"");
			}
			var TopDestinationId = ""#FareLocations_"" + CurrentIndex + ""__ArrivalTopDest"";
			$(TopDestinationId + "" a"").each(function () {
				var e = $(this);
				if (e.data('id') == AirPortCode) {
					$(this).hide();
				}
				else {
					if (ArrivalVal != """") {
						var ArrivalAirportCode = """";
						try {
							ArrivalAirportCode = ArrivalVal.substring(ArrivalVal.indexOf('(') + 1, ArrivalVal.indexOf(')'));
						} catch (e) {

						}
						if (e.data('id') == ArrivalAirportCode) {
							$(this).hide();
						}
						else {
							$(this).show();
						}
					}
					else {
						$(this).show();
					}
				}

			});
			$(""#FareLocations_"" + CurrentIndex + ""__FormInputTopDest"").addClass(""open"");
		}
	}
	function GetTopDestination(AirportCode, resetId) {
		$.post(""/Flight/Home/GetTopDestination"", { LanguageId: ""0"", AirportCode: AirportCode }, function (data) {

			if (data.IsSuccess == 'true') {
				var DestinationList = data.Data;
				var List = """";
				fo");
            // Builds one anchor per returned destination, but only when the response's IsSuccess
            // is the string 'true'. With no resetId every link is visible; with a resetId the link
            // for the departure's own airport is rendered hidden.
            WriteLiteral(@"r (var i = 0; i < DestinationList.length; i++) {
					if (resetId == """") {
						List += ""<a href='' data-id='"" + DestinationList[i].AirportCode + ""' data-val='"" + DestinationList[i].Destination + ""' onclick='SelectTopDestination(this);'>"" + DestinationList[i].CityName + ""</a>"";
					}
					else {
						if (AirportCode != DestinationList[i].AirportCode) {
							List += ""<a href='' data-id='"" + DestinationList[i].AirportCode + ""' data-val='"" + DestinationList[i].Destination + ""' onclick='SelectTopDestination(this);'>"" + DestinationList[i].CityName + ""</a>"";
						}
						else {

							List += ""<a href='' data-id='"" + DestinationList[i].AirportCode + ""' data-val='"" + DestinationList[i].Destination + ""' onclick='SelectTopDestination(this);'  style='display: none;'>"" + DestinationList[i].CityName + ""</a>"";
						}
					}
				}
				List += ""<div class='c'></div>"";
				if (resetId == """") {
					$(""#FareLocations_0__ArrivalTopDest"").html(List);
					$(""#FareLocations_1__ArrivalTopDest"").html(List)");
            // An empty resetId fills the lists of legs 0 to 5; otherwise only the given container
            // is replaced.
            WriteLiteral(@";
					$(""#FareLocations_2__ArrivalTopDest"").html(List);
					$(""#FareLocations_3__ArrivalTopDest"").html(List);
					$(""#FareLocations_4__ArrivalTopDest"").html(List);
					$(""#FareLocations_5__ArrivalTopDest"").html(List);
				}
				else {
					$(resetId).html(List);
				}
			}
		});
	}
</script>

<script type=""text/javascript"">

	$(document).ready(function () {
		$("".locationlist"").click(function () {
			$(this).select();
		});
		$('#Flight_CouponCode').change(function () {
			debugger;
			if ($(this).val() != """") {
				ISCouponCodeValid();
			}
		});
		if ('");
#nullable restore
#line 591 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
         // Binds the return-elsewhere checkbox only when this flag is 1; otherwise ticking it
         // changes nothing on screen.
         Write(Kiwi_NomadIsActive);

#line default
#line hidden
#nullable disable
            // Ticking shows and enables the arrival location and removes j-date from both date
            // blocks; unticking hides and disables it so it is not serialized, and restores
            // j-date.
            WriteLiteral(@"' == 1) {
			$('input[type=checkbox][name=IsReturnToDifferentLocation]').change(function () {
				if ($(this).is(':checked')) {
					$(""#dvArrivalLocation"").show();
					$('#dvArrivalLocation :input').attr('disabled', false);
					$(""#dvArrivalLocation"").addClass(""active"").removeClass(""d-active"");
					$(""#dvToDepartureDate"").removeClass(""j-date"");
					$(""#dvFromDepartureDate"").removeClass(""j-date"");
				}
				else {

					$(""#dvArrivalLocation"").hide();
					$('#dvArrivalLocation :input').attr('disabled', true);
					$(""#dvArrivalLocation"").addClass(""d-active"").removeClass(""active"");
					$(""#dvToDepartureDate"").addClass(""j-date"");
					$(""#dvFromDepartureDate"").addClass(""j-date"");
				}
			});
		}
		if ('");
#nullable restore
#line 614 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
         // When enabled, the destination list is loaded once at startup for all legs with no
         // airport filter.
         Write(TopDestination_Enable);

#line default
#line hidden
#nullable disable
            // The location autocomplete passes each server item through unchanged; request errors
            // surface as an alert with the response text.
            WriteLiteral(@"' == 1) {
			GetTopDestination("""", """");
		}
		$("".locationlist"").autocomplete({
			source: function (request, response) {
				$.ajax({
					url: '/Flight/Home/GetLocationList',
					data: { ""term"": request.term },
					type: ""POST"",
					success: function (data) {
						response($.map(data, function (item) {
							return item;
						}))
					},
					error: function (response) {
						alert(response.responseText);
					},
					failure: function (response) {
						alert(response.responseText);
					}
				});
			}
		}).autocomplete(""widget"").addClass(""flightautocomplete"");

		CaptchaCount = parseInt('");
#nullable restore
#line 645 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                           // Runs inside a ready callback, after the later script block has
                           // executed var CaptchaCount = 0, so the session value written here
                           // overrides that initial 0.
                           Write(CaptchaCount);

#line default
#line hidden
#nullable disable
            // CaptchaSettings() shows the captcha only at 50 or more. For example, a session count
            // of 49 hides it, and after one more search the client count is 50, so the next failed
            // response shows it. The submit button is hidden for the rest of the request.
            WriteLiteral("\');\r\n\t\tCaptchaSettings();\r\n\r\n\t\t$(\"#btnSearchSubmit\").click(function () {\r\n\t\t\t$(\"#dvSearchButton\").css(\"visibility\", \"hidden\");\r\n\t\t\t$(\"#imgLoading\").removeAttr(\"style\");\r\n\t\t\tvar formData = $(\"#searchForm\").serialize();\r\n\t\t\tif (\'");
#nullable restore
#line 650 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
              // With the flag at 1 the form is posted only after reCAPTCHA returns a token; the
              // flag is 0 on localhost hosts.
              Write(GoogleReCaptchV3);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == \'1\') {\r\n\t\t\t\tgrecaptcha.ready(function () {\r\n\t\t\t\t\tgrecaptcha.execute(\'");
#nullable restore
#line 652 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                  // Site key and action go into the execute call as quoted
                                  // literals, so an empty key is passed as ''.
                                  Write(recaptchasite_key);

#line default
#line hidden
#nullable disable
            WriteLiteral("\', { action: \'");
#nullable restore
#line 652 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                                                Write(recaptcha_Action);

#line default
#line hidden
#nullable disable
            // The token and action go into hidden fields before the form is serialized again, so
            // the post carries them; the earlier formData is not used here.
            WriteLiteral("\' }).then(function (token) {\r\n\t\t\t\t\t\t$(\"#GoogleCaptchaAction\").val(\'");
#nullable restore
#line 653 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                                    Write(recaptcha_Action);

#line default
#line hidden
#nullable disable
            // "Success" goes to the result page unless one of the AD3/AD7 boxes is ticked, in
            // which case the loader closes and the low-fare calendar opens.
            // "Error_RedirectToSearch" returns to the search page; any other reply is treated as
            // error HTML and refreshes the captcha state.
            WriteLiteral("\');\r\n\t\t\t\t\t\t$(\"#GoogleCaptchaToken\").val(token);\r\n\t\t\t\t\t\tvar formData = $(\"#searchForm\").serialize();\r\n\t\t\t\t\t\tCaptchaCount = CaptchaCount + 1;\r\n\t\t\t\t\t\t$.post(\"/Flight/Home/Search\", formData, function (data) {\r\n\r\n\t\t\t\t\t\t\tif (data == \'Success\') {\r\n\t\t\t\t\t\t\t\tif ($(\"#IsAD3\").is(\":checked\") == true || $(\"#IsAD7\").is(\":checked\") == true) {\r\n\t\t\t\t\t\t\t\t\t$(\"#loading-panel\").dialog(\"close\");\r\n\t\t\t\t\t\t\t\t\t$(\"#loader-page\").hide();\r\n\r\n\t\t\t\t\t\t\t\t\tOpenFlightLowFareCalendar();\r\n\t\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\t\telse {\r\n\t\t\t\t\t\t\t\t\twindow.location = \"/Flight/Home/Result\";\r\n\t\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\t} else if (data == \'Error_RedirectToSearch\') {\r\n\t\t\t\t\t\t\t\twindow.location = \"/Flight/Home/Index\";\r\n\t\t\t\t\t\t\t} else {\r\n\t\t\t\t\t\t\t\tCaptchaSettings();\r\n\t\t\t\t\t\t\t\tRefreshCaptcha();\r\n\t\t\t\t\t\t\t\t$(\"#loading-panel\").dialog(\"close\");\r\n\t\t\t\t\t\t\t\t$(\"#loader-page\").hide();\r\n\t\t\t\t\t\t\t\t$(\"#dvError\").show();\r\n\t\t\t\t\t\t\t\t$(\"#dvError\").html(data);\r\n\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t});\r\n\t\t\t\t\t});\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t\telse {\r\n\t");
            // The no-captcha path posts the same form and counts the attempt the same way.
            WriteLiteral("\t\t\tvar formData = $(\"#searchForm\").serialize();\r\n\t\t\t\tCaptchaCount = CaptchaCount + 1;\r\n\t\t\t\t$.post(\"/");
            // Response handling is identical to the reCAPTCHA branch; edits to one path need to be
            // copied to the other.
            WriteLiteral(@"Flight/Home/Search"", formData, function (data) {

					if (data == 'Success') {
						if ($(""#IsAD3"").is("":checked"") == true || $(""#IsAD7"").is("":checked"") == true) {
							$(""#loading-panel"").dialog(""close"");
							$(""#loader-page"").hide();

							OpenFlightLowFareCalendar();
						}
						else {
							window.location = ""/Flight/Home/Result"";
						}
					} else if (data == 'Error_RedirectToSearch') {
						window.location = ""/Flight/Home/Index"";
					} else {
						CaptchaSettings();
						RefreshCaptcha();
						$(""#loading-panel"").dialog(""close"");
						$(""#loader-page"").hide();
						$(""#dvError"").show();
						$(""#dvError"").html(data);
					}
				});
			}
		});

		$(""input[id$='__ArrivalLocation']"").focus(function () {
			if ('");
#nullable restore
#line 718 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
             // Arrival-box focus refreshes the leg's top-destination list only when that feature
             // flag is 1.
             Write(TopDestination_Enable);

#line default
#line hidden
#nullable disable
            // CurrIndex and DepartureTextId are computed but ChangeDestinaton works out its own
            // index from the element id.
            WriteLiteral(@"' == 1) {
				var CurrId = this.id;
				var CurrIndex = CurrId.split('_')[1];
				var DepartureTextId = ""#FareLocations_"" + CurrIndex + ""__DepartureLocation"";
				ChangeDestinaton(this);

			}
		})
	});

	function ISCouponCodeValid() {
		var CouponCode = $('#Flight_CouponCode').val();
		$.post(""/Flight/Home/IsCouponCodeValid?CouponCode="" + CouponCode, '', function (data) {
			if (data != 'Success') {
				if (CouponCode != '' && CouponCode != undefined) {
					$(""#dvsuccessmsg"").hide();
					var errormsg = ""CouponCode Is Invalid!"";
					$(""#dvError"").show();
					$(""#dvError"").html(errormsg);
					$('#dvError').delay(3000).fadeOut();
				}
			}
			else if (data == 'Success') {
				$(""#dvError"").hide();
				var msg = ""CouponCode Applied SuccessFully"";
				$(""#dvsuccessmsg"").show();
				$(""#dvsuccessmsg"").html(msg);
				$('#dvsuccessmsg').delay(2000).fadeOut();
			}
		});
	}

	function CaptchaSettings() {
		try {
			if (CaptchaCount >= 50) {");
            // ISCouponCodeValid shows an error only when the reply is not "Success" and a code was
            // entered, so an empty box fails silently. Both messages fade after 3s or 2s.
            // ManageSegment with '+' hides leg Index's add control and shows leg Index+1.
            WriteLiteral("\r\n\t\t\t\tShowCaptcha();\r\n\r\n\t\t\t} else {\r\n\t\t\t\t$(\"#dvCaptcha\").hide();\r\n\t\t\t\t$(\'#dvCaptcha :input\').attr(\'disabled\', true);\r\n\t\t\t}\r\n\t\t}\r\n\t\tcatch (e) {\r\n\t\t\talert(e.Message);\r\n\t\t}\r\n\r\n\t}\r\n</script>\r\n\r\n<script type=\"text/javascript\">\r\n\tvar AirlineCount = 0, AirlineIndex = 0;\r\n\tvar currentAirlinePadding = 0;\r\n\tfunction ManageSegment(Index, Action) {\r\n\t\tif (Action == \'+\') {\r\n\t\t\t$(\"#add-multicity\" + Index).hide();\r\n\t\t\t$(\"#add-multicity\" + (Index + 1)).parent().show();\r\n\t\t\t$(\"#add-multicity\" + (Index + 1)).show();\r\n\t\t} else if (Action == \'");
            // '-' hides leg Index, re-shows the previous one and clears its text boxes and
            // selects; any other action hides legs Index through 6.
            WriteLiteral(@"-') {
			$(""#add-multicity"" + Index).parent().hide();
			$(""#add-multicity"" + (Index - 1)).parent().show();
			$(""#add-multicity"" + (Index - 1)).show();
			$(""#add-multicity"" + Index).parent().find('input:text').val('');
			$(""#add-multicity"" + Index).parent().find('select').val('');
		}
		else {
			for (var i = Index; i <= 6; i++) {
				$(""#add-multicity"" + i).hide();
				$(""#add-multicity"" + i).parent().hide();
			}
		}
	}

	//Nomad

	function ManageNomadSegment(Index, Action) {
		if (Action == '+') {
			if");
            // '+' normally moves to Index+1, but Index 10 jumps to element 101; '-' at 11 hides 12
            // and returns to 10. Index must be a number, since a string "3" would make Index+1 the
            // string "31".
            WriteLiteral(@" (parseInt(Index) != 10) {
				$(""#add-nomad"" + Index).hide();
				$(""#add-nomad"" + (Index + 1)).parent().show();
				$(""#add-nomad"" + (Index + 1)).show();
			}
			else {
				$(""#add-nomad"" + Index).hide();
				$(""#add-nomad"" + 101).parent().show();
				$(""#add-nomad"" + 101).show();
			}

		} else if (Action == '-') {
			if (parseInt(Index) != 11) {
				$(""#add-nomad"" + Index).parent().hide();
				$(""#add-nomad"" + (Index - 1)).parent().show();
				$(""#add-nomad"" + (Index - 1)).show();
				$(""#FareLocations_"" + (Index - 1) + ""__ToArrivalCity"").val('');
				$(""#txtFareLocations_"" + (Index - 1) + ""__MinToNights"").val('3');
				$(""#txtFareLocations_"" + (Index - 1) + ""__MaxToNights"").val('5');
			}
			else {
				$(""#add-nomad"" + 12).parent().hide();
				$(""#add-nomad"" + 10).parent().show();
				$(""#add-nomad"" + 10).show();
			}
		}
		else {
			for (var i = Index; i <= 11; i++) {
				$(""#add-nomad"" + i).hide();
				$(""#add-nomad"" + i).parent().hide();
			}
		}
	}

	function ChangeN");
            // Keeps min nights at or below max by moving the other box, e.g. min 6 with max 4 sets
            // max to 6; the max handler instead lowers min to max.
            WriteLiteral(@"umberOfMinToNights(CurrentIndex) {
		var MinToNights = $('#txtFareLocations_' + CurrentIndex + '__MinToNights').val();
		var MaxToNights = $('#txtFareLocations_' + CurrentIndex + '__MaxToNights').val();
		if (parseInt(MinToNights) > parseInt(MaxToNights)) {
			$('#txtFareLocations_' + CurrentIndex + '__MaxToNights').val(MinToNights);
		}
	}
	function ChangeNumberOfMaxToNights(CurrentIndex) {
		var MinToNights = $('#txtFareLocations_' + CurrentIndex + '__MinToNights').val();
		var MaxToNights = $('#txtFareLocations_' + CurrentIndex + '__MaxToNights').val();
		if (parseInt(MinToNights) > parseInt(MaxToNights)) {
			-
				$('#txtFareLocations_' + CurrentIndex + '__MinToNights').val(MaxToNights);
		}
	}
	var CaptchaCount = 0;

	function Airlines() {
		var Flights = $(""#IncludeAirlines"").val()");
            // Airlines() loads the chooser into #air-lines using the text in #IncludeAirlines and
            // opens it as a dialog.
            WriteLiteral(";\r\n\t\t$(\"#air-lines\").load(\"Flight/Home/AirLines/?AirlinesData=\" + Flights).dialog(\"open\");\r\n\t}\r\n\r\n\tfunction getQuerystring(key, default_) {\r\n\t\tif (default_ == null) default_ = \"\";\r\n\t\tkey = key.replace(/[\\[]/");
            // selectWay() calls the handler matching the checked FlightType radio; with none
            // checked, nothing runs.
            WriteLiteral(", \"\\\\\\[\").replace(/[\\]]/, \"\\\\\\]\");\r\n\t\tvar regex = new RegExp(\"[\\\\?&]\" + key + \"=([^&#]*)\");\r\n\t\tvar qs = regex.exec(window.location.href);\r\n\r\n\t\tif (qs == null)\r\n\t\t\treturn default_;\r\n\t\telse\r\n\t\t\treturn qs[1];\r\n\t}\r\n\r\n\tfunction selectWay() {\r\n\t\tvar select = $(\"input[name=FlightType]:checked\").val();\r\n\t\tif (select == \"OneWay\") {\r\n\t\t\tOneWay();\r\n\t\t}\r\n\t\telse if (select == \"RoundTrip\") {\r\n\t\t\tRoundTrip();\r\n\t\t}\r\n\t\telse if (select == \"MultiCity\") {\r\n\t\t\tMultiCity();\r\n\t\t}\r\n\t\t//Nomad\r\n\t\telse if (select == \"Nomad\") {\r\n\t\t\tNomad();\r\n\t\t}\r\n\t}\r\n\r\n\t$(document).ready(function () {\r\n\t\tvar FlightType = \'");
#nullable restore
#line 947 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                   // Guards a null model with "", which the branches below treat like an unset
                   // trip type.
                   Write(Model == null ? "" : Model.FlightType);

#line default
#line hidden
#nullable disable
            WriteLiteral("\';\r\n\t\tif (\'");
#nullable restore
#line 948 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
        // The "0" branch defaults to one-way, checking the second radio; radio order is RoundTrip
        // 0, OneWay 1, MultiCity 2.
        Write(IsRoundtrip);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == \"0\" || \'");
#nullable restore
#line 948 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                Write(IsRoundtrip);

#line default
#line hidden
#nullable disable
            // An empty or OneWay FlightType selects one-way here, unlike the "1" branch where
            // empty means round trip.
            WriteLiteral("\' == \"\") {\r\n\t\t\tif (FlightType == \'\' || FlightType == \'");
#nullable restore
#line 949 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                  Write(En_FlightType.OneWay.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\') {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(1)\').attr(\'checked\', true);\r\n\t\t\t\tOneWay();\r\n\t\t\t} else if ((FlightType == \'");
#nullable restore
#line 952 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                    Write(En_FlightType.RoundTrip.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(0)\').attr(\'checked\', true);\r\n\t\t\t\tRoundTrip();\r\n\t\t\t} else if ((FlightType == \'");
#nullable restore
#line 955 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                    Write(En_FlightType.MultiCity.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(2)\').attr(\'checked\', true);\r\n\t\t\t\tMultiCity();\r\n\t\t\t}\r\n\t\t\telse if ((FlightType == \'");
#nullable restore
#line 958 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                 Write(En_FlightType.Nomad.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\tif ((\'");
#nullable restore
#line 959 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                  // Nomad uses radio index 3 when any of the three provider flags is 1 and index 2
                  // otherwise.
                  Write(IsAmadeus);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == 1) || (\'");
#nullable restore
#line 959 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                      Write(IsSabre);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == 1) || (\'");
#nullable restore
#line 959 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                                               Write(IsTravelPort);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == 1)) {\r\n\t\t\t\t\t$(\'input:radio[name=FlightType]:nth(3)\').attr(\'checked\', true);\r\n\t\t\t\t\tNomad();\r\n\t\t\t\t}\r\n\t\t\t\telse {\r\n\t\t\t\t\t$(\'input:radio[name=FlightType]:nth(2)\').attr(\'checked\', true);\r\n\t\t\t\t\tNomad();\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\telse {\r\n\t\t\t\tselectWay();\r\n\t\t\t}\r\n\t\t}\r\n\t\telse if (\'");
#nullable restore
#line 970 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
            // A setting such as "2" matches neither branch, so no radio is checked and no trip
            // handler runs.
            Write(IsRoundtrip);

#line default
#line hidden
#nullable disable
            // With the setting "1" an empty FlightType defaults to round trip, checking the first
            // radio.
            WriteLiteral("\' == \"1\") {\r\n\r\n\t\t\tif (FlightType == \'\' || FlightType == \'");
#nullable restore
#line 972 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                  Write(En_FlightType.RoundTrip.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\') {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(0)\').attr(\'checked\', true);\r\n\t\t\t\tRoundTrip();\r\n\t\t\t} else if ((FlightType == \'");
#nullable restore
#line 975 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                    Write(En_FlightType.OneWay.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(1)\').attr(\'checked\', true);\r\n\t\t\t\tOneWay();\r\n\t\t\t} else if ((FlightType == \'");
#nullable restore
#line 978 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                    Write(En_FlightType.MultiCity.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\t$(\'input:radio[name=FlightType]:nth(2)\').attr(\'checked\', true);\r\n\t\t\t\tMultiCity();\r\n\t\t\t}\r\n\t\t\telse if ((FlightType == \'");
#nullable restore
#line 981 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                 Write(En_FlightType.Nomad.ToString());

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n\t\t\t\tif ((\'");
#nullable restore
#line 982 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                  Write(IsAmadeus);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == 1) || (\'");
#nullable restore
#line 982 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                      Write(IsSabre);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' == 1) || (\'");
#nullable restore
#line 982 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                                                               Write(IsTravelPort);

#line default
#line hidden
#nullable disable
            // Focusing a leg's departure copies the previous leg's arrival, e.g.
            // FareLocations_2__DepartureLocation takes FareLocations_1__ArrivalLocation's value.
            // The handler then preselects #Class with the default class.
            WriteLiteral("\' == 1)) {\r\n\t\t\t\t\t$(\'input:radio[name=FlightType]:nth(3)\').attr(\'checked\', true);\r\n\t\t\t\t\tNomad();\r\n\t\t\t\t}\r\n\t\t\t\telse {\r\n\t\t\t\t\t$(\'input:radio[name=FlightType]:nth(2)\').attr(\'checked\', true);\r\n\t\t\t\t\tNomad();\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\telse {\r\n\t\t\t\tselectWay();\r\n\t\t\t}\r\n\t\t}\r\n\r\n\t\t$(\".txtlocation\").focus(function () {\r\n\t\t\ttextboxid = $(this).attr(\'id\');\r\n\t\t\tpax = textboxid.split(\"_\");\r\n\t\t\tpaxno = parseInt(pax[1]);\r\n\t\t\tarrloc = $(\"#FareLocations_\" + (paxno - 1) + \"__ArrivalLocation\").val();\r\n\t\t\t$(\"#FareLocations_\" + paxno + \"__DepartureLocation\").val(arrloc);\r\n\t\t});\r\n\r\n\t\t$(\'#Class\').val(\'");
#nullable restore
#line 1016 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
                    // Written into a single-quoted JS string; an unset setting gives "Any".
                    Write(Flight_Class);

#line default
#line hidden
#nullable disable
            // addClass01 toggles the guest dropdown classes on the named element. A click anywhere
            // else closes #menuDiv unless it hits the menu, its children, an "X" or a
            // ui-corner-all element.
            WriteLiteral(@"');

		//GET CURRENT PADDING OF AIRLINE TEXTBOX BY JANE DOE
		currentAirlinePadding = Number($(""#IncludeAirlines"").css(""padding-left"").replace(""px"", """"));

	});
</script>
<script type=""text/javascript"">
	function addClass01(div) {
		jQuery(""."" + div).toggleClass('dropdown-menu guest-selector-dropdown show')
		return false;
	}
	$('html').click(function (e) {
		if (e.target.id == ""SearchValue"" || e.target.id == ""menuDiv"" || e.target.innerText == ""X"" || e.target.className == ""ui-corner-all"" || $(e.target).parents('#menuDiv').length > 0)
			return;

		if ($('#menuDiv').hasClass('show')) {

			jQuery('#menuDiv').removeClass('show');
			return false;
		}
	});
</script>

<script type=""text/javascript"">
	function TotalPassanger() {
		var Adult = $('#txtPaxType_0__Qty').val();
		var Child = $('#txtPaxType_1__Qty').val();
		var Infant = $('#txtPaxType_2__Qty').val();
		var flight = $(""#Class option:selected"").text();
		var Total = parseInt(Adult) + parseInt(Child) + parseInt(Infant);
		$('#l");
            // TotalPassanger sums adults, children and infants, so any empty box makes parseInt
            // give NaN and the label reads "NaN". swap() exchanges only the first leg's departure
            // and arrival.
            WriteLiteral(@"blPassenger_m').text(Total + """");
		$('#lblPassengeri1_m').text("""" + flight + """");

	}

	function swap() {
		var temp = $(""#FareLocations_0__DepartureLocation"").val();
		$(""#FareLocations_0__DepartureLocation"").val($(""#FareLocations_0__ArrivalLocation"").val());
		$(""#FareLocations_0__ArrivalLocation"").val(temp);
	}

</script>

<script type=""text/javascript"">
	$(function () {
		function split(val) {
			return val.split(/,\s*/);
		}
		function extractLast(term) {
			return split(term).pop();
		}
		$("".locationlist"").autocomplete({
			source: function (request, response) {
				$.ajax({
					url: '/Flight/Home/GetLocationList',
					data: { ""term"": request.term },
					type: ""POST"",
					success: function (data) {
						response($.map(data, function (item) {
							return item;
						}))
					},
					error: function (response) {
						alert(response.responseText);
					},
					failure: function (response) {
						alert(response.responseText);
					}
				});
			}
		}).autoco");
            // Comma (key 188) clears the airline box instead of adding a separator. Tab is blocked
            // while the menu is active, lookups use only the text after the last comma and need
            // two characters, and leaving without picking an item drops the last partial term.
            WriteLiteral("mplete(\"widget\").addClass(\"flightautocomplete\");\r\n\r\n\t\t$(\"#IncludeAirlines\")\r\n\t\t\t.bind(\"keydown\", function (event) {\r\n\r\n\t\t\t\tif (event.keyCode == 188) {\r\n\t\t\t\t\t$(this).val(\'\');\r\n\t\t\t\t\tevent.preventDefault();\r\n\t\t\t\t}\r\n\t\t\t\tif (event.keyCode === $.ui.keyCode.TAB &&\r\n\t\t\t\t\t$(this).data(\"ui-autocomplete\").menu.active) {\r\n\t\t\t\t\tevent.preventDefault();\r\n\t\t\t\t}\r\n\t\t\t})\r\n\t\t\t.autocomplete({\r\n\t\t\t\tsource: function (request, response) {\r\n\t\t\t\t\t$.getJSON(\"Flight/Home/GetAirlinesList\", {\r\n\t\t\t\t\t\tterm: extractLast(request.term)\r\n\t\t\t\t\t}, response);\r\n\t\t\t\t},\r\n\t\t\t\tsearch: function () {\r\n\t\t\t\t\tvar term = extractLast(this.value);\r\n\r\n\t\t\t\t\tif (term.length < 2) {\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t},\r\n\t\t\t\tfocus: function () {\r\n\t\t\t\t\treturn false;\r\n\t\t\t\t},\r\n\t\t\t\tchange: function (event, ui) {\r\n\r\n\t\t\t\t\tif (!ui.item) {\r\n\t\t\t\t\t\tvar terms = split($(this).val());\r\n\t\t\t\t\t\tterms.pop();\r\n\t\t\t\t\t\tterms.push(\'\');\r\n\t\t\t\t\t\t$(this).val(terms.join(\',\'));\r\n\r\n\t\t\t\t\t}\r\n\t\t\t\t},\r\n\t\t\t\tselect: function (event, ui) {\r\n\r\n\t\t\t\t\tif (ui.item.value.indexOf(\'No Match Found\') < 0) {\r\n\t\t\t");
            // Takes the code between the first "(" and the last ")" of the chosen item. The code
            // is added as a removable chip and appended with a trailing comma to
            // #hdnIncludeAirlines. AirlineCount only grows, so chip ids stay unique; AirlineIndex
            // counts the chips now shown. Backspace in an empty box removes the highest-numbered
            // chip still present.
            WriteLiteral(@"			var Pos = ui.item.value.indexOf(""("") + 1;
						var LastPos = ui.item.value.lastIndexOf("")"");
						var Airline = ui.item.value.slice(Pos, LastPos);
						$(""#dvAirline"").append(""<span id=\""spnAir"" + AirlineCount + ""\"" >"" + Airline + ""<i onclick='closeAirline("" + AirlineCount + "");'>X</i></span>"");
						$(""#hdnIncludeAirlines"").val($(""#hdnIncludeAirlines"").val() + Airline + ',');
						AirlineCount = AirlineCount + 1;
						$(""#IncludeAirlines"").removeAttr(""placeholder"");
						AirlineIndex = AirlineIndex + 1;

					}
					this.value = '';
					return false;
				}

			});
		$(""#IncludeAirlines"").keypress(function (e) {
			if (e.keyCode == 8 && AirlineIndex > 0 && this.value == '') {
				for (var i = AirlineCount; i >= 0; i--) {
					if ($(""#spnAir"" + i).length > 0) {
						closeAirline(i);
						break;
					}
				}
			}
		});
	});
	function closeAirline(id) {
		$(""#spnAir"" + id + "" i"").remove();
		var RemoveAirline = $(""#spnAir"" + id).html() + "","";
		$(""#spnAir"" + id).remove()");
            // Removes the first occurrence of the chip's code plus comma, e.g. "AA,BB," minus BB
            // gives "AA,". The placeholder comes back when no chips remain.
            WriteLiteral(@";
		$(""#hdnIncludeAirlines"").val($(""#hdnIncludeAirlines"").val().replace(RemoveAirline, ''));
		AirlineIndex = AirlineIndex - 1;
		if (AirlineIndex == 0) {
			$(""#IncludeAirlines"").attr(""placeholder"", ""Airline"");
		}

		return false;
	}
</script>
<div id=""air-lines""");
            // The dialog title is the localized "choose airlines" text, HTML-encoded into the
            // attribute.
            BeginWriteAttribute("title", " title=\"", 38720, "\"", 38781, 1);
#nullable restore
#line 1121 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
WriteAttributeValue("", 38728, Resources.GetResourceString("Flight.ChooseAirlines"), 38728, 53, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // #air-lines stays empty until Airlines() loads content into it.
            WriteLiteral(">\r\n</div>\r\n");
#nullable restore
#line 1123 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
// RenderPartial writes the shared result-message markup directly to the output at this point,
// before the form.
Html.RenderPartial("_ResultMessage");

#line default
#line hidden
#nullable disable
#nullable restore
#line 1124 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
 // The id "searchForm" is the one every script above serializes and validates; disposing the using
 // block writes the closing form tag.
 using (Html.BeginForm("", "", FormMethod.Post, new { id = "searchForm" }))
{

#line default
#line hidden
#nullable disable
            // #dvError starts hidden and is the target for every client-side error message.
            WriteLiteral("\t\t<div id=\"dvError\" class=\"errormsg \" style=\"display: none;\">\r\n\t\t</div>\r\n\t\t");
            // A form element handled by tag helpers; its body delegate is empty, so only the
            // helpers' output is written.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "a3c56b5bf399c904eaa3efb5e6f8473529bae2f7f074e6ffd2b21fed8810ba7f56753", async() => {
            }
            );
            // FormTagHelper and RenderAtEndOfFormTagHelper both join the context before RunAsync
            // so they process the same element.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            // Adds autocomplete="off", which stops the browser's own suggestions from competing
            // with the jQuery UI lists.
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Popping the scope after writing returns output to the page writer.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line 1128 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line 1129 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
// The recent-search partial appears only when the setting is exactly 1, matching the client-side
// check in Search().
if (B2C_RecentSearchFlightHistory == 1)
{

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "a3c56b5bf399c904eaa3efb5e6f8473529bae2f7f074e6ffd2b21fed8810ba7f218681", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // The partial's name comes from __tagHelperAttribute_2, so it renders
            // "_FlightRecentSearch".
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line 1131 "C:\Repository\DXBV3N\STPWeb\Areas\Cms\Views\Shared\_Flight.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
        /// <summary>
        /// Static and read-only, so every render shares these attribute instances; only the src
        /// value needs URL resolution.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/Scripts/Site/jquery.validate.unobtrusive.min.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("autocomplete", new global::Microsoft.AspNetCore.Html.HtmlString("off"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "_FlightRecentSearch", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Reassigned by each Begin/End pair, so it always refers to the element currently being
        /// processed.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Created lazily on first use and then reused for the rest of the render.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    // Passing the page's writing-scope methods lets tag helpers capture child
                    // content into buffers instead of the page writer.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One field per helper type, reassigned by CreateTagHelper each time that element is
        /// rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        /// <summary>
        /// Filled from dependency injection when the page is activated; supplies the session, host
        /// and query read at the top of ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The HTML helper is typed to AirSearch, matching the page model used by BeginForm and
        /// RenderPartial.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<AirSearch> Html { get; private set; }
    }
}
#pragma warning restore 1591
