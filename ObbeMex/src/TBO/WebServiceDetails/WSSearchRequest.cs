namespace TBO.Air.WebServiceDetails
{
    /// <summary>TBO's search request (the fare-quote parser only creates one).</summary>
    public class WSSearchRequest
    {
    }
}
