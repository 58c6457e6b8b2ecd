using System;

namespace TalviNex.SabreWebservices.Air
{
    /// <summary>
    /// Custom class VendorRemark: a supplier remark kept in the session under "VendorRemark".
    /// </summary>
    [Serializable]
    public partial class VendorRemark
    {
    }
}
