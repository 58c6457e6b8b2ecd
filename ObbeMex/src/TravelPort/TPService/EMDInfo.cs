namespace TPService.Air
{
    /// <summary>One EMD Travelport issued: its number.</summary>
    public class EMDInfo
    {
        public string Number { get; set; }
    }
}
