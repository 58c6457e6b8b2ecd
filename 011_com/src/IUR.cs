namespace UniversalTester
{
    /// <summary>
    /// Imported by 004 with "using static"; it carries none of the members those files call.
    /// </summary>
    public static class IUR
    {
    }
}
