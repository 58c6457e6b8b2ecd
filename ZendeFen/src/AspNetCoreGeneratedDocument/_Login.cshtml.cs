/*
 * Renders the sign-in block for LogOnModel in a grid and alert layout: a hidden failure alert, an
 * e-mail input bound to UserName with its validation message, a password input bound to Password,
 * and a button that hands control to the page script LogIn. ExecuteAsync emits the markup top to
 * bottom, interleaving literal HTML with encoded resource captions and helper output. The
 * RazorInject properties it relies on are assigned before it runs.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Hotel_Views_Home_Account_LORRADEX__Login), "mvc.1.0.view", "/Areas/Hotel/Views/Home/Account/LORRADEX/_Login.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #nullable enable
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Http;
    
    #line (1,8)-(1,20) "Areas/Hotel/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

    
    #line default
    #line hidden
    #line 6 "ElnoBex/Site/Areas/Hotel/Views/Home/Account/LORRADEX/_Login.cshtml"
using TalviNex;

#line default
#line hidden
    #nullable restore
    /// <summary>
    /// Identifier ties this class to the LORRADEX view path named in the assembly attribute above,
    /// keeping it apart from the other _Login view with the same file name.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Hotel/Views/Home/Account/LORRADEX/_Login.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Hotel_Views_Home_Account_LORRADEX__Login : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ZendeFen.Models.LogOnModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// No await occurs, so the work is synchronous and the returned task is already finished.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("<div class=\"existing-traveler-details\" id=\"login-box\">\r\n    <h1>\r\n        ");
            Write(Resources.GetResourceString("Common.Login.ExistingUser"));
            WriteLiteral("</h1>\r\n    <div class=\"traveler-form\">\r\n        <p style=\"color: #990000;\">\r\n            ");
            Write(Resources.GetResourceString("Common.SignInInfo"));
            // The alert is written empty and hidden by inline display: none, and this page never
            // fills it.
            WriteLiteral("\r\n        </p>\r\n        <div class=\"form-group1\">\r\n            <div class=\"row\">\r\n                <div role=\"alert\" class=\"alert alert-danger alert-dismissible fade\" id=\"dvLogInFailure\"\r\n                    style=\"display: none;\">\r\n                </div>\r\n            </div>\r\n            <div class=\"row\">\r\n                <div class=\"col-xs-12 col-sm-3 col-md-3\">\r\n                    <div class=\"label\">\r\n                        <label>\r\n                            ");
            // Labels here go through GetResourceStringMandatory with true and "B2B" rather than
            // GetResourceString, and Write HTML-encodes the result.
            Write(Resources.GetResourceStringMandatory("Common.Email", true, "B2B"));
            WriteLiteral("\r\n                        </label>\r\n                    </div>\r\n                    <div class=\"input\">\r\n                        ");
            // The explicit id TravellersUserName overrides the id derived from UserName, while the
            // name attribute remains UserName, so posted values still bind.
            Write(Html.TextBoxFor(model => model.UserName, new { @class = "form-control", id = "TravellersUserName" }));
            WriteLiteral("\r\n                        ");
            Write(Html.ValidationMessageFor(model => model.UserName));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div class=\"col-xs-12 col-sm-3 col-md-3\">\r\n                    <div class=\"label\">\r\n                        <label>\r\n                            ");
            Write(Resources.GetResourceStringMandatory("Common.Password", true, "B2B"));
            WriteLiteral("\r\n                        </label>\r\n                    </div>\r\n                    <div class=\"input\">\r\n                        ");
            // PasswordFor writes no value attribute from the model, so re-rendering the view
            // leaves the box empty.
            Write(Html.PasswordFor(m => m.Password, new { @class = "form-control", id = "TravellersPassword" }));
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div class=\"col-xs-12 col-sm-1 col-md-1\">\r\n                    <div class=\"label\">\r\n                        <label>\r\n                            &nbsp;</label></div>\r\n                    <div class=\"input\">\r\n                        <input");
            // Zero value parts make the prefix and suffix print as they are, so the button carries
            // an empty name attribute.
            BeginWriteAttribute("name", " name=\"", 1980, "\"", 1987, 0);
            EndWriteAttribute();
            WriteLiteral(" type=\"button\" class=\"btn-red\"");
            // If the SignIn caption is null, the single-part value attribute is left out entirely;
            // otherwise the false flag makes it HTML-encoded.
            BeginWriteAttribute("value", " value=\"", 2018, "\"", 2071, 1);
            WriteAttributeValue("", 2026, Resources.GetResourceString("Common.SignIn"), 2026, 45, false);
            EndWriteAttribute();
            // Being type button, the control never submits a form itself, and sign-in happens only
            // through what LogIn does with the clicked element.
            WriteLiteral(" onclick=\"return LogIn($(this));\" />\r\n                    </div>\r\n                </div>\r\n                <div class=\"c\">\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// RazorInject properties are assigned by the view activator before ExecuteAsync, and the
        /// default! initializer only silences nullable warnings.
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
        /// Html is typed to LogOnModel, which is what lets the lambdas above, such as m =&gt;
        /// m.Password, compile against its members.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<ZendeFen.Models.LogOnModel> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
