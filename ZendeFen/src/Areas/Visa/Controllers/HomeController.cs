/*
 * Adds card charges and an extra service fee for a module and page through CommonBL, then fills
 * ViewBag with title, gender, country, dialling-code and payment-gateway lists and returns the
 * "_AddSubAgentFee" partial from "Travellers". The partial gets a null model, so it reads its data
 * from ViewBag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using VALDEDOR;
using TalviNex;
using ZendeFen.Classes;
using ObbeMex;
using SessionHelper = STPSessionHelper.SessionHelper;

namespace ZendeFen.Areas.Visa.Controllers;

[Area("Visa")]
public partial class HomeController : BaseController
{
    public ActionResult AddBankChargesInServiceFee(string Module, string Page, bool IsRetriveNTicketing, decimal NetCCAmount, decimal CardCharges, decimal ExtraServiceFee)
    {
        try
        {
            // The last two arguments are passed as empty strings.
            bool IsDone = CommonBL.AddBankChargesInServiceFee(Module,Page, IsRetriveNTicketing, NetCCAmount, CardCharges, ExtraServiceFee, "", "");
        }
        catch (Exception ex)
        {
            // Any exception from the business layer is rethrown, so no view data is built when
            // adding the charges fails.
            throw ex;
        }

        List<SelectListItem> _title = new List<SelectListItem>();
        List<string> list = new List<string>();

        list = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
        // Each enum name is both the option value and the suffix of its resource key; a name "MR"
        // would be shown via "Common.Title.MR".
        _title = list.Select(s => new SelectListItem
        {
            Text = Resources.GetResourceString("Common.Title." + s),
            Value = s
        }).ToList();

       // An empty setting counts as 0, and any value but 1 keeps "DR" as the last title option.
       int RemoveTitleDr= Convert.ToInt32(String.IsNullOrEmpty(Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : Shared.Value("Misc_RemoveDrfromTitle").ToString());
        if (RemoveTitleDr != 1)
        {
            _title.Add(new SelectListItem { Text = Resources.GetResourceString("Common.Title.DR"), Value = "DR" });
        }

        ViewBag.Title = _title;
        ViewBag.Gender = Enum.GetNames(typeof(En_Gender));
        ViewBag.Country = CommonBL.Fetch_Country(OBVATOStaticData.ST_Language_English_Id);
        ViewBag.CountryISDList = GetCountryIsd_Code();
        GetPaymentGateway();

        TalviNex.Visa.PassengerDetailsRequest _PaxQuoteUser = SessionHelper.GetObjectFromJson<TalviNex.Visa.PassengerDetailsRequest>(En_Session.PaxQuoteUser.ToString());

        // Both sides are lowered, so the module match ignores case.
        if (Module.ToLower() == En_STP_Module.VISA.ToString().ToLower())
        {
            return RenderPartialView("Travellers", "_AddSubAgentFee", null);
        }
        else
        {
            return RenderPartialView("Travellers", "_AddSubAgentFee", null);
        }
    }
}
