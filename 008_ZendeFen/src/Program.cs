using CacheManager;
using CacheManager.Hubs;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Caching.Memory;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllersWithViews().AddNewtonsoftJson();
builder.Services.AddHttpContextAccessor();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddMemoryCache();
builder.Services.AddSignalR();

var app = builder.Build();

MemoryCacheAccessor.Configure(app.Services.GetRequiredService<IMemoryCache>());
ResultHubAccessor.Configure(app.Services.GetRequiredService<IHubContext<ResultHub>>());

app.UseExceptionHandler("/Error");
app.UseStatusCodePagesWithReExecute("/CustomError", "?code={0}");
app.UseStaticFiles();
app.UseRouting();
app.UseSession();
app.UseAuthorization();

app.MapControllerRoute("areas", "{area:exists}/{controller=Home}/{action=Index}/{id?}");
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
app.MapHub<ResultHub>("/resultHub");

app.Run();

public partial class Program { }
