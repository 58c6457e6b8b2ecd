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
using AirlineMaster = MELTAFEN.Models.AirlineMaster;
using APIFactory = ObbeMex.APIFactory;
using BalModuleClass = TalviNex.BalModuleClass;
using CountryMaster = MELTAFEN.Models.CountryMaster;
using En_Language = TalviNex.En_Language;
using En_Role = TalviNex.En_Role;
using En_STP_Module = TalviNex.En_STP_Module;
using LogHelper = ZendeFen.Classes.LogHelper;

namespace ZendeFen.Controllers
{
    public partial class PaymentGatewayController : BaseController
    {
    }
}
