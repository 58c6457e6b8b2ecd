/*
 * Handles the traveller steps of a visa booking. UploadImage saves a JPEG passport image, runs OCR
 * on it and returns the parsed machine-readable zone as JSON. GetArbicOnTextLeave returns an
 * Arabic rendering of typed text. Two helpers read the visa search request from session: one
 * writes the traveller summary, contact details and price onto the stored search record, and the
 * other checks each adult's and child's date of birth against the visa type's child age limit.
 * Without a search request in session, the first helper does nothing and the second returns
 * "Success".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using VALDEDOR;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZendeFen.Areas.Visa.Controllers
{
    public partial class HomeController : BaseController
    {

        /// <summary>
        /// Holds a PNR key, a date and an HTML string as three settable properties.
        /// </summary>
        public class HtmlDivClass
        {
            public string keyPNRNo { get; set; }
            public DateTime keyDate { get; set; }
            public string HtmlString { get; set; }
        }

        [HttpPost]
        public ActionResult UploadImage(IFormFile file, bool IsFront)
        {
            // The OCR client is built from a service-account key file under wwwroot, resolved from
            // the process's current directory.
            var keyFile = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "wwwroot", "BraveVo_Certificate", "google_cloud_vision_service_account.json");

            VALDEDOR.OCR.Core ocrService = new VALDEDOR.OCR.Core(keyFile);
            try
            {
                // A missing or empty file, or any extension other than .jpg or .jpeg, falls
                // through to the "No image selected." reply below.
                if (file != null && file.Length > 0)
                {
                    // Lower-casing lets ".JPG" and ".Jpeg" pass the extension check.
                    string fileExtension = Path.GetExtension(file.FileName).ToLower();
                    if (fileExtension == ".jpg" || fileExtension == ".jpeg")
                    {
                        string uploadFolder = Path.Combine(Directory.GetCurrentDirectory(), "wwwroot", "VisaDocuments");
                        Directory.CreateDirectory(uploadFolder);
                        string fullUploadFolder = Path.GetFullPath(uploadFolder);
                        // Each upload is stored under a new unique name with the same extension,
                        // and the full path is then resolved so the prefix check below compares
                        // absolute paths.
                        string filePath = Path.GetFullPath(Path.Combine(fullUploadFolder, Guid.NewGuid().ToString("N") + fileExtension));
                        // The trailing separator is part of the prefix, so a path inside a sibling
                        // folder such as "VisaDocuments2" does not pass the check.
                        if (!filePath.StartsWith(fullUploadFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        {
                            return Json(new SuccessMessageReply<bool, string>(false, "Invalid file name."));
                        }
                        using (var stream = new FileStream(filePath, FileMode.Create))
                        {
                            file.CopyTo(stream);
                        }
                        // Blocking on Result holds the request thread until OCR finishes; an OCR
                        // failure surfaces wrapped in an AggregateException, so the catch below
                        // reports that wrapper's message.
                        var text = ocrService.DetectDocumentTextAsync(filePath).Result;
                        MrzResult mrzResult = null;
                        if (IsFront)
                        {
                            // "P<" marks the start of a passport MRZ first line; the text from
                            // that point is split into non-empty lines, and two or more lines go
                            // to MrzParser.Parse.
                            var firstOpeningIndexIndex = text.IndexOf("P<");
                            if (firstOpeningIndexIndex != -1)
                            {
                                var subStr = text.Substring(firstOpeningIndexIndex);
                                var splittedText = subStr.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                if (splittedText.Length > 1)
                                    mrzResult = MrzParser.Parse(splittedText);
                                else if (splittedText.Length == 1 && splittedText[0].StartsWith("P<"))//Make up second line
                                {
                                    var allLines = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                    string line1 = splittedText[0];
                                    var line2 = allLines[allLines.Length - 2];
                                    mrzResult = MrzParser.ParseTwoLines(line1, line2);

                                }

                                // ParseFrontPage receives the full OCR text together with the MRZ
                                // result, which is null when neither branch above produced one.
                                mrzResult = MrzParser.ParseFrontPage(text, mrzResult);
                            }
                            else
                            {
                                // Without "P<", the last two non-empty lines are read as the MRZ.
                                // If the last line starts with '<', both lines shift up by one.
                                // With fewer lines than these indexes need, the exception goes to
                                // the catch.
                                var allLines = text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                if (allLines.Length > 0)
                                {
                                    var line1 = allLines[allLines.Length - 2];
                                    var line2 = allLines[allLines.Length - 1];
                                    if (line2.StartsWith('<'))
                                    {
                                        line1 = allLines[allLines.Length - 3];
                                        line2 = allLines[allLines.Length - 2];
                                    }
                                    mrzResult = MrzParser.ParseTwoLines(line1, line2);
                                }
                            }

                        }
                        else
                            mrzResult = MrzParser.ParseBackPage(text);

                        // A null result serializes to "null" and is still sent with success true,
                        // as happens when the OCR text has no non-empty lines.
                        string jsonMrz = JsonConvert.SerializeObject(mrzResult);
                        return Json(new SuccessMessageReply<bool, string>(true, jsonMrz));
                    }
                }

                return Json(new SuccessMessageReply<bool, string>(false, "No image selected."));
            }
            catch (Exception ex)
            {
#pragma warning disable CS0612 // Type or member is obsolete
                // The full exception goes to the "OCRLogs" log, while the client receives only its
                // message.
                LogHelper.WriteLogs($"Error while processing the image for OCR:{ex.ToString()}", "OCRLogs");
#pragma warning restore CS0612 // Type or member is obsolete
                return Json(new SuccessMessageReply<bool, string>(false, ex.Message));
            }


        }

        /// <summary>
        /// Always replies with success true; the result text comes from CommonBL.getArbic.
        /// </summary>
        [HttpPost]
        public ActionResult GetArbicOnTextLeave(string englishText)
        {
            string ArbicText =  CommonBL.getArbic(englishText);            
            return Json(new SuccessMessageReply<bool, string>(true, ArbicText));
        }
        /// <summary>
        /// Loads the SearchDetails row whose SearchId matches the session's search request and
        /// overwrites its travel date, booking detail, passenger summary and amount. Email and
        /// phone are overwritten only when non-empty, so earlier values survive blank input. The
        /// catch rethrows unchanged, so any failure reaches the caller.
        /// </summary>
        public void addTravellerSearchDetails(PassengerDetailsRequest objPassengerDetailsRequest)
        {

            try
            {
                Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
                if (objVisa_Search_RQ != null && objVisa_Search_RQ.SearchId > 0)
                {
                    using (STPEntities dc = new STPEntities())
                    {
                        SearchDetails objSearchDetails = dc.SearchDetails.Where(c => c.SearchId == objVisa_Search_RQ.SearchId).FirstOrDefault();
                        if (objSearchDetails != null)
                        {

                            // If VisaDepartureDate is a nullable date, ToString of a missing value
                            // is empty, so the date is copied only when one is set.
                            if (!string.IsNullOrEmpty(objVisa_Search_RQ.VisaDepartureDate.ToString()))
                            {
                                objSearchDetails.TravelDate = objVisa_Search_RQ.VisaDepartureDate;
                            }

                            // BookingDetail ends up holding only the VisaType text.
                            string BookingDetail = "";

                            if (objVisa_Search_RQ != null)
                                BookingDetail += objVisa_Search_RQ.VisaType;

                            objSearchDetails.BookingDetail = BookingDetail;

                            int TotalPaxCount = objPassengerDetailsRequest.PassengerDetails.Count;
                            // Uses the first passenger's name plus a count of the others, e.g.
                            // three passengers with first name A and surname B give "A B +2", and
                            // one gives "A B". An empty passenger list throws here.
                            objSearchDetails.PaxDetail = objPassengerDetailsRequest.PassengerDetails[0].FirstName + " "
                                + objPassengerDetailsRequest.PassengerDetails[0].SurName + (TotalPaxCount > 1 ? " +" + (TotalPaxCount - 1) : "");

                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.Email))
                            {
                                objSearchDetails.PG_PaxEmailAddress = objPassengerDetailsRequest.Email;
                            }


                            if (!string.IsNullOrEmpty(objPassengerDetailsRequest.Phone_PhoneNumber))
                            {
                                objSearchDetails.PG_PaxContactNo = objPassengerDetailsRequest.Phone_PhoneNumber;
                            }

                            objSearchDetails.Amount = objVisa_Search_RQ.Price;

                            dc.SearchDetails.Update(objSearchDetails);
                            dc.SaveChanges();

                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }


        /// <summary>
        /// Returns "Success" or a localized message with "__" and the zero-based index of the
        /// offending passenger appended. For example, with a limit of 12 and a 14-year-old child at
        /// index 3, the result is the child-age message with #Age replaced by 12, followed by
        /// "__3". PassengerDetails must list adults first and then children.
        /// </summary>
        public string ValidateTravellersDetails(PassengerDetailsRequest objPassengerDetailsRequest)
        {
            string Result = "Success";

            // Any nonzero Visa_HideChild setting skips all age checks; a non-numeric value makes
            // Convert.ToInt32 throw.
            int HideChild = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Visa_HideChild")) ? "0" : Shared.Value("Visa_HideChild").ToString());
            MELTAFEN.Models.VisaTypeMaster objVisaTypeMaster = new MELTAFEN.Models.VisaTypeMaster();
            Visa_Search_RQ objVisa_Search_RQ = SessionHelper.GetObjectFromJson<Visa_Search_RQ>(En_Session.Visa_Search_RQ.ToString());
            if (objVisa_Search_RQ != null && HideChild == 0)
            {
                objVisaTypeMaster = VALDEDOR.Visa.VisaTypeMasterBL.FetchById(objVisa_Search_RQ.VisaTypeId);
                for (int PaxCount = 0; PaxCount < objVisa_Search_RQ.NumberOfAdult; PaxCount++)
                {
                    // Age is measured at the departure date; the cast throws when a passenger has
                    // no date of birth.
                    int Age = ZentaVik.Utility.DateTimeUtil.YearsDifference(objVisa_Search_RQ.VisaDepartureDate, (DateTime)objPassengerDetailsRequest.PassengerDetails[PaxCount].DateOfBirth);
                    // An age equal to the limit passes both the adult and the child check. Each
                    // loop stops at its first failure, but the child loop runs after the adult
                    // loop, so a child failure replaces an adult one.
                    if (Age < objVisaTypeMaster.Visa_Child_Upper_Age)
                    {
                        Result = Resources.GetResourceString("Visa.AdultAgeValidation").Replace("#Age", Convert.ToString(objVisaTypeMaster.Visa_Child_Upper_Age));
                        Result = Result + "__" + PaxCount.ToString();
                        break;
                    }
                }
                for (int PaxCount = objVisa_Search_RQ.NumberOfAdult; PaxCount < (objVisa_Search_RQ.NumberOfAdult + objVisa_Search_RQ.NumberOfChild); PaxCount++)
                {
                    int Age = ZentaVik.Utility.DateTimeUtil.YearsDifference(objVisa_Search_RQ.VisaDepartureDate, (DateTime)objPassengerDetailsRequest.PassengerDetails[PaxCount].DateOfBirth);
                    if (Age > objVisaTypeMaster.Visa_Child_Upper_Age)
                    {
                        Result = Resources.GetResourceString("Visa.ChildAge").Replace("#Age", Convert.ToString(objVisaTypeMaster.Visa_Child_Upper_Age));
                        Result = Result + "__" + PaxCount.ToString();
                        break;
                    }
                }
            }

            return Result;


        }

    }
}
