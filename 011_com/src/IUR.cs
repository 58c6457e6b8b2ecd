namespace UniversalTester
{
    /// <summary>
    /// 004's BookingBL.4.cs imports it with "using static" and calls none of its members.
    /// </summary>
    public static class IUR
    {
    }
}
