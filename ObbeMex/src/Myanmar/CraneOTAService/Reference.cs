// Crane OTA fare and flight-segment types as the Myanmar booking reads them back from the search
// (JSON) and writes them into its request (XML): the members the adapter uses.
namespace Myanmar.Air.CraneOTAService
{
    public class fareInfoType
    {
        public string resBookDesigCode { get; set; }
    }

    public class flightSegmentType
    {
    }
}
