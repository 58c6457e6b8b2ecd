/*
 * Exposes two GET actions hidden from API explorer listings: one returns a fixed pair of strings,
 * the other joins client address values from two request headers and the connection's remote IP
 * into one comma-separated string.
 */
using Microsoft.AspNetCore.Mvc;
using STPSessionHelper;
using System;
using System.Collections.Generic;

namespace ZendeFen.Controllers
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class ValuesController : ControllerBase
    {
        //url/api/values/test
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IEnumerable<string> Test()
        {
            return new string[] { "value1", "value2" };
        }

        //url/api/values/GetIpAddress
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public string GetIpAddress()
        {
            string strIpAddress = "";
            string strIpAddressAll = "";

            try
            {
                // With no current context there is nothing to read, so an empty string comes back.
                if (STPSessionHelper.HttpContextHelper.Current == null) return string.Empty;
                if (HttpContextHelper.Current.Request.Headers.ContainsKey("X-Forwarded-STBE"))
                {
                    strIpAddress = (string)HttpContextHelper.Current.Request.Headers["X-Forwarded-STBE"];
                    strIpAddressAll = strIpAddress;
                }
                if (HttpContextHelper.Current.Request.Headers.ContainsKey("REMOTE_ADDR"))
                {
                    strIpAddress = HttpContextHelper.Current.Request.Headers["REMOTE_ADDR"].ToString();
                    strIpAddressAll = strIpAddressAll + "," + strIpAddress;
                }

                // A null RemoteIpAddress throws here, and the catch returns only the header values
                // gathered so far.
                strIpAddress = HttpContextHelper.Current.Request.HttpContext.Connection.RemoteIpAddress.ToString();
                strIpAddressAll = strIpAddressAll + "," + strIpAddress;

            }
            catch (Exception)
            {
            }
            return strIpAddressAll;

        }


    }
}
