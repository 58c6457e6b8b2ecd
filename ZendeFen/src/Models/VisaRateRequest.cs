namespace ZendeFen.Models
{
    /// <summary>The visa rates asked for a VMS fee code (visa type) and a nationality.</summary>
    public class VisaRateRequest
    {
        public string VMSFeeCode { get; set; }
        public string NationalityCode { get; set; }
    }
}
