namespace VALDEDOR.Payment
{
    /// <summary>The access token ClearSaleBL.login gets from ClearSale.</summary>
    public class ClearSaleToken
    {
        public string TokenValue { get; set; }
    }
}
