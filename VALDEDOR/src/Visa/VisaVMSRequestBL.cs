/*
 * Builds the JSON request bodies for the visa-management service and returns them as strings for
 * callers to send. FetchVisaDetails in VMSServiceBL passes GetVisaDetailsRQ's output to the
 * web-service client. Each method reads the API key, user name and password from shared settings
 * on every call and puts them in a LoginRequest. It then adds that operation's fields and
 * serializes the whole object with Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;
using MELTAFEN;
using TalviNex;
using TalviNex.Visa;
using STPSessionHelper;
using ObbeMex;
using System.Collections.Generic;
using System.Linq;
using ZentaVik;
using static ObbeMex.Hotel.Hotel_Search_WS;
using MELTAFEN.Models;
using System.IO;

namespace VALDEDOR.Visa
{
    public class VisaVMSRequestBL
    {
        public static string GetGenericMasterRQ(string GenericType, int GenericParentId = 0)
        {
            // A setting that is missing or empty becomes "". Shared.Value is called a second time
            // to get a non-empty value.
            string VMS_ApiKey = string.IsNullOrEmpty(Shared.Value("Zaldarel_VMSApiKey")) ? "" : Shared.Value("Zaldarel_VMSApiKey");
            string VMS_UserName = string.IsNullOrEmpty(Shared.Value("Zaldarel_VMSUserName")) ? "" : Shared.Value("Zaldarel_VMSUserName");
            string VMS_Password = string.IsNullOrEmpty(Shared.Value("Zaldarel_VMSPassword")) ? "" : Shared.Value("Zaldarel_VMSPassword");
            string data = JsonConvert.SerializeObject(new GenericMasterRoot()
            {
                request = new Request()
                {
                    GenericType = GenericType,
                    GenericParentId = GenericParentId,
                    LoginRequest = new LoginRequest()
                    {
                        ApiKey = VMS_ApiKey,
                        UserName = VMS_UserName,
                        Password = VMS_Password
                    }
                }
            });
            return data;
        }
        public static string GetVisaDocumentTypeListRQ()
        {
            // The ?? operator replaces only null, and an empty setting stays empty, so the outcome
            // matches the IsNullOrEmpty form above.
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
            // Replace works on the serialized text, so the top-level "LoginRequest" key goes out
            // as "loginRequest".
            string data = JsonConvert.SerializeObject(new LoginRequestRQ()
            {
                LoginRequest = new LoginRequest()
                {
                    ApiKey = VMS_ApiKey,
                    UserName = VMS_UserName,
                    Password = VMS_Password
                }
            }).Replace("LoginRequest", "loginRequest");
            return data;
        }
        public static string GetVisaDataDeteleInVMSRQ(string VMS_FileNO, string Remark = "")
        {
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
            string data = JsonConvert.SerializeObject(new RootDeleteVisaRQ()
            {
                applicationData = new DeleteVisanDataFromVMS()
                {
                    VMSDocNumber = VMS_FileNO,
                    DeleteRemarks = Remark,
                    LoginRequest = new LoginRequest()
                    {
                        ApiKey = VMS_ApiKey,
                        UserName = VMS_UserName,
                        Password = VMS_Password
                    }
                }
            });
            return data;
        }
        public static string FetchVisaApplicationStatusRQ(string VMSFileNO, string PassportNO)
        {
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
            // The lookup is by application number and passport number. Airline code, arrival and
            // departure dates and PNR go out as empty strings.
            string data = JsonConvert.SerializeObject(new GetVisaApplicationStatusRQ()
            {
                statusRequest = new StatusRequest()
                {
                    ApplicationNo = VMSFileNO,
                    PassportNo = PassportNO,
                    AirlineCode = "",
                    ArrivalDate = "",
                    DepartureDate = "",
                    PNR = "",
                    LoginRequest = new LoginRequest()
                    {
                        ApiKey = VMS_ApiKey,
                        UserName = VMS_UserName,
                        Password = VMS_Password
                    }
                }
            });
            return data;
        }
        public static string UploadDocumentsOnVisaApplicationRQ(string VMSFileNO, string PassportNO, int BookingId, int PaxId)
        {
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
            // All document rows for the booking are loaded. The loop then keeps only this
            // passenger's rows that have a positive GenericDocumentId.
            List<BookPaxDocumentDetails> bookPaxDocumentDetails = BookingBL.FetchBookPaxDocumentDetailsByBookingID(BookingId);
            List<DocumentList> documentList = new List<DocumentList>();
            // The counter gives the documents file names "0", "1", "2" and so on, in the order of
            // the filtered rows.
            int i = 0;
            string baseUrl = $"{HttpContextHelper.Current.Request.Scheme}{Uri.SchemeDelimiter}{HttpContextHelper.Current.Request.Host}";
            foreach (var doc in bookPaxDocumentDetails
                .Where(c => c.BookPaxDetailId == PaxId && c.GenericDocumentId != null && c.GenericDocumentId > 0))
            {
                DocumentList data = new DocumentList();
                // The filter has already ruled out null and non-positive ids, so the conversion
                // gets a real value.
                data.DocId = ToInt(doc.GenericDocumentId);
                data.DocName = doc.DocName;
                data.FilePath = ($"{baseUrl}/VisaDocuments/{doc.DocumentURL}");
                data.FileName = $"{i}";
                // For example, "scan.PDF" gives "pdf". A URL with no extension gives an empty
                // string, and a null URL gives null through the ?. operator. Both of these fall
                // back to "jpeg" on the next line.
                string extension = Path.GetExtension(doc.DocumentURL)?.TrimStart('.').ToLower();
                data.FileExtension = !string.IsNullOrEmpty(extension) ? extension : "jpeg";
                documentList.Add(data);
                i++;
            }
            // If no document matches, the request is still built and sent with an empty
            // DocumentList.
            string data2 = JsonConvert.SerializeObject(new UploadDocumentRQ()
            {
                documentUploadRequest = new DocumentUploadRequest()
                {
                    VMSDocNumber = VMSFileNO,
                    PassportNumber = PassportNO,
                    DocumentList = documentList,
                    LoginRequest = new LoginRequest()
                    {
                        ApiKey = VMS_ApiKey,
                        UserName = VMS_UserName,
                        Password = VMS_Password
                    }
                }
            });
            return data2;
        }
        public static string UpdateDispatchStatusOnVisaApplicationRQ(string VMSFileNO, string PassportNO, int PaxId, string DispatchStatusCode, string Remarks = "")
        {
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
            // DispatchStatusCode is passed through unchanged.
            string data = JsonConvert.SerializeObject(new DispatchStatusUpdateRQ()
            {
                dispatchStatusUpdateRequest = new DispatchStatusUpdate()
                {
                    VMSDocNumber = VMSFileNO,
                    PassportNumber = PassportNO,
                    DispatchStatus = DispatchStatusCode,
                    Remarks = !string.IsNullOrEmpty(Remarks) ? Remarks : "",
                    LoginRequest = new LoginRequest()
                    {
                        ApiKey = VMS_ApiKey,
                        UserName = VMS_UserName,
                        Password = VMS_Password
                    }
                }
            });
            return data;
        }
        #region Visa Repoting
        /// <summary>
        /// ParentType picks which identifier field carries ParentNO. PassportNO defaults to "" when
        /// omitted.
        /// </summary>
        public static string GetVisaDetailsRQ(string ParentType,string ParentNO, string PassportNO="")
        {
            VisaDetailsRequest rQ=new VisaDetailsRequest();
            string VMS_ApiKey = Shared.Value("Zaldarel_VMSApiKey") ?? "";
            string VMS_UserName = Shared.Value("Zaldarel_VMSUserName") ?? "";
            string VMS_Password = Shared.Value("Zaldarel_VMSPassword") ?? "";
           
            VisaDetailsRequestInfo visaDetailsRequestInfo= new VisaDetailsRequestInfo();
            LoginRequest loginRequest = new LoginRequest();

            loginRequest.ApiKey = VMS_ApiKey;
            loginRequest.UserName = VMS_UserName;
            loginRequest.Password = VMS_Password;

            // The match is an exact, case-sensitive comparison with the enum member names. "VISA"
            // fills VisaNumber and "APP" fills ApplicationNo. Any other value leaves both unset,
            // and only the passport number and login are sent.
            if(ParentType==En_AdvanceQuery_ParentType.VISA.ToString())
            visaDetailsRequestInfo.VisaNumber = ParentNO;
            if(ParentType==En_AdvanceQuery_ParentType.APP.ToString())
            visaDetailsRequestInfo.ApplicationNo = ParentNO; 

            visaDetailsRequestInfo.PassportNo = PassportNO;
            visaDetailsRequestInfo.LoginRequest = loginRequest;

            rQ.request = visaDetailsRequestInfo;

            // Indented output changes only whitespace in the body, not its content.
            var data = JsonConvert.SerializeObject(rQ, Newtonsoft.Json.Formatting.Indented); // Beautify
            return data;
        }
        #endregion
    }
}
