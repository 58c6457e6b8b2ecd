/*
 * Carries a manual search template's six flight segments with their dates, and has no logic.
 */
namespace MELTAFEN.Models
{
    public class sp_GetManualSearchDetailsResult
    {
        public string TemplateName { get; set; }
        public int ManualSearchId { get; set; }
        /// <summary>
        /// ParentTemplateID and FD are non-nullable int here but int? in the template result, so a
        /// missing value reads 0 here instead of null.
        /// </summary>
        public int ParentTemplateID { get; set; }
        public string Class { get; set; }
        public int FD { get; set; }
        /// <summary>
        /// Cities use the same six numbered from/to pairs as the template result.
        /// </summary>
        public string AirFromCity1 { get; set; }
        public string AirToCity1 { get; set; }
        public string AirFromCity2 { get; set; }
        public string AirToCity2 { get; set; }
        public string AirFromCity3 { get; set; }
        public string AirToCity3 { get; set; }
        public string AirFromCity4 { get; set; }
        public string AirToCity4 { get; set; }
        public string AirFromCity5 { get; set; }
        public string AirToCity5 { get; set; }
        public string AirFromCity6 { get; set; }
        public string AirToCity6 { get; set; }
        /// <summary>
        /// All twelve departure and arrival dates are non-nullable, so a segment with no date reads
        /// DateTime.MinValue rather than null, unlike the DateTime? dates in the template result.
        /// </summary>
        public System.DateTime DepartureDate1 { get; set; }
        public System.DateTime DepartureDate2 { get; set; }
        public System.DateTime DepartureDate3 { get; set; }
        public System.DateTime DepartureDate4 { get; set; }
        public System.DateTime DepartureDate5 { get; set; }
        public System.DateTime DepartureDate6 { get; set; }
        public System.DateTime ArrivalDate1 { get; set; }
        public System.DateTime ArrivalDate2 { get; set; }
        public System.DateTime ArrivalDate3 { get; set; }
        public System.DateTime ArrivalDate4 { get; set; }
        public System.DateTime ArrivalDate5 { get; set; }
        public System.DateTime ArrivalDate6 { get; set; }
    }
}
