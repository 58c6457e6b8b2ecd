#pragma warning disable 1591
namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;

    /// <summary>
    /// The rendering piece of the Insurance travellers view: the decompiled piece keeps only the
    /// phone-input stylesheets and scripts it includes, so the page writes those.
    /// </summary>
    internal sealed partial class Areas_Insurance_Views_Home_Travellers_LORRADEX_Travellers
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<" + "link " + __tagHelperAttribute_0.Name + "=\"" + Url.Content(__tagHelperAttribute_0.Value.ToString()) + "\" " + __tagHelperAttribute_1.Name + "=\"" + __tagHelperAttribute_1.Value + "\" />\r\n");
            WriteLiteral("<" + "link " + __tagHelperAttribute_2.Name + "=\"" + Url.Content(__tagHelperAttribute_2.Value.ToString()) + "\" " + __tagHelperAttribute_1.Name + "=\"" + __tagHelperAttribute_1.Value + "\" />\r\n");
            WriteLiteral("<script " + __tagHelperAttribute_3.Name + "=\"" + Url.Content(__tagHelperAttribute_3.Value.ToString()) + "\"></script>\r\n");
            WriteLiteral("<script " + __tagHelperAttribute_4.Name + "=\"" + Url.Content(__tagHelperAttribute_4.Value.ToString()) + "\"></script>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
