/*
 * Reads the vendor remark list stored as JSON in the current HTTP session, returning an empty list
 * when none is stored.
 */
using Microsoft.AspNetCore.Http;
using VALDEDOR.WebService;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;
using System.Collections.Generic;
using System.Text;

namespace VALDEDOR.Air
{
    public static class AirVendorRemark
    {
        public static List<VendorRemark> Get_Vendor_Remarks()
        {
            List<VendorRemark> ls_VendorRemark = new List<VendorRemark>();
            // When the session key is absent, the JSON reader is skipped and the new empty list is
            // returned.
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString("VendorRemark") != null)
                ls_VendorRemark = STPSessionHelper.SessionHelper.GetObjectFromJson<List<VendorRemark>>("VendorRemark");
            return ls_VendorRemark;
        }
    }
}
