/*
 * Returns, without authentication, the exchange-rate rows for a currency, merging rows where it is
 * the source with rows where it is the target, optionally narrowed to one target, as source,
 * target, rate and a dd/MM/yyyy date.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using ZendeFen.Models;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Controllers
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class CurrencyConverterController : ControllerBase
    {
        [HttpGet]
        [AllowAnonymous]
        public ActionResult GetCurrencyExchangeRate([FromQuery]CurrencyConversionRequestModel currencyConversionRequest)
        {
            try
            {
                //Check configvalue exists or not.
                string AccessToken = string.IsNullOrEmpty(Shared.Value("BackOffice_AccessCode")) ? "" : Shared.Value("BackOffice_AccessCode");
                // FromCurrency is required; ToCurrency is optional and only narrows the result
                // later.
                if (string.IsNullOrEmpty(currencyConversionRequest.FromCurrency))
                {
                    return BadRequest("From Currency not provided.");
                }
                var getexchangerateslist = VALDEDOR.CurrencyMasterBL.FetchAll();
                // Source match ignores case, so usd keeps rows whose FromCurrency is USD.
                getexchangerateslist = getexchangerateslist.Where(x => x.FromCurrency.ToLower() == currencyConversionRequest.FromCurrency.ToLower()).ToList();

                List<MELTAFEN.Models.CurrencyMaster> getReverseExchangeRateslist = new List<MELTAFEN.Models.CurrencyMaster>();
                var getexchangerateslist1 = VALDEDOR.CurrencyMasterBL.FetchAll();
                // This target match compares exactly, so usd would not match USD; these reverse
                // rows follow the forward rows.
                getReverseExchangeRateslist = getexchangerateslist1.Where(x => x.ToCurrency == currencyConversionRequest.FromCurrency).ToList();
                getexchangerateslist.AddRange(getReverseExchangeRateslist);
                if (!string.IsNullOrEmpty(currencyConversionRequest.ToCurrency))
                {
                    // A reverse row survives only when the requested ToCurrency equals its target,
                    // the FromCurrency itself.
                    getexchangerateslist = getexchangerateslist.Where(x => x.ToCurrency == currencyConversionRequest.ToCurrency).ToList();
                }

                var exchangeslist = getexchangerateslist.Select(x => new { x.FromCurrency, x.ToCurrency, x.Rate, performeddate = Convert.ToDateTime(x.performeddate).ToString("dd/MM/yyyy") }).ToList();
                return Ok(exchangeslist);
            }
            catch (Exception exc)
            {
                // Any failure, such as a performeddate Convert.ToDateTime cannot convert, yields
                // 400 with the message.
                return BadRequest(exc.Message);
            }
        }


    }
}
