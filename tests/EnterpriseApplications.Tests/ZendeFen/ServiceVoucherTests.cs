/*
 * Tests a booking's voucher attachments in the booking area's HomeController, with the database at
 * a SQL Server listener and files under a fresh content root from InNewContentRoot. One test puts
 * a file where the upload writes it and checks that deleting its voucher row removes it. The other
 * uploads the same bytes as .html and .pdf and checks that only the .pdf lands on disk.
 */
using EnterpriseApplications.Tests.ZentaVik;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>A booking's service voucher attachments (Booking HomeController), the vouchers at a SQL Server listener and their files under a temporary content root.</summary>
    [Collection("ZentaVik static state")]
    public class ServiceVoucherTests : HostedSiteTests
    {
        public ServiceVoucherTests(WebApplicationFactory<Program> factory) : base(factory, start: true)
        {
        }

        [Fact]
        public void ADeletedAttachmentsFileIsRemovedWhereTheUploadPutIt()
        {
            Settings();
            InNewContentRoot(root =>
            {
                // where UploadDocumentAttachment writes the file it saves as DocumentPath
                string file = root + @"wwwroot\ServiceVourchers\" + "VourcherAttachment_12_345.pdf";
                File.WriteAllText(file, "voucher");
                // The listener returns voucher 3 for booking 12, whose DocumentPath names the file
                // written above.
                using var sql = new SqlServerListener(new PackageServiceVourcher { PackVoucherId = 3, BookingId = 12, DocumentName = "Hotel voucher", DocumentPath = "VourcherAttachment_12_345.pdf" }).ForDataLayer();
                var booking = SessionContext.Controller<global::ZendeFen.Areas.Booking.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Booking");

                // Deleting by id 3 reads the row, then removes the file that its DocumentPath
                // names in the voucher folder.
                booking.DeleteVourcherAttachment(3);

                Assert.False(File.Exists(file));
            });
        }

        [Fact]
        public void AnAttachmentIsKeptOnlyUnderADocumentExtension()
        {
            Settings();
            InNewContentRoot(root =>
            {
                // The listener has no rows; each upload's database calls go to it.
                using var sql = new SqlServerListener().ForDataLayer();
                foreach (string name in new[] { "voucher.html", "voucher.pdf" })
                {
                    // Each upload gets a new controller and session, so the two files share no
                    // request state.
                    var booking = SessionContext.Controller<global::ZendeFen.Areas.Booking.Controllers.HomeController>(SessionContext.Start(factory.Services.CreateScope().ServiceProvider), "Booking");
                    // The same three bytes go under each name, so the extension is the only
                    // difference between the uploads.
                    var files = new FormFileCollection { new FormFile(new MemoryStream(new byte[] { 1, 2, 3 }), 0, 3, "VourcherAttachment", name) };

                    booking.UploadDocumentAttachment(12, "Hotel voucher", new FormCollection(new Dictionary<string, StringValues>(), files));
                }

                // the voucher folder is written with Windows separators, so its files lie in the root itself
                Assert.Contains(Directory.GetFiles(root), file => file.EndsWith(".pdf"));
                // The .html upload leaves no file anywhere in the root.
                Assert.DoesNotContain(Directory.GetFiles(root), file => file.EndsWith(".html"));
            });
        }
    }
}
