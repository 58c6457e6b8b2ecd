/*
 * Renders the payment confirmation waiting page, whose model is a payment type string.
 * ExecuteAsync writes a script that runs when the DOM is ready: it moves the browser forward in
 * history, hides dialog title bars and blocks the page. The script then posts the TempData
 * PaymentSuccess value and the model to the ConfirmationProcessing action and, in its success
 * callback, sends the browser to the Index action. The page also registers a SiteSteps section
 * holding the _SiteHotelSteps partial and writes a hidden loading panel. The helper properties at
 * the end are set by the view activator before ExecuteAsync runs, so Url and Html are ready when
 * the markup is written.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_PaymentRequest_Views_Home_Confirmation_ConfirmationWaiting), "mvc.1.0.view", "/Areas/PaymentRequest/Views/Home/Confirmation/ConfirmationWaiting.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    #line 6 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"

    #line default
    #line hidden
    #line 1 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
    using VALDEDOR;

    #line default
    #line hidden
    #line 5 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"

    #line default
    #line hidden
    #line 4 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
    using TalviNex;

    #line default
    #line hidden
    #line 3 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"

    #line default
    #line hidden
    #line 2 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"

    #line default
    #line hidden
    #line 7 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// The Identifier metadata and the assembly attribute above carry the same view path, which
    /// ties this class to that view.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/PaymentRequest/Views/Home/Confirmation/ConfirmationWaiting.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_PaymentRequest_Views_Home_Confirmation_ConfirmationWaiting : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup top to bottom, so the script text has to be split exactly around the
        /// two inserted values for the quotes to line up.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // history.forward runs both while the script is parsed and again on ready, moving the
            // user to the next history entry if there is one. block with a null message covers the
            // body with an overlay that shows no text.
            WriteLiteral("<script type=\"text/javascript\">\r\n    window.history.forward();\r\n    function noBack() { window.history.forward(); }\r\n    $(document).ready(function () {\r\n        noBack();        \r\n        $(\".ui-dialog-titlebar\").hide();\r\n        $(\'body\').block({ message: null });\r\n        $.post(\"/PaymentRequest/Home/ConfirmationProcessing\", { PaymentSuccess: \'");
#nullable restore
#line 24 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
                                     // Write HTML-encodes the value, which sits between single
                                     // quotes in the script. A missing TempData entry writes
                                     // nothing, so PaymentSuccess is posted as an empty string.
                                     Write(TempData["PaymentSuccess"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("\', paymentType: \'");
#nullable restore
#line 24 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
                                                                                            // The string model is posted as paymentType.
                                                                                            Write(Model);

#line default
#line hidden
#nullable disable
            // The callback runs only when the post succeeds and ignores the returned data. If the
            // post fails, no redirect happens and the body stays blocked.
            WriteLiteral(@"' },
            function (data) { window.location = ""/PaymentRequest/Home/Index""; }
        );
    });
</script> 
");
            // DefineSection only registers the delegate. The SiteSteps markup appears wherever the
            // layout renders that section, not at this point, and defining the same section name
            // twice throws.
            DefineSection("SiteSteps", async() => {
                WriteLiteral("\r\n    ");
#nullable restore
#line 430 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
// Html.Partial renders _SiteHotelSteps with this page's model and ViewData.
Write(Html.Partial("_SiteHotelSteps"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n");
            }
            );
            // The loading panel is written hidden by display: none and carries the id
            // loading-panel for script to target.
            WriteLiteral(@"<link href=""https://fonts.googleapis.com/css?family=Rationale"" rel=""stylesheet"" type=""text/css"" />

<div id=""loading-panel"" title=""Searching.."" style=""display: none;"">
    <div class=""form loadinnghotelbackgrd"">
        <div class=""loading-left l"">
            <p>
                <img");
            // The arguments are offsets into the view text plus the value count. For example, the
            // value starts at 914 and is 55 characters long, and 914 + 55 = 969 is the offset of
            // the closing quote.
            BeginWriteAttribute("src", " src=\"", 908, "\"", 969, 1);
#nullable restore
#line 436 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
// Url.Content replaces the leading ~ with the application base path, so an app at the site root
// gets /Content/Site/images/hotel_loading.png. Passing false marks the value as non-literal, so it
// is HTML-encoded.
WriteAttributeValue("", 914, Url.Content("~/Content/Site/images/hotel_loading.png"), 914, 55, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // A value count of zero still writes the prefix and suffix, so this renders alt="".
            // The class attribute below behaves the same way.
            BeginWriteAttribute("alt", " alt=\"", 970, "\"", 976, 0);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 977, "\"", 985, 0);
            EndWriteAttribute();
            WriteLiteral(" /></p>\r\n            <h3>\r\n                <img");
            // The prefix keeps the two spaces from the markup. Here the value starts at 1040 and
            // is 48 characters long, ending at 1088, the offset of the closing quote.
            BeginWriteAttribute("src", "  src=\"", 1033, "\"", 1088, 1);
#nullable restore
#line 438 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
WriteAttributeValue("", 1040, Url.Content("~/Content/Site/images/syvetix.gif"), 1040, 48, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 1089, "\"", 1095, 0);
            EndWriteAttribute();
            WriteLiteral(@" /></h3>
        </div>
       <div class=""loading-right l"">
            <div class=""form-row"">
                <div class=""form-label"">
                 <div  style=""min-height:70px"">&nbsp;</div>
                    <span class=""loading-text l"">");
#nullable restore
#line 443 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
                                            // Looks up the text for the Common.RequestProcessing
                                            // key and HTML-encodes it into the span.
                                            Write(TalviNex.Resources.GetResourceString("Common.RequestProcessing"));

#line default
#line hidden
#nullable disable
            WriteLiteral(" </span><span class=\"l\"><img");
            BeginWriteAttribute("src", " src=\"", 1432, "\"", 1487, 1);
#nullable restore
#line 443 "E:\WSProjectsVS2012\SYNOFEN\PaymentRequest\Areas\PaymentRequest\Views\Home\Confirmation\ConfirmationWaiting.cshtml"
// Same offset pattern as above: 1438 + 49 = 1487, the offset of the closing quote.
WriteAttributeValue("", 1438, Url.Content("~/Content/Site/images/loading.gif"), 1438, 49, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 1488, "\"", 1494, 0);
            EndWriteAttribute();
            WriteLiteral(@" /></span>
                    <div class=""c"">
                    </div>
                </div>
            </div>
        </div>
        <div class=""c"">
        </div>
    </div>
</div>
");
        }
        #pragma warning restore 1998
#nullable restore
        /// <summary>
        /// Each RazorInject property is set by the view activator after the page is constructed.
        /// The default! initializer only keeps the non-null declaration valid until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor HttpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// Html is typed to string because the page model is a string, matching
        /// RazorPage&lt;string&gt;.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<string> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
