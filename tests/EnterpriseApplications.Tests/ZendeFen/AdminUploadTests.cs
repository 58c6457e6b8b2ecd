/*
 * Calls back-office actions that store uploaded images, each against a fresh temporary content
 * root, and checks which files end up on disk and what the data layer was asked to write. The host
 * environment accessor is pointed at that root and put back afterwards, either by hand in
 * try/finally or through InNewContentRoot. The controllers join their folders with backslashes, so
 * where the separator is a forward slash each would-be path becomes one long file name directly in
 * the root. That is why the assertions list the root's own files.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Internal;
using System.Drawing;
using System.Drawing.Imaging;
using TalviNex;
using TalviNex.AdminModel;
using TalviNex.Blog;
using Xunit;
using ZendeFen.Areas.Admin.Controllers;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>Back-office edits that replace a record's image with a new upload or add one, the data layer at a listener.</summary>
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
            // The current host environment is saved so the finally block can restore it for the
            // other tests.
            var site = global::ZentaVik.HostEnvironmentAccessor.AppHostEnvironment;
            // A unique folder name keeps runs apart, and the trailing separator lets folder
            // strings be appended straight onto the root.
            string root = Path.Combine(Path.GetTempPath(), "zendefen-upload-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            global::ZentaVik.HostEnvironmentAccessor.Configure(new HostingEnvironment { ContentRootPath = root });
            try
            {
                // the blog image folder as the controller writes it, with Windows separators
                string folder = root + "wwwroot" + @"\Uploads\CMS_Image\Blog\";
                // The old images are written under the same string the controller builds. They
                // therefore carry the exact names its Origin_ and Small_ prefixes give to
                // BlogImage "old.png".
                File.WriteAllText(folder + "Origin_old.png", "old");
                File.WriteAllText(folder + "Small_old.png", "old");
                var blog = SessionContext.Controller<BlogController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");

                // The edit replaces old.png with a three-byte new.png for blog 7, and the last
                // argument is null.
                blog.ManageBlog(new BlogModel { BlogId = 7, KeyName = "tour", BlogImage = "old.png", LanguageId = 1 }, new FormFile(new MemoryStream(new byte[] { 1, 2, 3 }), 0, 3, "blogimg", "new.png"), null);

                // The failed save must report an error and leave both old files in place, since
                // the record still names them.
                Assert.True(blog.TempData.ContainsKey("errormsg"));
                Assert.True(File.Exists(folder + "Origin_old.png") && File.Exists(folder + "Small_old.png"));
            }
            finally
            {
                // Runs even when an assertion fails, so neither the changed host environment nor
                // the temp folder outlives the test.
                global::ZentaVik.HostEnvironmentAccessor.Configure(site);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ATopDestinationUploadThatIsNoImageLeavesNoFileBehind()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            InNewContentRoot(root =>
            {
                // The three bytes are no image, though named offer.png. After the call the root
                // must hold no file at all.
                var settings = SessionContext.Controller<SettingsController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");

                settings.ManageTopDestination(new TopDestinations { DestinationFor = "Cms", FlightType = "Nomad" }, new FormFile(new MemoryStream(new byte[] { 1, 2, 3 }), 0, 3, "depimg", "offer.png"));

                // the image folders are written with Windows separators, so their files lie in the root itself
                Assert.Empty(Directory.GetFiles(root));
            });
        }

        [Fact]
        public void ASliderImageIsKeptOnlyUnderAnImageExtension()
        {
            using var sql = new SqlServerListener().ForDataLayer();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            // A real 40 by 30 PNG is encoded once. Both uploads send these same bytes, so only the
            // file name tells them apart.
            var png = new MemoryStream();
            using (var image = new Bitmap(40, 30))
            {
                image.Save(png, ImageFormat.Png);
            }
            InNewContentRoot(root =>
            {
                foreach (string name in new[] { "slide.html", "slide.png" })
                {
                    // Each name gets a fresh scope, session and controller, so the second upload
                    // starts from clean state.
                    var website = SessionContext.Controller<WebsiteController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");
                    website.SaveSliderImage(new Cms_Slider { LanguageId = 1 }, new FormFile(new MemoryStream(png.ToArray()), 0, png.Length, "imgslider", name));
                }

                // the slider folder is written with Windows separators, so its files lie in the root itself
                Assert.NotEmpty(Directory.GetFiles(root));
                // At least one file must be kept and every kept file must end in .png, so the
                // .html upload left nothing behind.
                Assert.All(Directory.GetFiles(root), file => Assert.EndsWith(".png", file));
            });
        }

        [Fact]
        public void AnEditorUploadIsKeptOnlyUnderAnImageExtension()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            var png = new MemoryStream();
            using (var image = new Bitmap(40, 30))
            {
                image.Save(png, ImageFormat.Png);
            }
            InNewContentRoot(root =>
            {
                foreach (string name in new[] { "notes.html", "photo.png" })
                {
                    var settings = SessionContext.Controller<SettingsController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");
                    // The other arguments, "1", "editor" and "en", are the same for both calls;
                    // only the file name differs.
                    settings.CKEditorUpload(new FormFile(new MemoryStream(png.ToArray()), 0, png.Length, "upload", name), "1", "editor", "en");
                }

                // the editor's folder is written with Windows separators, so its files lie in the root itself
                Assert.Contains(Directory.GetFiles(root), file => file.EndsWith(".png"));
                // The .png upload must be kept and the .html one must not, though both carry the
                // same image bytes.
                Assert.DoesNotContain(Directory.GetFiles(root), file => file.EndsWith(".html"));
            });
        }

        [Fact]
        public void ANewBranchLogoIsSavedToTheBranch()
        {
            // The listener serves branch 5 with its old logo, the row the edit updates.
            using var sql = new SqlServerListener(new BranchMaster { BranchId = 5, BranchName = "Dubai", Logo = "old.png" }).ForDataLayer();
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            var png = new MemoryStream();
            using (var image = new Bitmap(40, 30))
            {
                image.Save(png, ImageFormat.Png);
            }
            InNewContentRoot(root =>
            {
                var settings = SessionContext.Controller<SettingsController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Admin");
                // Headers is set before ContentType because FormFile keeps the content type in its
                // header dictionary, which is otherwise null.
                var logo = new FormFile(new MemoryStream(png.ToArray()), 0, png.Length, "BranchLogo", "logo.png") { Headers = new HeaderDictionary(), ContentType = "image/png" };

                settings.ManageBranch(new BranchMaster { BranchId = 5, BranchName = "Dubai", Logo = "old.png" }, logo);

                var update = Assert.Single(sql.Calls, c => c.Sql.Contains("UPDATE [BranchMaster]"));
                // Exactly one BranchMaster update is expected. One of its parameter values must be
                // a name beginning with logo_Eng rather than the old old.png.
                Assert.Contains(update.Values.Values, v => v is string name && name.StartsWith("logo_Eng"));
            });
        }

        [Fact]
        public void DocumentCategoriesOfOneNameButDifferentTypesKeepTheirOwnSampleImages()
        {
            OBVATOStaticData.ObvatoConfig = new List<Config>();
            InNewContentRoot(root =>
            {
                // Both categories are named Copy but differ in DocumentType. Each uploads a
                // one-byte file, 1 or 2, under the same name sample.png.
                var passport = new VisaDocumentCategoryModel { DocumentType = "Passport", DocumentName = "Copy", IsActive = true };
                var photo = new VisaDocumentCategoryModel { DocumentType = "Photo", DocumentName = "Copy", IsActive = true };
                foreach (var (category, bytes) in new[] { (passport, new byte[] { 1 }), (photo, new byte[] { 2 }) })
                {
                    // a listener of its own for each: the listener does not read the duplicate checks' UPPER(TRIM()) terms
                    using var sql = new SqlServerListener().ForDataLayer();
                    var http = SessionContext.Start(factory.Services.CreateScope().ServiceProvider);
                    // An empty form is placed on the request so any read of Request.Form finds an
                    // empty collection.
                    http.Request.Form = new FormCollection(new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>());
                    // The action writes the stored file name into the model's SampleAttachment,
                    // which the assertions below read back.
                    SessionContext.Controller<VisaDocumentCategoryController>(http, "Admin").SaveVisaDocumentCategory(category, new FormFile(new MemoryStream(bytes), 0, 1, "SampleAttachmentFile", "sample.png"));
                }

                // the sample images' folder as the controller writes it, with Windows separators
                string folder = root + "wwwroot" + @"\SampleFile\VisaDocuments";
                // Each category's own file must give back its own byte, so the second upload
                // neither overwrote the first nor reused its name.
                Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(Path.Combine(folder, passport.SampleAttachment)));
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(folder, photo.SampleAttachment)));
            });
        }
    }
}
