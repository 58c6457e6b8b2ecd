namespace ZendeFen.Models
{
    /// <summary>A stored payment card; its UI key carries the card key and the card image size.</summary>
    public class WLCardPaymentModel
    {
        public string CardUIKey { get; set; }
    }
}
