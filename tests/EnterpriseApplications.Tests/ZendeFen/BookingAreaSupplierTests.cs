/*
 * Runs the hotel, activities and visa booking steps against TestListener instances that answer for
 * their suppliers. Each test queues canned JSON replies with Serve, points the settings at the
 * listener's URL and starts a new session. It then calls a controller action or business method
 * directly. Finally it checks both what was kept in the session and what the supplier received.
 * Settings and NewSession come from ObbeMexTestContext and share static state, which is why the
 * class sits in the "ObbeMex" collection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using STPSessionHelper;
using TalviNex;
using TalviNex.Activities;
using TalviNex.Hotel;
using Xunit;
using static EnterpriseApplications.Tests.ObbeMex.ObbeMexTestContext;

namespace EnterpriseApplications.Tests.ZendeFen
{
    /// <summary>The hotel, visa and activities steps that call their supplier, against listeners on 127.0.0.1 that the settings name.</summary>
    [Collection("ObbeMex")]
    public class BookingAreaSupplierTests
    {
        /// <summary>Answers each call in turn with the given replies; hands back what each call carried.</summary>
        private static (string Url, Task<List<(string Path, string Body, HttpListenerRequest Request)>> Calls) Serve(params string[] replies)
        {
            // The listener is told to answer replies.Length calls. next is dequeued once per call,
            // so the replies go out in the order given. The continuation disposes the listener
            // when the calls task finishes, which is why each test awaits calls only after its own
            // steps.
            var listener = new TestListener();
            var next = new Queue<string>(replies);
            var calls = listener.Answer(replies.Length, (call, body) => next.Dequeue(), "application/json");
            calls.ContinueWith(t => listener.Dispose());
            return (listener.Url, calls);
        }

        [Fact]
        public async Task PassportScanIsReadByTheVisionServiceAndItsMachineReadableZoneParsed()
        {
            // Two replies, in call order: first the token endpoint's access token, then the
            // annotate response whose text holds the scanned page's lines.
            var (url, calls) = Serve(
                @"{""access_token"":""tok-1""}",
                @"{""responses"":[{""fullTextAnnotation"":{""text"":""PASSPORT\nP<UTOERIKSSON<<ANNA<MARIA<<<<<<<<<<<<<<<<<<<\nL898902C36UTO7408122F1204159ZE184226B<<<<<10\n""}}]}");
            Settings(("GoogleVision_URL", url + "v1/images:annotate"));
            NewSession();
            // The controller reads a service-account file from wwwroot/BraveVo_Certificate under
            // the current directory. The file written here sets token_uri to the listener, so the
            // token request gets the first reply.
            string keyFolder = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "BraveVo_Certificate");
            Directory.CreateDirectory(keyFolder);
            // A fresh 2048-bit key is exported as PKCS#8 PEM because the JWT assertion must be
            // signed with a usable private key. The listener's canned reply does not depend on the
            // signature.
            using (RSA rsa = RSA.Create(2048))
            {
                File.WriteAllText(Path.Combine(keyFolder, "google_cloud_vision_service_account.json"),
                    JsonConvert.SerializeObject(new { client_email = "ocr@test", private_key = rsa.ExportPkcs8PrivateKeyPem(), token_uri = url + "token" }));
            }
            // Three bytes suffice, since the result comes from the service's reply and not from
            // the image itself.
            var image = new FormFile(new MemoryStream(new byte[] { 0xFF, 0xD8, 0xFF }), 0, 3, "file", "passport.jpg");

            // The reply's message is also passed to Assert.True, so a failed upload shows its
            // text. On success, message is the parsed zone as JSON.
            var reply = (global::ZendeFen.SuccessMessageReply<bool, string>)((JsonResult)new global::ZendeFen.Areas.Visa.Controllers.HomeController().UploadImage(image, true)).Value;

            Assert.True(reply.success, reply.message);
            var mrz = JsonConvert.DeserializeObject<global::ZendeFen.Classes.MrzResult>(reply.message);
            Assert.Equal(("ERIKSSON", "ANNA MARIA", "L898902C3", "UTO", "1974-08-12", "F", "2012-04-15"), (mrz.Surname, mrz.GivenNames, mrz.PassportNumber, mrz.Nationality, mrz.DateOfBirth, mrz.Gender, mrz.ExpiryDate));
            Assert.True(mrz.IsValid);
            var seen = await calls;
            // The token request posts the JWT-bearer grant as a form, so the grant type arrives
            // URL-encoded.
            Assert.Contains("grant_type=urn%3Aietf%3Aparams%3Aoauth%3Agrant-type%3Ajwt-bearer", seen[0].Body);
            // The annotate call must go to the path the setting names and carry the first reply's
            // token as a bearer header.
            Assert.Equal(("/v1/images:annotate", "Bearer tok-1"), (seen[1].Path, seen[1].Request.Headers["Authorization"]));
            Assert.Contains("DOCUMENT_TEXT_DETECTION", seen[1].Body);
        }

        [Fact]
        public async Task HotelSearchRunsAtTheActiveSupplierAndKeepsRequestAndHotelsForTheLaterSteps()
        {
            var (url, calls) = Serve(@"[{""HotelCode"":""H1"",""HotelName"":""Palm"",""PriceFrom"":90.0},{""HotelCode"":""H2"",""HotelName"":""Dune"",""PriceFrom"":70.0}]");
            // One hotel supplier is switched off and the other on, so every result row must carry
            // the active supplier's name as ServiceType.
            Settings(("DOTW_IsActive", "0"), ("ViaCom_IsActive", "1"), ("ViaCom_URL", url));
            NewSession();

            // SearchHotels answers a status string. The request and hotel list come back from the
            // session, where the later steps read them.
            string status = new global::ZendeFen.Areas.Hotel.Controllers.HomeController().SearchHotels(new Hotel_Search_RQ { Destination = "Dubai" });

            Assert.Equal("Success", status);
            var kept = SessionHelper.GetObjectFromJson<List<Hotel_Search_Result>>(En_Session.Session_Hotel_Search_Result.ToString());
            Assert.Equal(new[] { ("H1", "ViaCom"), ("H2", "ViaCom") }, kept.Select(h => (h.HotelCode, h.ServiceType)));
            Assert.Equal("Dubai", SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.hotelSearch.ToString()).Destination);
            // The supplier URL is the listener's root, so the search lands on /Search.
            Assert.Equal("/Search", (await calls)[0].Path);
        }

        [Fact]
        public async Task CancellationTermsOfTheChosenRoomTypeComeFromItsSupplierIntoTheSessionRooms()
        {
            // A single rate basis with one cancellation rule charging 50.
            var (url, calls) = Serve(@"{""RateBasisList"":[{""CancellationRule_List"":[{""FromDate"":""2030-01-01"",""Charge"":50.0}]}]}");
            Settings(("DWT_URL", url));
            NewSession();
            // The session's room tree holds one room, one room type and one rate basis, so the
            // indexes 0, 0 passed below can only reach that entry. The hotel code travels to the
            // supplier in the body.
            var rooms = new Hotel_RoomDetail_Result
            {
                HotelDetail = new Hotel_Search_Result { HotelCode = "H-77" },
                RoomList = new List<RoomDetail> { new RoomDetail { RoomTypeList = new List<RoomType> { new RoomType { RoomTypeCode = "DBL", RateBasisList = new List<RateBasis> { new RateBasis { RateBasisName = "BB" } } } } } }
            };
            SessionHelper.SetObjectAsJson(En_Session.HotelRoomDetail.ToString(), rooms);
            SessionHelper.SetObjectAsJson(En_Session.SearchParams.ToString(), new Hotel_Search_RQ { RoomDetail = new List<Room> { new Room() } });

            var result = new global::ZendeFen.Areas.Hotel.Controllers.HomeController().GetCancellationCharge_DWT(0, 0);

            Assert.IsType<PartialViewResult>(result);
            RateBasis rate = SessionHelper.GetObjectFromJson<Hotel_RoomDetail_Result>(En_Session.HotelRoomDetail.ToString()).RoomList[0].RoomTypeList[0].RateBasisList[0];
            // The rate basis keeps its session name "BB" and gains the supplier's rule. The reply
            // is merged into the stored tree, not swapped for it.
            Assert.Equal(("BB", 50m), (rate.RateBasisName, rate.CancellationRule_List[0].Charge));
            var seen = await calls;
            Assert.Equal("/GetCancellationPolicy", seen[0].Path);
            Assert.Contains("\"HotelCode\":\"H-77\"", seen[0].Body);
        }

        [Fact]
        public async Task ActivitiesAreSearchedAtTheActiveSupplierOnlyAndCarryItsName()
        {
            var (url, calls) = Serve(@"[{""ServiceId"":7,""Name"":""Desert Safari"",""NetPrice"":120.0}]");
            // Of two activity suppliers only one is active, so Serve queues a single reply.
            Settings(("Ralvivio_IsActive", "1"), ("Ralvivio_URL", url), ("mgh_IsActive", "0"));
            NewSession();
            SessionHelper.SetObjectAsJson(En_Session.ActivitiesSearch.ToString(), new ActivitiesSearch { SearchId = 5, ActivitiesLocations = new List<ActivitiesLocation> { new ActivitiesLocation { DestinationCity = "Dubai" } } });

            List<ActivityServiceResult> found = global::VALDEDOR.Activities.ActivitiesBL.Search();

            // Assert.Single shows the inactive supplier added nothing, and Supplier carries the
            // active one's name.
            Assert.Equal(("Desert Safari", "Ralvivio"), (Assert.Single(found).Name, found[0].Supplier));
            var seen = await calls;
            Assert.Equal("/Search", seen[0].Path);
            Assert.Contains("Dubai", seen[0].Body);
        }
    }
}
