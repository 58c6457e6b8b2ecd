namespace ZendeFen.Models
{
    /// <summary>A visa file moved to the supplier of another visa rate.</summary>
    public class SupplierChange
    {
        public string VMSFileNO { get; set; }
        public string PassportNO { get; set; }
        public int RateID { get; set; }
    }
}
