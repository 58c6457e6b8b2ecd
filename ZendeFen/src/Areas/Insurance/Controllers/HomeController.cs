/*
 * Turns the posted confirmation HTML into a stored HTML file and a PDF, emails the insurance
 * booking with supplier-specific body text and attachments, then records LPO and trip-request
 * changes and returns a JSON reply. All booking data is read from session: the insurance search
 * request, the passenger details request, the user group and the company keys. The steps depend on
 * their order: the HTML is saved under ~/PDF before the converter fetches it back by URL, and the
 * resulting PDF must exist before it is attached to the mail. At the end IsEmailSend is set and
 * the request is written back to session, so later calls in the same session skip the back-office
 * notification mails. Any exception inside the main block is caught and turned into the reply
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController : ZendeFen.Classes.BaseController
    {
        /// <summary>
        /// pcontent1 is the confirmation page used for the PDF and mail. pcontent2 is used only for
        /// the master PNR itinerary. Both are passed through the flight controller's
        /// RemoveActiveContent before they are saved or parsed.
        /// </summary>
        public ActionResult ConfirmationToPdf(string pcontent1, string pcontent2)
        {

            // Stays empty unless the master PNR itinerary branch fills it from
            // AddToItineraryHtmlString. It is returned as the second value of the reply, on both
            // success and failure.
            string preUrl = "";
            // Returned as "success" unless the catch block replaces it with the role-wise error
            // text. Failures while sending mail are logged and do not change it.
            string msg = "success";
            string mail_content = pcontent1;
            #region insurance variable

            // At most one of these flags ends up true. It is chosen by the supplier on the session
            // request or, when there is none, by the first supplier switch set to "1" in
            // configuration.
            bool IsAxa = false;
            bool IsAIE = false;
            bool IsIsa = false;
            bool IsIxdalin = false;
            bool IsWissen = false;
            bool IsGIG = false;
            bool IsOriental = false;
            bool IsQIC = false;




            #endregion

            // The new instance is replaced at once by the session copy. If InsSearchRQ is absent,
            // the reads of SearchId inside the try block end in the catch branch.
            TalviNex.Insurance.Ins_Search_RQ objRQ = new TalviNex.Insurance.Ins_Search_RQ();
            objRQ = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(TalviNex.En_Session.InsSearchRQ.ToString());
            // Defaults to "0" when unset. It only matters for guests (no user group), where "1"
            // adds the confirmation PDF to the mail.
            string B2C_IsEmailWithAttachment = string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_IsEmailWithAttachment")) ? "0" : ObbeMex.Shared.Value("B2C_IsEmailWithAttachment");

            // The supplier is matched against enum names as exact strings. A value that matches
            // none leaves every flag false, so the #body# placeholder is never filled further
            // down.
            if (objRQ != null && !string.IsNullOrEmpty(objRQ.Supplier))
            {
                if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.AXA.ToString())
                {
                    IsAxa = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.AIE.ToString())
                {
                    IsAIE = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.ISA.ToString())
                {
                    IsIsa = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.Ixdalin.ToString())
                {
                    IsIxdalin = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.WIS.ToString())
                {
                    IsWissen = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.GIG.ToString())
                {
                    IsGIG = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.ORIENTAL.ToString())
                {
                    IsOriental = true;
                }
                else if (objRQ.Supplier == TalviNex.En_InsuranceSupplier.QIC.ToString())
                {
                    IsQIC = true;
                }
            }

            else if (System.Convert.ToString(ObbeMex.Shared.Value("AXA_IsActive")) == "1")
            {
                IsAxa = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("AIG_IsActive")) == "1")
            {
                IsAIE = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("ISA_IsActive")) == "1")
            {
                IsIsa = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("IxdalinTakaful_IsActive")) == "1")
            {
                IsIxdalin = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("WIS_IsActive")) == "1")
            {
                IsWissen = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("GIG_IsActive")) == "1")
            {
                IsGIG = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("Oriental_IsActive")) == "1")
            {
                IsOriental = true;
            }
            else if (System.Convert.ToString(ObbeMex.Shared.Value("QIC_ISActive")) == "1")
            {
                IsQIC = true;
            }
            // Everything from here down runs inside one try, so a failure at any step skips the
            // remaining steps and returns the error text.
            try
            {

                // Supplies the payment type, the contact and CC addresses, the CR voucher number
                // and the passenger names for the mail.
                TalviNex.Insurance.PassengerDetailsRequest req = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.PassengerDetailsRequest>(TalviNex.En_Session.PassengerDetailRequest.ToString());

                #region | Master PNR Itinerary |
                // The master PNR itinerary is built only when this setting is 1 and the user is in
                // a user group but not an individual.
                int LORRADEX_MasterPNR = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LORRADEX_MasterPNR")) ? "0" : ObbeMex.Shared.Value("LORRADEX_MasterPNR"));
                if (LORRADEX_MasterPNR == 1 && VALDEDOR.CommonBL.IsUsergroup() && !VALDEDOR.CommonBL.Is_Individual())
                {
                    // Without a pending middle-cart passenger item in session, nothing is saved
                    // for the itinerary.
                    if (HttpContext.Session.GetString(TalviNex.En_Session.BQ_MiddleCartPax.ToString()) != null)
                    {
                        // Saved under ~/Itinerary/MasterPNRTransections as SearchId_NewBookingId,
                        // e.g. SearchId 12 and booking 345 give "12_345".
                        VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent2), "~/Itinerary/MasterPNRTransections", objRQ.SearchId + "_" + objRQ.NewBookingId, false, TalviNex.En_DocumentName.Itinerary);
                        // The cart is updated only when the search request asked for the itinerary
                        // to be mailed.
                        if (objRQ.SendMailForItinerary)
                        {
                            TalviNex.ItineraryCart.ItineraryCart itineraryCart = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>(TalviNex.En_Session.BQ_MiddleCartRQ.ToString());
                            TalviNex.ItineraryCart.ItineraryItem objItineraryItem = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryItem>(TalviNex.En_Session.BQ_MiddleCartPax.ToString());

                            HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
                            htmlDocument.LoadHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent2));
                            // Picks the divs whose id starts with segment_Insurance_. The first
                            // one becomes the item's booking section, and the ticketing and
                            // remarks sections are cleared.
                            HtmlAgilityPack.HtmlNodeCollection segmentNodes = htmlDocument.DocumentNode.SelectNodes("//div[starts-with(@id, 'segment_Insurance_')]");
                            objItineraryItem.BookingDiv = segmentNodes[0].OuterHtml;
                            objItineraryItem.TicketingDiv = "";
                            objItineraryItem.RemarksDiv = "";
                            // The updated item is written back so the session copy matches what is
                            // added to the cart below.
                            STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.BQ_MiddleCartPax.ToString(), objItineraryItem);

                            // A cart loaded with no list gets an empty one so the lookup and Add
                            // below can run.
                            if (itineraryCart.ItineraryItemList == null)
                            {
                                itineraryCart.ItineraryItemList = new List<TalviNex.ItineraryCart.ItineraryItem>();
                            }
                            // Matching on BookingId keeps a repeated call from adding the same
                            // booking to the cart twice.
                            bool isAlreadyAdded = itineraryCart.ItineraryItemList.Any(c => c.BookingId == objItineraryItem.BookingId);
                            if (!isAlreadyAdded)
                            {
                                itineraryCart.ItineraryItemList.Add(objItineraryItem);
                            }
                            STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.BQ_MiddleCartRQ.ToString(), itineraryCart);
                            // The itinerary HTML string from the cart becomes the preUrl returned
                            // to the caller.
                            preUrl = VALDEDOR.ItineraryBal.ItineraryBL.AddToItineraryHtmlString();
                        }
                    }
                }
                #endregion

                // Rewrites root-relative asset paths so the saved copy loads them relative to its
                // own folder, e.g. "/Content/site.css" becomes "../../Content/site.css". The
                // responsive stylesheet is swapped out for the PDF.
                pcontent1 = pcontent1.Replace("/Content", "../../Content");
                pcontent1 = pcontent1.Replace("/Scripts", "../../Scripts");
                pcontent1 = pcontent1.Replace("responsive.css", "responsiveNotUse.css");

                #region  | Set Document Type as Confirmation for CRT and CRC |
                // Stays None unless the corporate uses an approval process and the user group is
                // CRT or CRC, in which case the file is saved as a Confirmation document.
                TalviNex.En_DocumentName documentType = TalviNex.En_DocumentName.None;

                int Corporateid = 0;
                bool AllowApproval = false;
                // Corporateid stays 0 without a company in session. A null IsApprovalProcess
                // counts as no approval.
                if (HttpContext.Session.GetString(TalviNex.En_Session.BUserCompany.ToString()) != null)
                {
                    Corporateid = Convert.ToInt32(HttpContext.Session.GetString(TalviNex.En_Session.BUserCompany.ToString()));
                    AllowApproval = VALDEDOR.Users.CorporateBL.FetchById(Corporateid).IsApprovalProcess ?? false;
                }

                // userGroup is null when the session has no UserGroup entry. Later branches use
                // that to tell guests from logged-in groups.
                MELTAFEN.Models.UserGroup userGroup = HttpContext.Session.GetString(TalviNex.En_Session.UserGroup.ToString()) == null ? null : STPSessionHelper.SessionHelper.GetObjectFromJson<MELTAFEN.Models.UserGroup>(TalviNex.En_Session.UserGroup.ToString());
                if (AllowApproval && userGroup != null)
                {
                    if (userGroup.GroupType == "CRT" || userGroup.GroupType == "CRC")
                    {
                        documentType = TalviNex.En_DocumentName.Confirmation;
                    }
                }

                // This saved HTML file, named SearchId_NewBookingId, is the page the PDF converter
                // fetches through pdfPath below.
                VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(ZendeFen.Areas.Flight.Controllers.HomeController.RemoveActiveContent(pcontent1), "~/PDF", objRQ.SearchId + "_" + objRQ.NewBookingId, true, documentType);

                #endregion
                // Base address of the current request, e.g. "https" + "://" + "host:port". The
                // converter fetches the saved HTML from it.
                string URL = Request.Scheme + System.Uri.SchemeDelimiter + Request.Host.ToString();



                #region | AWSS3 Path for pdf|

                // A second read of the same session request. Its NewBookingId, SearchId and
                // SelectedProduct feed the file names, mail body and attachments from here on.
                TalviNex.Insurance.Ins_Search_RQ InsurResult = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.Insurance.Ins_Search_RQ>(TalviNex.En_Session.InsSearchRQ.ToString());
                string pdfPath = "/PDF/" + objRQ.SearchId + "_" + InsurResult.NewBookingId + ".html";
                // When AWSS3_OptionalUrl is set it replaces the request base, so the converter
                // fetches the HTML from that address instead.
                string AWSS3_OptionalUrl = string.IsNullOrEmpty(ObbeMex.Shared.Value("AWSS3_OptionalUrl")) ? "" : ObbeMex.Shared.Value("AWSS3_OptionalUrl");
                int AWSS3_IsActive = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("AWSS3_IsActive")) ? "1" : ObbeMex.Shared.Value("AWSS3_IsActive"));
                if (!string.IsNullOrEmpty(AWSS3_OptionalUrl))
                {
                    URL = AWSS3_OptionalUrl;

                }
                // Set to 1 here, so HtmlToPdf_Dll is the conversion call that runs.
                int IsDownloaderDLL = 1;
                #endregion  
                if (IsDownloaderDLL == 1)
                {
                    
                    // Writes the PDF into ~/PDF under the same SearchId_NewBookingId name. The
                    // attachment step further down expects that .pdf file there.
                    VALDEDOR.Classes.SavePrintHtmlPdf.HtmlToPdf_Dll(URL + pdfPath, "~/PDF", objRQ.SearchId + "_" + objRQ.NewBookingId, 0);
                }
                else
                {
                    VALDEDOR.Classes.SavePrintHtmlPdf.HtmlToPdf(URL + pdfPath, "~/PDF", objRQ.SearchId + "_" + objRQ.NewBookingId);
                }
                #region Email

                // Its Email is placed either in To slot 1 or in BCC slot 0, depending on the BCC
                // setting and the company keys.
                TalviNex.Model.BookingContact objBookingContact = VALDEDOR.CommonBL.Get_BookingContact(1, 0);
                MELTAFEN.Models.EmailTemplates objemail = new MELTAFEN.Models.EmailTemplates();

                // Logged-in groups other than WLK get the Insurance_Booking template. Guests and
                // WLK get the B2C template, using its order-only variant when the payment type is
                // Order.
                if (HttpContext.Session.GetString(TalviNex.En_Session.UserGroup.ToString()) != null
                    && userGroup.GroupType != "WLK")
                {
                    objemail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Insurance_Booking");
                }
                else
                {
                    if (req.PaymentType != TalviNex.En_PaymentType.Order)
                    {
                        objemail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Insurance_Booking_EmailB2C");
                    }


                    else
                    {
                        objemail = VALDEDOR.EmailTemplatesBL.FetchByEmailType("Insurance_Booking_EmailB2C_OrderOnly");
                    }

                }
                // A missing template falls back to Insurance_Booking and then to an empty object,
                // so the later reads of Body and Subject have an object to work on.
                objemail = objemail ?? VALDEDOR.EmailTemplatesBL.FetchByEmailType("Insurance_Booking");
                if (objemail == null)
                {
                    objemail = new MELTAFEN.Models.EmailTemplates();
                }



                // To holds customer, booking contact and CC in slots 0 to 2. BCC holds contact and
                // CC in slots 0 and 1. Unused slots stay null.
                string[] To = new string[3];
                string[] BCC = new string[2];

                //To-mail
                string name = req.PassengerDetails[0].FirstName + req.PassengerDetails[0].LastName;
                // The customer always receives the mail directly.
                To[0] = req.Email;
                string B2C_BCCEmailaddress = string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_BCCEmailaddress")) ? "0" : ObbeMex.Shared.Value("B2C_BCCEmailaddress");
                // With B2C_BCCEmailaddress "1" and neither BUserCompany nor BQ_UserCompany in
                // session, the contact is blind-copied. Otherwise it goes to To. E.g. setting "1"
                // with BUserCompany set gives To[1].
                if (B2C_BCCEmailaddress == "1")
                {
                    if (HttpContext.Session.GetString(TalviNex.En_Session.BUserCompany.ToString()) == null
                    && HttpContext.Session.GetString(TalviNex.En_Session.BQ_UserCompany.ToString()) == null)
                    {
                        BCC[0] = objBookingContact.Email;
                    }
                    else
                    {
                        To[1] = objBookingContact.Email;
                    }
                }
                else
                {
                    To[1] = objBookingContact.Email;
                }

                // The CC address follows the same rule as the booking contact: blind copy for
                // guests when the setting is "1", visible recipient otherwise.
                if (B2C_BCCEmailaddress == "1")
                {
                    if (HttpContext.Session.GetString(TalviNex.En_Session.BUserCompany.ToString()) == null
                    && HttpContext.Session.GetString(TalviNex.En_Session.BQ_UserCompany.ToString()) == null)
                    {
                        BCC[1] = req.CcEmailId;
                    }
                    else
                    {
                        To[2] = req.CcEmailId;
                    }
                }
                else
                {
                    To[2] = req.CcEmailId;
                }



                //Body
                string templateBody = string.IsNullOrEmpty(objemail.Body) ? "" : objemail.Body.ToString();
                // The name is first name plus last name with no separator, e.g. "Ann" and "Lee"
                // give "AnnLee".
                templateBody = templateBody.Replace("#UserName#", name);
                // This text is also passed to the back-office notification calls further down,
                // including the AIE lookup link when one is added.
                string bodyContent = "Please find PDF attachment.";
                // Every flagged supplier puts the same PDF notice into #body#. Only AIE appends
                // its policy lookup URL, both as a link and as plain text, when one is present.
                if (IsAxa)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsAIE)
                {
                    if (!string.IsNullOrEmpty(InsurResult.SelectedProduct.PolicyLookupURL))
                    {
                        bodyContent = bodyContent + "<p>Copy given below URL to lookup your policy. Or  <a href='" + InsurResult.SelectedProduct.PolicyLookupURL + "'>Click here to Lookup Policy</a></p> <p>" + InsurResult.SelectedProduct.PolicyLookupURL + "</p>";
                    }
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsIsa)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsIxdalin)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsWissen)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsGIG)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsOriental)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }
                else if (IsQIC)
                {
                    templateBody = templateBody.Replace("#body#", bodyContent);
                }


                // The company name comes from the portal settings fetched with an empty argument.
                templateBody = templateBody.Replace("#CompanyName#", VALDEDOR.PortalSettingsBL.PortalSettings_User("").CompanyName);

                // Whenever a stream comes back for the policy id, it is saved and attached as
                // AXA_Policy.pdf, whichever supplier flag is set.
                System.IO.MemoryStream stream = VALDEDOR.Insurance.InsBookingBL.GetPDFStream(InsurResult.SelectedProduct.PolicyId);
                // create attachment
                System.Net.Mail.Attachment[] attachment = new System.Net.Mail.Attachment[2];
                //AXA
                if (stream != null)
                {
                    // The path is built with backslashes and then converted to the platform
                    // separator, so it also works on non-Windows hosts.
                    string path = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "\\InsurancePDF" + "\\" + InsurResult.SearchId + "_" + InsurResult.NewBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    stream.WriteTo(file);
                    System.Net.Mime.ContentType ct = new System.Net.Mime.ContentType();
                    ct.MediaType = "application/pdf";

                    // The attachment reads from the same MemoryStream that was just copied to the
                    // file.
                    attachment[0] = new System.Net.Mail.Attachment(stream, ct);
                    attachment[0].Name = "AXA_Policy.pdf";
                    file.Close();

                }

                //Ixdalin Takaful
                if (IsIxdalin)
                {
                    if (IxdalinGenratePolicy_Pdf(InsurResult.NewBookingId.ToString()))
                    {
                        string path = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "\\InsurancePDF" + "\\" + InsurResult.SearchId + "_" + InsurResult.NewBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        if (System.IO.File.Exists(path))
                        {
                            System.Net.Mime.ContentType ct = new System.Net.Mime.ContentType();
                            ct.MediaType = "application/pdf";

                            attachment[0] = new System.Net.Mail.Attachment(path, ct);
                            attachment[0].Name = "Ixdalin Takaful Insurance.pdf";
                        }
                    }
                }

                // WIS documents are fetched only for non-Order payments. Inbound bookings, where
                // the destination equals WIS_Region, use the document service, and the others
                // decode the Base64 documents stored on the product.
                if (IsWissen && req.PaymentType != TalviNex.En_PaymentType.Order)
                {
                    string destination = string.IsNullOrEmpty(ObbeMex.Shared.Value("WIS_Region")) ? "" : ObbeMex.Shared.Value("WIS_Region");

                    if (InsurResult.Destination == destination)
                    {
                        bool IsDownloadPdf = ObbeMex.Insurance.WIS.WIS_PurchaseWS.Inbound_Getdocuments(InsurResult);
                    }
                    else
                    {

                        string WordingFilepath = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "\\InsurancePDF" + "\\Wording_" + InsurResult.SearchId + "_" + InsurResult.NewBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        string CertificateFilepath = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "\\InsurancePDF" + "\\Certificate_" + InsurResult.SearchId + "_" + InsurResult.NewBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                        // The files are written only when neither exists yet. FileMode.CreateNew
                        // would throw on an existing file.
                        if (!System.IO.File.Exists(CertificateFilepath) && !System.IO.File.Exists(WordingFilepath))
                        {
                            if (!string.IsNullOrEmpty(objRQ.SelectedProduct.WIS_PolicyCertificate))
                            {
                                byte[] PolicyCertificateBytes = Convert.FromBase64String(objRQ.SelectedProduct.WIS_PolicyCertificate);
                                System.IO.FileStream stream1 = new System.IO.FileStream(CertificateFilepath, System.IO.FileMode.CreateNew);
                                System.IO.BinaryWriter writer1 = new System.IO.BinaryWriter(stream1);
                                writer1.Write(PolicyCertificateBytes, 0, PolicyCertificateBytes.Length);
                                writer1.Close();
                            }
                            if (!string.IsNullOrEmpty(objRQ.SelectedProduct.WIS_PolicyWording))
                            {
                                byte[] PolicyWordingBytes = Convert.FromBase64String(objRQ.SelectedProduct.WIS_PolicyWording);
                                System.IO.FileStream stream2 = new System.IO.FileStream(WordingFilepath, System.IO.FileMode.CreateNew);
                                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream2);
                                writer.Write(PolicyWordingBytes, 0, PolicyWordingBytes.Length);
                                writer.Close();
                            }
                        }
                    }
                }
                //GIG
                if (IsGIG && req.PaymentType != TalviNex.En_PaymentType.Order)
                {
                    ObbeMex.Insurance.GIG.GIG_Document.GetPolicyDocument(InsurResult);
                }
                //Oriental
                if (IsOriental && req.PaymentType != TalviNex.En_PaymentType.Order)
                {
                    ObbeMex.Insurance.Oriental.ApproveTravelPolicy.GetTravelCertificate(InsurResult);
                }
                //QIC
                if (IsQIC && req.PaymentType != TalviNex.En_PaymentType.Order)
                {
                    ObbeMex.Insurance.QIC.QIC_Document.Policyreport(InsurResult);
                }


                //To Add Attachment
                if ((HttpContext.Session.GetString(TalviNex.En_Session.UserGroup.ToString()) != null) || (userGroup == null && B2C_IsEmailWithAttachment == "1"))
                {
                    string path = (ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "\\PDF" + "\\" + InsurResult.SearchId + "_" + InsurResult.NewBookingId + ".pdf").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    attachment[1] = new System.Net.Mail.Attachment(path);
                    attachment[1].Name = "InsurancePolicyDetails.pdf";
                }
                //End
                string AmtDescription = "<tr><td>";
                AmtDescription += "<b>CC No : </b>" + InsurResult.SelectedProduct.PG_CreditCardNo;
                AmtDescription += "<b>RRN : </b>" + InsurResult.SelectedProduct.PG_ReceiptNo + "&nbsp;&nbsp;";
                AmtDescription += "<b>Transaction ID : </b>" + InsurResult.SelectedProduct.PG_TransactionNo + "&nbsp;&nbsp;";
                AmtDescription += "<b>Amount : </b>" + InsurResult.SelectedProduct.PG_Amount + "&nbsp;&nbsp;";
                AmtDescription += "</td></tr>";


                // email and objemail are the same object, so the subject set here is the one later
                // logged and sent as objemail.Subject.
                MELTAFEN.Models.EmailTemplates email = objemail;
                // With a template subject this gives first name, surname and the subject with
                // #SuperPNRNO# replaced, e.g. "Ann", "Lee", "Ref #SuperPNRNO#" and 987 give "Ann
                // Lee Ref 987". Without a subject it is first name plus last name with no space.
                email.Subject = !string.IsNullOrEmpty(objemail.Subject) ? req.PassengerDetails[0].FirstName + " " + req.PassengerDetails[0].SurName + " " + objemail.Subject.Replace("#SuperPNRNO#", InsurResult.NewSuperPNRNo.ToString()) : req.PassengerDetails[0].FirstName + " " + req.PassengerDetails[0].LastName + (objemail.Subject ?? "").Replace("#SuperPNRNO#", InsurResult.NewSuperPNRNo.ToString());

                // Marks guests (no user group) and WLK users. Either one receives the customer
                // mail even when a company is in session.
                bool toc = false;

                if (HttpContext.Session.GetString(TalviNex.En_Session.UserGroup.ToString()) == null)
                {
                    toc = true;
                }
                else if (userGroup.GroupType == "WLK")
                {
                    toc = true;
                }

                // The customer mail is sent to guests, WLK users and any session with no company
                // key. Other company users get only the back-office notifications below.
                if (toc || (HttpContext.Session.GetString(TalviNex.En_Session.BUserCompany.ToString()) == null && HttpContext.Session.GetString(TalviNex.En_Session.BQ_UserCompany.ToString()) == null))
                {
                    string EmailConfirm = "";
                    // Renders the confirmation view to a string. The body that is finally sent is
                    // this rendered view with CSS inlined, because the assignment after the try
                    // replaces the concatenated text.
                    EmailConfirm = ZendeFen.Classes.Helper.viewtostring(this, "~/Areas/Insurance/Views/Home/Confirmation/ConfirmationEmailTemplate.cshtml", false);
                    templateBody = templateBody + EmailConfirm;
                    string result = "";
                    try
                    {
                        // PreMailer moves stylesheet rules into inline style attributes, since
                        // many mail clients ignore style blocks. If that fails, the raw view HTML
                        // is sent.
                        PreMailer.Net.InlineResult parts = PreMailer.Net.PreMailer.MoveCssInline(EmailConfirm);
                        result = parts.Html;
                    }
                    catch (Exception)
                    {
                        result = EmailConfirm;
                    }
                    templateBody = result;

                    // When Error_EmailLog is 1, the subject and body are logged before sending,
                    // and the outcome is logged after.
                    int IsResSubject = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("Error_EmailLog")) ? "0" : ObbeMex.Shared.Value("Error_EmailLog").ToString());
                    if (IsResSubject == 1)
                    {
                        VALDEDOR.ErrorLogBL.MyLog(objemail.Subject, templateBody, "Email_", "Function", null);
                    }

                    try
                    {

                        // A send failure is only logged when logging is on. It is not rethrown, so
                        // the reply still reports success.
                        ZentaVik.Utility.SendMail(templateBody, To, objemail.Subject, attachment, "", BCC);

                        if (IsResSubject == 1)
                        {
                            VALDEDOR.ErrorLogBL.MyLog(objemail.Subject, templateBody, "Email_Send_", "Success", null);

                        }

                    }
                    catch (Exception ee)
                    {
                        if (IsResSubject == 1)
                        {
                            VALDEDOR.ErrorLogBL.MyLog(objemail.Subject, ee.Message, "Email_Send_", "Fail", ee);

                        }

                    }
                }



                #region add lpo.

                // For Order payments by user groups, a booking that allows an LPO gets the next
                // LPO number saved on its master record, or "1" when none is generated.
                if (req.PaymentType == TalviNex.En_PaymentType.Order && VALDEDOR.CommonBL.IsUsergroup())
                {
                    if (InsurResult.IsAllowLPO)
                    {
                        MELTAFEN.Models.BookMaster mdl = new MELTAFEN.Models.BookMaster();
                        mdl = VALDEDOR.BookingBL.Fetch_By_BookingId(InsurResult.NewBookingId);
                        long? generatedLPO = 0;
                        if (Corporateid > 0)
                            generatedLPO = VALDEDOR.CommonListsBL.AutoGeneratedNextLPONo(Corporateid);
                        else
                            generatedLPO = VALDEDOR.CommonListsBL.AutoGeneratedNextLPONo(Corporateid);


                        if (generatedLPO.HasValue)
                            mdl.LPO_Number = Convert.ToString(generatedLPO);
                        else
                            mdl.LPO_Number = "1";

                        VALDEDOR.BookingBL.UpdateBookingMaster(mdl);

                    }

                    // For trip-request bookings, the super PNR is flagged and the CR info and
                    // middle-cart entries are cleared from session.
                    if (InsurResult.IsTRRequest)
                    {
                        VALDEDOR.BookingBL.UpdateIsTRRequest(objRQ.NewSuperPNRNo);
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.BQ_CRInfo.ToString(), null);
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.BQ_MiddleCartRQ.ToString(), null);
                        STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.BQ_MiddleCartPax.ToString(), null);

                    }
                }
                #endregion

                // Back-office notifications go only to logged-in groups other than CRT and CRC,
                // and only for bookings that are not trip requests.
                if (!InsurResult.IsTRRequest && userGroup != null && userGroup.GroupType != "CRT" && userGroup.GroupType != "CRC")
                {
                    string msg1 = "";
                    string BookingRefNo = "";
                    // Lead passenger's first and last name, separated by a space, used as the
                    // notification title.
                    msg1 = req.PassengerDetails.FirstOrDefault().FirstName + " " + req.PassengerDetails.FirstOrDefault().LastName;
                    BookingRefNo = InsurResult.SearchId + "_" + InsurResult.NewBookingId;
                    string emailCC = "";
                    emailCC = string.Join(",", To.Where(l => !string.IsNullOrEmpty(l)).Select(l => l));
                    string ApporverEmail = "";
                    // The approver is the user in the CR voucher's Approval_By field. A null there
                    // looks up user 0.
                    if (!string.IsNullOrEmpty(req.CRVoucherNo))
                    {
                        var cr = VALDEDOR.CRVoucher.CRVoucherBL.FetchDetailById(Convert.ToInt32(req.CRVoucherNo));
                        var AprrovalID = cr.Approval_By ?? 0;
                        ApporverEmail = VALDEDOR.Users.UsersBL.FetchUserByUserId(AprrovalID).Email ?? "";
                    }
                    // Only the policy attachment in slot 0 is forwarded, and it may be null when
                    // no policy PDF was produced.
                    System.Net.Mail.Attachment[] SaveAttach = new System.Net.Mail.Attachment[1];
                    SaveAttach[0] = attachment[0];
                    // IsEmailSend is set true and saved at the end of this method, so a repeat
                    // call in the same session skips these mails. A null value counts as false.
                    if (Convert.ToBoolean(objRQ.IsEmailSend) == false)
                    {
                        // Order payments send only the booking mail. Other payments send the sales
                        // slip and the service voucher, then the optional itinerary mails.
                        if (req.PaymentType == TalviNex.En_PaymentType.Order)
                        {

                            VALDEDOR.CommonBL.BookingToEmail(msg1, BookingRefNo, TalviNex.En_STP_Module.Currency, emailCC, SaveAttach, bodyContent);
                        }
                        else
                        {
                            VALDEDOR.CommonBL.SalesSlipToEmail(msg1, BookingRefNo, TalviNex.En_STP_Module.Currency, SaveAttach, bodyContent);
                            VALDEDOR.CommonBL.ServiceVoucherToEmail(msg1, BookingRefNo, TalviNex.En_STP_Module.Currency, emailCC, ApporverEmail, SaveAttach, bodyContent, false);

                            // With this setting at 1, TAM and TAC users whose session is marked as
                            // an itinerary session get the itinerary cart filled and mailed.
                            int B2B_SendItineraryOption = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_SendItineraryOption")) ? "0" : ObbeMex.Shared.Value("B2B_SendItineraryOption").ToString());
                            if (B2B_SendItineraryOption == 1)
                            {
                                if (userGroup.GroupType == "TAM" || userGroup.GroupType == "TAC")
                                {
                                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.Is_ItinerarySession.ToString()) != null &&
                                    Convert.ToBoolean(STPSessionHelper.HttpContextHelper.Current.Session.GetString(TalviNex.En_Session.Is_ItinerarySession.ToString())))
                                    {
                                        FillItineraryCartWithHtml(URL, true);
                                    }
                                }
                            }

                            // With this setting at 1, SAC and SAA sub-agent users get the
                            // itinerary cart filled with the second argument false.
                            int B2B_EmailtopaxfromSubagent = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_EmailtopaxfromSubagent")) ? "0" : ObbeMex.Shared.Value("B2B_EmailtopaxfromSubagent").ToString());
                            if (B2B_EmailtopaxfromSubagent == 1)
                            {
                                if (userGroup.GroupType == "SAC" || userGroup.GroupType == "SAA")
                                {
                                    FillItineraryCartWithHtml(URL, false);
                                }
                            }

                        }
                    }
                }
                //Email Sent To Live Credential
                if (VALDEDOR.CommonBL.Is_LiveBooking())
                {
                    VALDEDOR.CommonBL.BookingLiveCredentialToEmail(objRQ.NewBookingId, null);
                }

                #endregion
                // Cleared on success only. The catch path leaves this and InsurOrderId in session.
                HttpContext.Session.Remove(TalviNex.En_Session.TR_GpBookingId.ToString());
                #region TrRequest Update
                TalviNex.TripPlanner.TRRequestCart reqCart = STPSessionHelper.SessionHelper.GetObjectFromJson<TalviNex.TripPlanner.TRRequestCart>(TalviNex.En_Session.TRCartRQ.ToString());
                int TRId = 0;
                if (reqCart != null)
                    TRId = Convert.ToInt32(reqCart.OrderNo);

                // Written back so later calls see that the notification mails were already sent.
                objRQ.IsEmailSend = true;
                STPSessionHelper.SessionHelper.SetObjectAsJson(TalviNex.En_Session.InsSearchRQ.ToString(), objRQ);

                #endregion

                HttpContext.Session.Remove(TalviNex.En_Session.InsurOrderId.ToString());
                // Success reply carrying "success" and the itinerary URL, which may be empty.
                return Json(new InsuranceBookingReply<string, string>(msg, preUrl));
            }
            catch (Exception ex)
            {
                // The error text is shaped by the user's role. preUrl keeps any value set before
                // the failure.
                msg = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(TalviNex.En_ExceptionType.DataLogicError, System.Reflection.MethodBase.GetCurrentMethod(), ex, ""), true);
                return Json(new InsuranceBookingReply<string, string>(msg, preUrl));
            }
        }

    }

}
