using System.Collections.Generic;
using System.Text.Json;
using VALDEDOR;
using VALDEDOR.Air;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController
    {
        /// <summary>
        /// Fills what the ticketing page of the PNR held in session shows beside it: the ticket
        /// printer and PCC/AAA, the passengers' name numbers, the price quotes and the cards.
        /// </summary>
        private void FillViewBag(string PNRNo)
        {
            string printerNumber;
            string pccaaa = "";
            TicketingBL.PrinterNoAndPCC_AAA(out printerNumber, out pccaaa);
            ViewBag.PCC_AAA = pccaaa;
            ViewBag.PrinterNumber = printerNumber;
            Dictionary<string, string> Pax_NameNumberList = PNRInfoBL.Fetch_Pax_NameNumberList();
            Dictionary<string, string> PQ_List = PNRInfoBL.Fetch_PQList(true);
            ViewBag.NameNumber = JsonSerializer.Serialize(Pax_NameNumberList.Values);
            ViewBag.Passangerlist = Pax_NameNumberList;
            ViewBag.PQNo = JsonSerializer.Serialize(PQ_List.Keys);
            ViewBag.QuoteList = PQ_List;
            ViewBag.CardMasterList = CommonBL.GetCardDetails();
            ViewBag.PNRNo = PNRNo;
        }
    }
}
