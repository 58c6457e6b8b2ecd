using System.Collections.Generic;
using System.Text.Json;
using VALDEDOR;
using VALDEDOR.Air;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// What the ticketing page of an opened PNR shows besides its model: the PNR number, the
        /// ticketing printer and PCC, the PNR's passengers (name numbers) and price quotes, and
        /// the cards that may pay.
        /// </summary>
        private void FillViewBag(string PNRNo)
        {
            ViewBag.PNRNo = PNRNo;
            TicketingBL.PrinterNoAndPCC_AAA(out string printerNumber, out string pccaaa);
            ViewBag.PCC_AAA = pccaaa;
            ViewBag.PrinterNumber = printerNumber;
            Dictionary<string, string> paxNameNumberList = PNRInfoBL.Fetch_Pax_NameNumberList();
            Dictionary<string, string> pqList = PNRInfoBL.Fetch_PQList(true);
            ViewBag.NameNumber = JsonSerializer.Serialize(paxNameNumberList.Values);
            ViewBag.Passangerlist = paxNameNumberList;
            ViewBag.PQNo = JsonSerializer.Serialize(pqList.Keys);
            ViewBag.QuoteList = pqList;
            ViewBag.CardMasterList = CommonBL.GetCardDetails();
        }
    }
}
