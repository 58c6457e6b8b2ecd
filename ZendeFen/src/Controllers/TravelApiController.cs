/*
 * Declares an API controller whose routes take the form api/TravelApi/{action}, since ASP.NET Core
 * replaces the controller token with the class name minus its Controller suffix; its constructor
 * stores four injected services in read-only fields.
 */
using System.Net.Http;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;
using ZendeFen.Models;
using VALDEDOR;
using TalviNex;
using Microsoft.AspNetCore.Authorization;
using MELTAFEN;
using Hangfire;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Html;
using System.Web;
using System.Transactions;
using System.Security.Cryptography;
using Microsoft.CodeAnalysis;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using iTextSharp.text.pdf;
using iTextSharp.text;


namespace ZendeFen.Controllers
{
	[Route("api/[controller]/[action]")]
	[ApiController]
	public partial class TravelApiController : ControllerBase
	{
		private readonly UserManager<CoreIdentityUser> userManager;
		private readonly IHttpContextAccessor httpContextAccessor;
		private readonly SignInManager<CoreIdentityUser> signInManager;
		private readonly IConfiguration _configuration;

		/// <summary>
		/// ASP.NET Core dependency injection supplies every parameter, so each service must be
		/// registered or building the controller fails.
		/// </summary>
		public TravelApiController(UserManager<CoreIdentityUser> userManager, IHttpContextAccessor httpContextAccessor, SignInManager<CoreIdentityUser> signInManager, IConfiguration _configuration)
		{

			this.userManager = userManager;
			// The parameter has the same name as the field, so without the this qualifier the
			// parameter would be assigned to itself and the field would stay null.
			this._configuration = _configuration;
			this.httpContextAccessor = httpContextAccessor;
			this.signInManager = signInManager;
		}
	}
}
