using CacheManager;
using CacheManager.Hubs;
using Hangfire;
using Hangfire.InMemory;
using MELTAFEN;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using STPSessionHelper;
using ZendeFen.AppStart;
using ZendeFen.Data;
using ZendeFen.Models;
using ZentaVik;

var builder = WebApplication.CreateBuilder(args);

// JSON names as declared; the pages' Json(...) results carry MVC's /Date(ms)/ dates (JsonResultDateFilter).
builder.Services.AddControllersWithViews(o => o.Filters.Add(new JsonResultDateFilter()))
    .AddNewtonsoftJson(o => o.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver());
builder.Services.AddHttpContextAccessor();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddMemoryCache();
builder.Services.AddSignalR();
// MessengerHub has two public constructors: registered, it is made through the one the container can fill.
builder.Services.AddTransient<SignalRApp.SignalR.MessengerHub.MessengerHub>();

// The portal database (005) and the Identity store: SQL Server, opened only when a request needs them.
builder.Services.AddDbContext<RENLERIXContext>(o => o.UseSqlServer(DecryptConnectionString.Decrypt(builder.Configuration.GetConnectionString("OBVATOEntities"))));
builder.Services.AddDbContext<ApplicationDbContext>(o => o.UseSqlServer(builder.Configuration.GetConnectionString("ApplicationServices")));
builder.Services.AddIdentity<CoreIdentityUser, IdentityRole>()
    .AddEntityFrameworkStores<ApplicationDbContext>()
    .AddDefaultTokenProviders();
// [Authorize] pages send a signed-out visitor to the site's login.
builder.Services.ConfigureApplicationCookie(o => o.LoginPath = "/Login");

// Hangfire on in-memory storage: runs here without a server.
builder.Services.AddHangfire(c => c.UseInMemoryStorage());
builder.Services.AddHangfireServer();

var app = builder.Build();

HttpContextHelper.Configure(app.Services.GetRequiredService<IHttpContextAccessor>());
ConfigurationAccessor.Configure(app.Configuration);
STPConfigurationAccessor.Configure(app.Configuration);
// The files build paths as ContentRootPath + "wwwroot" + ...: the root is handed on with its separator.
app.Environment.ContentRootPath = Path.TrimEndingDirectorySeparator(app.Environment.ContentRootPath) + Path.DirectorySeparatorChar;
HostEnvironmentAccessor.Configure(app.Environment);
log4net.Config.XmlConfigurator.Configure(log4net.LogManager.GetRepository(System.Reflection.Assembly.GetEntryAssembly()), new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config")));
MemoryCacheAccessor.Configure(app.Services.GetRequiredService<IMemoryCache>());
ResultHubAccessor.Configure(app.Services.GetRequiredService<IHubContext<ResultHub>>());
SignalRApp.SignalR.MessengerHub.Messenger.Configure(app.Services.GetRequiredService<IHubContext<SignalRApp.SignalR.MessengerHub.MessengerHub>>());

app.UseExceptionHandler("/Error");
app.UseStatusCodePagesWithReExecute("/CustomError", "?code={0}");
app.UseStaticFiles();
// On Linux an upload written as "<root>wwwroot\Uploads\...\name" is one file named with backslashes: its URL serves it.
// Only where '/' is the separator: elsewhere the backslashes are separators and the static files serve the upload.
if (Path.DirectorySeparatorChar == '/')
    app.Use(async (context, next) =>
    {
        string file = app.Environment.ContentRootPath + "wwwroot" + context.Request.Path.Value.Replace('/', '\\');
        if ((context.Request.Path.StartsWithSegments("/Uploads") || context.Request.Path.StartsWithSegments("/Profiles")) && File.Exists(file)
            && new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(file, out string type))
        {
            context.Response.ContentType = type;
            await context.Response.SendFileAsync(file);
            return;
        }
        await next();
    });
app.UseRouting();
app.UseSession();
// Per-session defaults and, on first use, the static data (ApplicationsInitializer), as each request begins.
app.Use(async (context, next) =>
{
    var path = context.Request.Path;
    // Only an action (not the 405 answer routing gives to a wrong method). The login page and LogOff need neither
    // the static data nor the session defaults; the login post needs the settings only.
    bool loginPage = path.Value.TrimEnd('/').Equals("/Login", StringComparison.OrdinalIgnoreCase) || path.StartsWithSegments("/Login/Index");
    if (context.GetEndpoint()?.Metadata.GetMetadata<Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor>() != null && !path.StartsWithSegments("/Error") && !path.StartsWithSegments("/CustomError")
        && !path.StartsWithSegments("/hangfire") && !path.StartsWithSegments("/messenger") && !path.StartsWithSegments("/resultHub")
        && !path.StartsWithSegments("/Captcha") && !path.StartsWithSegments("/Home/LogOff") && !(loginPage && HttpMethods.IsGet(context.Request.Method)))
    {
        ApplicationsInitializer.StaticDataInitialize();
        if (!path.StartsWithSegments("/api") && !loginPage)
            ApplicationsInitializer.SessionInitialize();
    }
    await next();
});
app.UseAuthentication();
app.UseAuthorization();

app.UseHangfireDashboard("/hangfire", new DashboardOptions { Authorization = new[] { new HangfireAuthorizationFilter() } });
HangfireJobIntializer.RegisterCronJobs();

app.MapControllers();
app.MapControllerRoute("areas", "{area:exists}/{controller=Home}/{action=Index}/{id?}");
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
app.MapHub<ResultHub>("/resultHub");
app.MapHub<SignalRApp.SignalR.MessengerHub.MessengerHub>("/messenger");

app.Run();

public partial class Program { }
