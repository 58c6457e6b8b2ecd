namespace TalviNex.SabreWebservices.Air
{
    public partial class Ticketing
    {
        /// <summary>The price quote number(s) ticketed, read back with the PNR after ticketing.</summary>
        public string PQ_No { get; set; }
    }
}
