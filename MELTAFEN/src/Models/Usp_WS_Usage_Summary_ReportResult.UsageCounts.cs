/*
 * Gives, per name, usage counts for the flight, hotel and insurance web services plus a total. Any
 * of these counts may be null.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_WS_Usage_Summary_ReportResult
    {
        public string Name { get; set; }
        public int? Flight_Usage_Count { get; set; }
        public int? Hotel_Usage_Count { get; set; }
        public int? Ins_Usage_Count { get; set; }
        public int? Total_Serviced_Used_Count { get; set; }
    }
}
