/*
 * Renders a sign-in form bound to LogOnModel: an e-mail box for UserName with its validation
 * message, a password box for Password, and a button that calls the page script LogIn rather than
 * posting. ExecuteAsync writes fixed markup and dynamic values in strict document order, so each
 * Write must stay between the literals that open and close its element. Captions come from
 * Resources.GetResourceString by key.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Areas_Hotel_Views_Home_Account__Login), "mvc.1.0.view", "/Areas/Hotel/Views/Home/Account/_Login.cshtml")]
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
    #line 6 "ElnoBex/Site/Areas/Hotel/Views/Home/Account/_Login.cshtml"
using TalviNex;

#line default
#line hidden
    #nullable restore
    /// <summary>
    /// The Identifier value repeats the view path from the assembly-level RazorCompiledItem
    /// attribute, and the view engine uses that path to pick this class.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Hotel/Views/Home/Account/_Login.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Hotel_Views_Home_Account__Login : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ZendeFen.Models.LogOnModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing is awaited, so the task is already complete on return, which is why warning 1998
        /// is switched off around it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n<div class=\"box-n\">\r\n    <div class=\"contact-forgot c\" id=\"login-box\">\r\n        <h2>\r\n            ");
            // Write with a string HTML-encodes it, so markup inside a resource value appears as
            // text.
            Write(Resources.GetResourceString("Common.Login.ExistingUser"));
            WriteLiteral("\r\n        </h2>\r\n        <div class=\"contct-box\">\r\n            <div class=\"contact-row\">\r\n                <div>\r\n                    <span class=\"red\">");
            Write(Resources.GetResourceString("Common.SignInInfo"));
            // The failure box is written empty and hidden with display: none, and nothing in this
            // page fills or reveals it.
            WriteLiteral("</span>\r\n                </div>\r\n                <div class=\"c\">\r\n                </div>\r\n            </div>\r\n            <div class=\"contact-row1\">\r\n                <div id=\"dvLogInFailure\" class=\"errormsg\" style=\"display: none;\">\r\n                </div>\r\n                <div class=\"grid_3 text1\">\r\n                    <div class=\"form-label\">\r\n                        ");
            Write(Resources.GetResourceString("Common.Email"));
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-input\">\r\n                        ");
            // The id in the attribute object replaces the one TextBoxFor would derive from
            // UserName, while the name stays UserName so model binding still matches.
            Write(Html.TextBoxFor(model => model.UserName, new { @class = "in in1", id = "TravellersUserName" }));
            WriteLiteral("\r\n                    ");
            Write(Html.ValidationMessageFor(model => model.UserName));
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div class=\"grid_3 text1\">\r\n                <div class=\"form-label\">\r\n                    ");
            Write(Resources.GetResourceString("Common.Password"));
            WriteLiteral("\r\n                </div>\r\n                <div class=\"form-input\">");
            Write(Html.PasswordFor(m => m.Password, new { @class = "in in1", id = "TravellersPassword" }));
            WriteLiteral("</div>\r\n            </div>\r\n            <div class=\"text1 l  text1-rtl\">\r\n                <div class=\"form-label\">\r\n                    &nbsp;\r\n                </div>\r\n                <div class=\"form-input\">\r\n                    <input");
            // With no value parts, the prefix and suffix are written as they stand, giving the
            // button an empty name attribute.
            BeginWriteAttribute("name", " name=\"", 1679, "\"", 1686, 0);
            EndWriteAttribute();
            WriteLiteral(" type=\"button\" class=\"gray-small\"");
            // With one value part, a null caption from GetResourceString drops the whole value
            // attribute; otherwise the false flag makes the caption HTML-encoded.
            BeginWriteAttribute("value", " value=\"", 1720, "\"", 1773, 1);
            WriteAttributeValue("", 1728, Resources.GetResourceString("Common.SignIn"), 1728, 45, false);
            EndWriteAttribute();
            // Type button means a click never submits an enclosing form, and LogIn's return value
            // goes back to the browser as the handler result.
            WriteLiteral(" onclick=\"return LogIn($(this));\">\r\n                </div>\r\n            </div>\r\n            <div class=\"c\">\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"c\">\r\n    </div>\r\n</div>\r\n</div>");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Each RazorInject property is set by the view activator before ExecuteAsync runs;
        /// default! only quiets nullable warnings until then.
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<ZendeFen.Models.LogOnModel> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
