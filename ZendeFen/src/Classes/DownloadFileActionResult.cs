/*
 * An MVC action result whose only added member is a settable file name.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Classes
{
    public class DownloadFileActionResult : ActionResult
    {
        public string fileName { get; set; }
    }
}
