/*
 * Loads the English-language portal settings record and copies its feature switches, per-product
 * call and booking limits, and B2C visibility flags into ViewBag, then renders the partial view
 * for the "other" settings section. It only reads settings and writes nothing back.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class SettingsController : AdminBaseController
    {
        #region Other Settings

        public ActionResult PortalSettingOther()
        {
            // The English language id is hard-coded, so the values shown come from the English row
            // whatever language the admin is using.
            vw_PortalSettings model = PortalSettingsBL.FetchPortalSettingByLanguageId(OBVATOStaticData.ST_Language_English_Id);

            // The partial reads these values by ViewBag key, not from a typed model, so a key
            // renamed here must also be renamed in the view.
            ViewBag.Air_IsApply_ChangeAAA = model.Air_IsApply_ChangeAAA;
            ViewBag.Air_Is_CERT_Mode = model.Air_Is_CERT_Mode;
            ViewBag.Is_SMS_Verification_Required = model.Is_SMS_Verification_Required;
            ViewBag.Hotel_Is_Apply_SF_From_ResultPage = model.Hotel_Is_Apply_SF_From_ResultPage;
            ViewBag.Flight_IsHide = model.Flight_IsHide;
            ViewBag.Car_IsHide = model.Car_IsHide;
            ViewBag.Hotel_IsHide = model.Hotel_IsHide;
            ViewBag.Insurance_IsHide = model.Insurance_IsHide;
            ViewBag.Visa_IsHide = model.Visa_IsHide;
            ViewBag.Corporate_IsActive = model.Corporate_IsActive;
            ViewBag.Subagency_IsActive = model.Subagency_IsActive;
            ViewBag.TC_IsActive = model.TC_IsActive;
            ViewBag.MultiLanguage_IsActive = model.MultiLanguage_IsActive;

            // These per-product limits cover service calls, bookings and insurance policies.
            ViewBag.Air_NoOfServiceCall_Allowed = model.Air_NoOfServiceCall_Allowed;
            ViewBag.Hotel_NoOfServiceCall_Allowed = model.Hotel_NoOfServiceCall_Allowed;
            ViewBag.Ins_NoOfServiceCall_Allowed = model.Ins_NoOfServiceCall_Allowed;
            ViewBag.Air_NoOfBookings_Allowed = model.Air_NoOfBookings_Allowed;
            ViewBag.Hotel_NoOfBookings_Allowed = model.Hotel_NoOfBookings_Allowed;
            ViewBag.Ins_NoOfPolicies_Allowed = model.Ins_NoOfPolicies_Allowed;

            ViewBag.Air_MaxAttempt_For_IssueTicket = model.Air_MaxAttempt_For_IssueTicket;

            ViewBag.AppIsB2C = model.AppIsB2C;
            // The ViewBag key differs from the model property name, and the view must use the key.
            ViewBag.BccEmailID = model.BCC_EmailID;
            // These are the B2C hide flags, kept apart from the product hide flags above.
            ViewBag.Flight_IsHideB2C = model.Flight_IsHideB2C;
            ViewBag.Hotel_IsHideB2C = model.Hotel_IsHideB2C;
            ViewBag.Insurance_IsHideB2C = model.Insurance_IsHideB2C;
            ViewBag.Visa_IsHideB2C = model.Visa_IsHideB2C;
            ViewBag.Car_IsHideB2C = model.Car_IsHideB2C;
            
            // No model is passed, so the view depends only on the ViewBag entries set above.
            return PartialView("PortalSettings/_PortalSettings_Other");
        }

        #endregion

    }
}
