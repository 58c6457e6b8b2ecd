/*
 * Posts JSON requests for visa operations to the VMS service and turns the JSON replies into typed
 * response objects. Every public method goes through Call. The methods differ only in the
 * operation path, the response type and a request name built from the method's ids.
 */
using System;
using Newtonsoft.Json;
using ObbeMex.Air;
using TalviNex;
using TalviNex.Visa;

namespace ObbeMex.Visa
{
    /// <summary>
    /// The visa management service (VMS): each call posts the JSON request VisaVMSRequestBL built to
    /// the service's operation under the setting Zaldarel_VMSURL and reads the JSON reply.
    /// </summary>
    public static class VisaVMSWS
    {
        private static T Call<T>(string Operation, string Request, string RequestName)
        {
            // Trailing slashes are cut from the setting before one is added, so a base with or
            // without a final "/" gives base/GetVisaDetails. A missing setting gives
            // "/GetVisaDetails".
            string url = (Shared.Value("Zaldarel_VMSURL") ?? "").TrimEnd('/') + "/" + Operation;
            string response = SupplierHttp.Post(url, Request, "application/json", null, En_Provider.ZaldarelVMS.ToString(), RequestName);
            // A null or empty reply returns default(T) instead of being deserialized.
            return string.IsNullOrEmpty(response) ? default(T) : JsonConvert.DeserializeObject<T>(response);
        }

        public static GetVisaDetailsRS GetVisaDetails(string Request, string ParentApplicationNo, string ParentType)
        {
            // For example, ParentType "A" and ParentApplicationNo "12" give the request name
            // GetVisaDetails_A_12.
            return Call<GetVisaDetailsRS>("GetVisaDetails", Request, "GetVisaDetails_" + ParentType + "_" + ParentApplicationNo);
        }

        public static SaveVisaDetailsRS SaveVisaDetails(string Request, int BookingId)
        {
            return Call<SaveVisaDetailsRS>("SaveVisaDetails", Request, "SaveVisaDetails_" + BookingId);
        }

        public static UploadDocumentsOnVisaApplicationRS UploadDocumentsOnVisaApplicationRS(string Request, int PaxId)
        {
            // The method name differs from the operation; this one posts to UploadDocuments.
            return Call<UploadDocumentsOnVisaApplicationRS>("UploadDocuments", Request, "UploadDocuments_" + PaxId);
        }

        public static UpdateDispatchStatusRS UpdateDispatchStatusResultOnVisaApplicationRS(string Request, int PaxId)
        {
            return Call<UpdateDispatchStatusRS>("UpdateDispatchStatus", Request, "UpdateDispatchStatus_" + PaxId);
        }

        public static GetVisaApplicationStatusRS GetVisaApplicationStatusFromVMS(string Request, int PaxId)
        {
            return Call<GetVisaApplicationStatusRS>("GetVisaApplicationStatus", Request, "GetVisaApplicationStatus_" + PaxId);
        }
    }
}
