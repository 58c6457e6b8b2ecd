namespace TalviNex
{
    /// <summary>The UDID side: master (0) or selling (1), as the UDID tables store it.</summary>
    public enum CommenType
    {
        Master = 0,
        Selling = 1
    }
}
