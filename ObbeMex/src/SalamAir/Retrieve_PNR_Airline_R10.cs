namespace ObbeMex.Air.SalamAir
{
    /// <summary>What the last PNR retrieve returned that the itinerary refresh falls back on.</summary>
    public static class Retrieve_PNR_Airline_R10
    {
        public static class RetrievePNRResult
        {
            /// <summary>The cabin of the retrieved reservation, used where a flight names none.</summary>
            public static string Cabin { get; set; }
        }
    }
}
