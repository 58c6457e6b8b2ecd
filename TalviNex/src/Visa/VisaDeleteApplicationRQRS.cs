/*
 * Delete request and response. RootDeleteVisaRQ wraps a document number, remarks and a
 * LoginRequest under applicationData, and the response reuses SaveVisaDetailsResult for its
 * result.
 */
namespace TalviNex.Visa
{
    public class DeleteVisanDataFromVMS
    {
        public string VMSDocNumber { get; set; }
        public string DeleteRemarks { get; set; }

        public LoginRequest LoginRequest { get; set; }

    }
    public class RootDeleteVisaRQ
    {
        public DeleteVisanDataFromVMS applicationData { get; set; }
    }
    public class DeleteVisaDataFromVMSRS
    {
        public SaveVisaDetailsResult DeleteVisaApplicationResult { get; set; }
    }
}
