using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel.Report
{
    /// <summary>The filter of the visa details report (VisaSearchRequestBL.FetchVisaDetails).</summary>
    public class RPT_VisaDetail
    {
    }
}
