/*
 * VisaDetailsRequest wraps a VisaDetailsRequestInfo under request. That info holds a visa number,
 * application number, passport number and a LoginRequest.
 */
namespace TalviNex.Visa
{
    public class VisaDetailsRequestInfo
    {       
        public string VisaNumber { get; set; }
        public string ApplicationNo { get; set; }
        public string PassportNo { get; set; }
        public LoginRequest LoginRequest { get; set; }
    }
    public class VisaDetailsRequest
    {
        public VisaDetailsRequestInfo request { get; set; }
    }
}
