using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using TalviNex;
using TalviNex.Visa;
using VALDEDOR;
using VALDEDOR.Visa;

namespace ZendeFen.Areas.Visa.Controllers;

public partial class HomeController
{
    [NonAction]
    public void InitializeController(HttpContext context)
    {
        this.ControllerContext.HttpContext = context;
    }

    /// <summary>
    /// Starts a visa booking for the request: one price line per passenger type when the request
    /// brings none, the search saved (SearchId), the service fees applied and the request kept in
    /// session for the traveller and booking steps; "Success", or the reason it failed.
    /// </summary>
    public string Search(Visa_Search_RQ objVisa_Search_RQ)
    {
        try
        {
            if (objVisa_Search_RQ.VisaPriceInfos == null || objVisa_Search_RQ.VisaPriceInfos.Count == 0)
            {
                objVisa_Search_RQ.VisaPriceInfos = new List<VisaPriceInfo>();
                if (objVisa_Search_RQ.NumberOfAdult > 0)
                {
                    objVisa_Search_RQ.VisaPriceInfos.Add(new VisaPriceInfo { Type = En_PaxType.ADULT, PaxQty = objVisa_Search_RQ.NumberOfAdult });
                }
                if (objVisa_Search_RQ.NumberOfChild > 0)
                {
                    objVisa_Search_RQ.VisaPriceInfos.Add(new VisaPriceInfo { Type = En_PaxType.CHILD, PaxQty = objVisa_Search_RQ.NumberOfChild });
                }
            }
            CommonSearchDetailsBL.InsertVisaSearchDetails(objVisa_Search_RQ);
            if (HttpContext.Session.GetString(En_Session.SearchDetailsFound.ToString()) != "true")
            {
                return "Search details not saved";
            }
            objVisa_Search_RQ = VisaServiceBL.ApplyVisaServiceFee(objVisa_Search_RQ, objVisa_Search_RQ.CountryOfNationality);
            SessionHelper.SetObjectAsJson(En_Session.Visa_Search_RQ.ToString(), objVisa_Search_RQ);
            return "Success";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }
}
