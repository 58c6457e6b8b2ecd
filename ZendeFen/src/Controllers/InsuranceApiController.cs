/*
 * Returns the list of insurance countries of residence for a language, posted as form data. The
 * action first checks a shared configuration flag that can switch the whole insurance API off. If
 * the API is enabled, it resolves the language id and queries VALDEDOR.CommonBL. Every outcome is
 * wrapped in an InsuranceCommonResultApiModel envelope with success flag, status code and error
 * list.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using MELTAFEN.Models;
using System.Collections.Generic;
using static ZendeFen.Models.HotelApiModel;
using static ZendeFen.Models.InsuranceApiModel;

namespace ZendeFen.Controllers
{
    /// <summary>
    /// Attribute routing with token replacement maps this action to
    /// api/InsuranceApi/GetCountryResidence.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class InsuranceApiController : ControllerBase
    {
        /// <summary>
        /// Fetch Country Residence
        /// </summary>
        /// <param name="model">LanguageId</param>
        [AllowAnonymous]
        [HttpPost, Consumes("application/x-www-form-urlencoded")]

        public IActionResult GetCountryResidence([FromForm] CommonReqFilterModel model)
        {
            Dictionary<string, object> pairs = new Dictionary<string, object>();
            InsuranceCommonResultApiModel responseResult = new InsuranceCommonResultApiModel();
            // Only the exact value "1" disables the API; a missing, empty or any other value lets
            // the lookup run.
            if (!string.IsNullOrEmpty(ObbeMex.Shared.Value("WebService_DisableInsuranceApi")) && ObbeMex.Shared.Value("WebService_DisableInsuranceApi") == "1")
            {
                Dictionary<string, object> notfoundpairs = new Dictionary<string, object>();
                responseResult.IsSuccess = false;
                // Status 108 is shared with the empty-result branch below, so callers must read
                // ErrorMessage to tell the two apart.
                responseResult.StatusCode = 108;
                responseResult.Errors = new List<object>();
                notfoundpairs.Add("ErrorMessage", "InsuranceApi is disable, Please contact administrator.");
                responseResult.Errors.Add(notfoundpairs);
            }

            else
            {
                // A missing model or a LanguageId of zero or less falls back to 1; for example 0
                // becomes 1, while 3 stays 3.
                int languageId = 0;
                if(model == null)
                {
                    languageId = 1;
                }
                else
                {
                    languageId = model.LanguageId<=0?1:model.LanguageId;
                }
                
                var countryResidence = VALDEDOR.CommonBL.FetchInsuranceCountry(languageId);
                // A null list and an empty list are both reported as an invalid request rather
                // than as a successful empty result.
                if (countryResidence != null && countryResidence.Count > 0)
                {
                    pairs.Add("CountryResidence", countryResidence);
                    responseResult.IsSuccess = true;
                    responseResult.StatusCode = 101;
                    responseResult.Errors = new List<object>();
                    responseResult.Response = pairs;
                }
                else
                {
                    Dictionary<string, object> notfoundpairs = new Dictionary<string, object>();
                    responseResult.IsSuccess = false;
                    responseResult.StatusCode = 108;
                    responseResult.Errors = new List<object>();
                    notfoundpairs.Add("ErrorMessage", "Invalid request.");
                    responseResult.Errors.Add(notfoundpairs);
                }
            }
            // The response is HTTP 200 in every branch, so clients must check IsSuccess and
            // StatusCode in the body.
            return Ok(responseResult);
        }
    }
}
