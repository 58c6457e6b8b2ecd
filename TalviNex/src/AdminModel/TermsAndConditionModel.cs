namespace TalviNex.AdminModel
{
    /// <summary>
    /// A terms-and-conditions entry as the admin grid and form show it.
    /// </summary>
    public class TermsAndConditionModel
    {
        public int Id { get; set; }
        public string ServiceCategory { get; set; }
        public string ServiceType { get; set; }
        public bool IsActive { get; set; }
        public string TermsContent { get; set; }
        public string TermsRemark { get; set; }
    }
}
