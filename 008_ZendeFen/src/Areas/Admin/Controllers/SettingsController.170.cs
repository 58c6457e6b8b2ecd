using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        /// <summary>
        /// Stores the posted organization structure on the company's portal settings row.
        /// </summary>
        private void OrganizationStructure(TalviNex.AdminModel.PortalSettings objPortalSettings)
        {
            MELTAFEN.Models.PortalSettings existingDetails = VALDEDOR.PortalSettingsBL.FetchPortalSettingById(objPortalSettings.CompanyId);
            existingDetails.OrganizationStructure = objPortalSettings.OrganizationStructure;
            VALDEDOR.PortalSettingsBL.Edit(existingDetails);
        }
    }
}
