using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Internal;
using TalviNex;
using TalviNex.Blog;
using Xunit;
using ZendeFen.Areas.Admin.Controllers;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Back-office edits that replace a record's image with a new upload, the data layer at a listener.</summary>
    [Collection("ZentaVik static state")]
    public class AdminUploadTests : HostedSiteTests
    {
        public AdminUploadTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void ABlogEditWhoseSaveFailsKeepsTheOldImageFilesItsRecordNames()
        {
            // no blog row at the listener, so the edit's save finds none to update and fails
            using var sql = new SqlServerListener().ForDataLayer();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            var site = global::ZentaVik.HostEnvironmentAccessor.AppHostEnvironment;
            string root = Path.Combine(Path.GetTempPath(), "zendefen-upload-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = root });
            try
            {
                // the blog image folder as the controller writes it, with Windows separators
                string folder = root + "wwwroot" + @"\Uploads\CMS_Image\Blog\";
                File.WriteAllText(folder + "Origin_old.png", "old");
                File.WriteAllText(folder + "Small_old.png", "old");
                var blog = SessionContext.Controller<BlogController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");

                blog.ManageBlog(new BlogModel { BlogId = 7, KeyName = "tour", BlogImage = "old.png", LanguageId = 1 }, new FormFile(new MemoryStream(new byte[] { 1, 2, 3 }), 0, 3, "blogimg", "new.png"), null);

                Assert.True(blog.TempData.ContainsKey("errormsg"));
                Assert.True(File.Exists(folder + "Origin_old.png") && File.Exists(folder + "Small_old.png"));
            }
            finally
            {
                global::ZentaVik.HostEnvironmentAccessor.Configure(site);
                Directory.Delete(root, true);
            }
        }
    }
}
