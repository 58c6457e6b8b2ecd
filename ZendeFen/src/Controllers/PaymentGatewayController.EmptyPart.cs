using e24PaymentPipeLib;
using Hangfire.Server;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using MELTAFEN.Models;
using TalviNex;
using ZendeFen.Classes;
using ObbeMex;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using En_Language = TalviNex.En_Language;
using En_STP_Module = TalviNex.En_STP_Module;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController : BaseController
    {
    }
}
