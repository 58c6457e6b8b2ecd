#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_Airlines
    {
        public string AirlineCode { get; set; }
        public string AirlineName { get; set; }
        public string ArabicName { get; set; }
        public string ChineseName { get; set; }
        public string KurdishName { get; set; }
    }
}
