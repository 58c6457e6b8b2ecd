/*
 * Checks that views resolve through the running site's Razor engine. Harvest scans controller
 * source files with regular expressions for view names and pairs each name with its controller and
 * area. The main test asks the engine to locate each name, skipping views the project file leaves
 * out of the build. A second test requests an unknown URL and checks the error page.
 */
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace EnterpriseApplications.Tests.Views
{
    public class ViewTests : HostedSiteTests
    {
        /// <summary>
        /// The web project's source folder, found relative to the solution root.
        /// </summary>
        private static readonly string Src = Path.Combine(FindRoot(), "ZendeFen", "src");

        public ViewTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        private static string FindRoot()
        {
            // Climbs from the test output folder until a folder holding
            // EnterpriseApplications.slnx is found.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "EnterpriseApplications.slnx"))) dir = dir.Parent;
            return dir.FullName;
        }

        // The view paths the controllers' source names: View/PartialView("name" or the action's name),
        // RenderView/RenderPartialView(folder, name) in both variants, RenderViewToString(model, "path"), Helper.viewtostring(controller, "path").
        private static IEnumerable<(string Area, string Controller, string Name)> Harvest()
        {
            // Matches method declarations and captures each name. A View() call with no literal
            // name is later attributed to the last method declared before it.
            var method = new Regex(@"(?:public|private|protected|internal)\s+(?:async\s+|virtual\s+|override\s+|static\s+)*[\w.<>\[\], ]+?\s+(\w+)\s*\([^)]*\)\s*\{");
            // Group 2 holds View/PartialView's first argument: a literal, a nameof, or a
            // non-literal that ends in ")" or ",". Groups 4–5 hold RenderView's folder and name.
            // Group 6 holds the path given to RenderViewToString or viewtostring.
            var call = new Regex(@"\b(View|PartialView)\(\s*(""[^""]*""|nameof\(\w+\)|[^"",)]*\)|[^"",)]*,)|\b(RenderView|RenderPartialView)\(\s*""([^""]*)""\s*,\s*""([^""]*)""|\b(?:RenderViewToString|viewtostring)\(\s*[^,()]+,\s*""([^""]*)""");
            foreach (var file in Directory.GetFiles(Src, "*Controller*.cs", SearchOption.AllDirectories))
            {
                var text = File.ReadAllText(file);
                var ctrl = Regex.Match(text, @"class\s+(\w+)Controller\b");
                // Files without a Controller class, and the Base controller, are skipped.
                if (!ctrl.Success || ctrl.Groups[1].Value == "Base") continue;
                var areaMatch = Regex.Match(text, @"\[Area\(""(\w+)""\)\]");
                // The area comes from an [Area] attribute, or else from an Areas/<name>/ folder in
                // the path. With neither, the failed match yields "", meaning no area.
                var area = areaMatch.Success ? areaMatch.Groups[1].Value : Regex.Match(file, @"Areas[\\/](\w+)[\\/]").Groups[1].Value;
                var methods = method.Matches(text);
                foreach (Match c in call.Matches(text))
                {
                    var names = new List<string>();
                    // A non-literal first argument followed by more arguments names the view at
                    // run time, so it cannot be checked and is skipped.
                    if (c.Groups[1].Success && c.Groups[2].Value.EndsWith(",")) continue;
                    // For example, View(model) inside ReservationNew yields "ReservationNew".
                    // RenderView("Reservation", "X") yields both Reservation/X and
                    // Reservation/LORRADEX/X.
                    if (c.Groups[1].Success)
                        names.Add(c.Groups[2].Value.StartsWith("\"") ? c.Groups[2].Value.Trim('"')
                            : c.Groups[2].Value.StartsWith("nameof(") ? c.Groups[2].Value[7..^1]
                            : methods.LastOrDefault(m => m.Index < c.Index)?.Groups[1].Value);
                    else if (c.Groups[3].Success)
                        names.AddRange(new[] { c.Groups[4].Value + "/" + c.Groups[5].Value, c.Groups[4].Value + "/LORRADEX/" + c.Groups[5].Value });
                    else names.Add(c.Groups[6].Value);
                    // Names can be null when no method declaration precedes the call, and those
                    // are dropped.
                    foreach (var name in names.Where(n => n != null))
                        yield return (area, ctrl.Groups[1].Value, name);
                }
            }
        }

        private static ActionContext Context(IServiceProvider services)
        {
            // A bare request on the site's services with an endpoint and empty route data. The
            // caller fills in area and controller.
            var http = new DefaultHttpContext { RequestServices = services };
            http.SetEndpoint(new Endpoint(null, null, "view test"));
            return new ActionContext(http, new RouteData(), new ActionDescriptor());
        }

        [Fact]
        public void EveryViewTheControllersNameResolves()
        {
            // The project file lists views excluded from the build. Those paths are removed from
            // the check because they cannot resolve.
            var project = File.ReadAllText(Path.Combine(Src, "..", "ZendeFen.csproj"));
            // Content Remove entries are kept with their leading "/". Compile Remove entries point
            // at compiled files, whose RazorCompiledItem attributes list the view paths they hold.
            var outOfBuild = Regex.Matches(project, @"<Content Remove=""src(/[^""]+)""").Select(m => m.Groups[1].Value)
                .Concat(Regex.Matches(project, @"<Compile Remove=""src/([^""]+)""").Select(m => Path.Combine(Src, m.Groups[1].Value)).Where(File.Exists)
                    .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"RazorCompiledItem\(typeof\([\w.]+\), ""mvc.1.0.view"", ""([^""]+)""").Select(m => m.Groups[1].Value)))
                .ToHashSet(StringComparer.OrdinalIgnoreCase);
            var engine = factory.Services.GetRequiredService<IRazorViewEngine>();
            var views = Harvest().Distinct().ToList();
            var missing = views.Where(v =>
            {
                // App-relative and rooted names are looked up as exact paths. The "~" is trimmed
                // so the name matches the excluded-path form.
                if (v.Name.StartsWith("~/") || v.Name.StartsWith("/"))
                    return !outOfBuild.Contains(v.Name.TrimStart('~')) && !engine.GetView(null, v.Name, false).Success;
                var context = Context(factory.Services);
                // An empty area becomes null so the engine searches the non-area Views folders.
                context.RouteData.Values["area"] = v.Area == "" ? null : v.Area;
                context.RouteData.Values["controller"] = v.Controller;
                // Rebuilds the path the engine would search, with any "../" in the name resolved,
                // so it can be compared against the excluded paths.
                var path = Path.GetFullPath((v.Area == "" ? "" : "/Areas/" + v.Area) + "/Views/" + v.Controller + "/" + v.Name + ".cshtml", "/");
                return !outOfBuild.Contains(path) && !engine.FindView(context, v.Name, false).Success;
            }).Select(v => v.Area + "/" + v.Controller + "/" + v.Name).ToList();
            // The floor keeps a harvest whose patterns match almost nothing from passing with too
            // few views checked.
            Assert.True(views.Count > 350, views.Count + " view names harvested");
            // The failure message lists every unresolved area/controller/name, one per line.
            Assert.True(missing.Count == 0, string.Join("\n", missing));
        }

        [Fact]
        public async Task MissingPageShowsTheErrorViewInsideTheSiteLayout()
        {
            // A real request through the site's pipeline, not a direct controller call.
            var response = await factory.CreateClient().GetAsync("/no/such/page/here");
            var html = await response.Content.ReadAsStringAsync();
            Assert.Equal(404, (int)response.StatusCode);
            // The 404 body carries the layout's title and the error view's text, so the error view
            // is rendered inside the layout.
            Assert.Contains("<title>Index</title>", html);
            Assert.Contains("Page not found.", html);
        }
    }
}
