using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Linq;

namespace VALDEDOR.VCC
{
    /// <summary>The virtual-card request records (VCCRequestMaster).</summary>
    public static partial class VCCRequestBL
    {
        /// <summary>The VCC request with the given id; null when there is none.</summary>
        public static VCCRequestMaster FetchVCCRequestMasterById(int VCCRequestId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    return context.VCCRequestMaster.Where(t => t.VCCRequestId == VCCRequestId).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                ZentaVik.Log.Error($"Error in FetchVCCRequestMasterById VCCRequestId {VCCRequestId}", ex);
                throw;
            }
        }
    }
}
