using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Adds no members; every column comes from spGetInterConnectingSearchDetailResult.
    /// </summary>
    public class spGetInterConnectingSearchDetail_Result : spGetInterConnectingSearchDetailResult
    {
        public int? Adult { get; set; }
        public int? Child { get; set; }
        public int? Infant { get; set; }
        public string MG_Airport { get; set; }
        public string MG_ArrivalCode { get; set; }
        public string MG_DeptCode { get; set; }
        public string MG_Destination { get; set; }
        public string MG_Origin { get; set; }
        public string MG_Service { get; set; }
        public int? SearchId { get; set; }
    }
}
