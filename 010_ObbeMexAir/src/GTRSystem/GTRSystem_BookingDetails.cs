namespace ObbeMex.Air.GTRSystem
{
    /// <summary>
    /// Declared with no members; it holds no booking detail handling or state at all.
    /// </summary>
    public class GTRSystem_BookingDetails
    {
    }
}
