using System.Collections.Generic;
using MELTAFEN.Models;

namespace VALDEDOR
{
    /// <summary>
    /// One booking of an order shown for approval: the booking, its passengers and the approval decision.
    /// </summary>
    public class OrderApproveDetailViewModel
    {
        public BookMaster BookMasterDetail { get; set; }
        public List<BookPaxDetails> BookPaxDetails { get; set; }
        public OrderApprove OrderApproveDetail { get; set; }
        public string TripTypeName { get; set; }
        public string Destination { get; set; }
    }
}
