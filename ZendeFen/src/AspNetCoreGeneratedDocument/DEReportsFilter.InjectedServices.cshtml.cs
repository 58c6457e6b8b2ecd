/*
 * Adds two Razor-injected service properties to the reports filter view's partial class, giving it
 * the request's HTTP context accessor and a string-typed HTML helper.
 */
#pragma warning disable 1591
namespace AspNetCoreGeneratedDocument
{
    /// <summary>The services Razor injects into the reports filter view (its generated properties).</summary>
    internal sealed partial class Areas_Reports_Views_Home_DEReportsFilter
    {
        /// <summary>
        /// With no initializer, this stays null until injection assigns it through the private
        /// setter.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        /// <summary>
        /// Model expressions from this helper resolve against a string model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<string> Html { get; private set; }
    }
}
#pragma warning restore 1591
