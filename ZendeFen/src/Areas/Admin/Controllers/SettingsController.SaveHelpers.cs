using System.Data;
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

        /// <summary>
        /// Stores one supplier-wise location rule per row of the uploaded sheet (SourceCode,
        /// DestinationCode in ds's first table), each with the rule settings of objSupplierLocation.
        /// "Success" when every row is stored, else the first failure's message.
        /// </summary>
        private string SupplierWiseLocationModel(DataSet ds, MELTAFEN.Models.SupplierWiseLocationDetail objSupplierLocation)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                try
                {
                    VALDEDOR.SupplierLocationBL.Add(new MELTAFEN.Models.SupplierWiseLocationDetail
                    {
                        ServiceType = objSupplierLocation.ServiceType,
                        Supplier = objSupplierLocation.Supplier,
                        AppliedTo_Type = objSupplierLocation.AppliedTo_Type,
                        AppliedTo_List = objSupplierLocation.AppliedTo_List,
                        Airline = objSupplierLocation.Airline,
                        IsAllow = objSupplierLocation.IsAllow,
                        IsActive = true,
                        Origin = row["SourceCode"].ToString(),
                        Destination = row["DestinationCode"].ToString()
                    });
                }
                catch (System.Exception ex)
                {
                    return ex.Message;
                }
            }
            return "Success";
        }

        /// <summary>Clears the stored Pobeda routes before a new schedule is imported.</summary>
        private void DeleteSupplierData_Pobeda()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                db.Sp_DeleteSupplierData_Pobeda();
            }
        }

        /// <summary>Removes the Pobeda routes the import left not allowed (Sp_DeleteISAllowData_Pobeda).</summary>
        private void DeleteISAllowData_Pobeda()
        {
            ObbeMex.Air.TravelFusion.TravelFusionUtility.ExecuteDataTable("Sp_DeleteISAllowData_Pobeda", CommandType.StoredProcedure, null);
        }

        /// <summary>Limits the displayed Pobeda routes after an import.</summary>
        private void LimitedDisplayData_Pobeda()
        {
            using (var db = new MELTAFEN.Data.STPEntities())
            {
                db.Sp_LimitedDisplay_Pobeda();
            }
        }
    }
}
