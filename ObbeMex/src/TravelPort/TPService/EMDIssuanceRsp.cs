namespace TPService.Air
{
    /// <summary>Travelport's EMD issuance reply: the EMDs issued (EMDInfo) among its items.</summary>
    public class EMDIssuanceRsp
    {
        public object[] Items { get; set; }
    }
}
