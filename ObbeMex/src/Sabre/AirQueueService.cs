using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// Reads Sabre queues (QueueAccessRQ, QueueCountRQ at Sabre_URL) for the queue jobs: the vendor
    /// remark queues (Sabre_RemarkReadQueueNo, comma separated, one per list index) and the
    /// ticketing queue (Sabre_TicketingReadQueueNo). A read opens the queue on its own Sabre session
    /// (the jobs run outside a web request); the next reads walk it, removing each PNR read, and
    /// CloseRead leaves the queue and closes the session.
    /// </summary>
    public class AirQueueService
    {
        private const string OTA = "http://webservices.sabre.com/sabreXML/2011/10";
        private static string token;
        private static string queueNo;

        /// <summary>The PNRs on the index-th remark queue; empty when no such queue is set.</summary>
        public string[] _getQueueList(int index)
        {
            string[] queues = (Shared.Value("Sabre_RemarkReadQueueNo") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            return index < queues.Length ? List(queues[index]) : new string[0];
        }

        /// <summary>The PNRs on the ticketing queue.</summary>
        public string[] _getPNRList()
        {
            return List(Shared.Value("Sabre_TicketingReadQueueNo"));
        }

        /// <summary>Opens the remark queue listed last and reads the remarks of its first PNR.</summary>
        public List<AirQueueResult> _read(string PNR)
        {
            return Remarks(PNR, Access(null));
        }

        /// <summary>Removes the PNR read before from the queue and reads the remarks of the next one.</summary>
        public List<AirQueueResult> _nextRead(string PNR)
        {
            return Remarks(PNR, Access("QR"));
        }

        /// <summary>Opens the ticketing queue and reads the passengers and e-ticket numbers of its first PNR.</summary>
        public List<AirQueueResult> _readPNR(string PNR)
        {
            return Passengers(PNR, Access(null));
        }

        public List<AirQueueResult> _nextReadPNR(string PNR)
        {
            return Passengers(PNR, Access("QR"));
        }

        /// <summary>Removes the last PNR read, leaves the queue and closes the session; false when nothing was open.</summary>
        public bool _closeRead()
        {
            if (token == null)
            {
                return false;
            }
            try
            {
                Access("QXR");
                SessionAllocateWS.Send("SessionCloseRQ", new XElement(XName.Get("SessionCloseRQ", "http://www.opentravel.org/OTA/2002/11"),
                    new XElement(XName.Get("POS", "http://www.opentravel.org/OTA/2002/11"), new XElement(XName.Get("Source", "http://www.opentravel.org/OTA/2002/11"), new XAttribute("PseudoCityCode", Shared.Value("Sabre_IPCC"))))), token);
            }
            finally
            {
                token = null;
            }
            return true;
        }

        /// <summary>The number of PNRs on the ticketing queue.</summary>
        public int _QueueCountPNR()
        {
            string queue = Shared.Value("Sabre_TicketingReadQueueNo");
            XDocument reply = Call("QueueCountLLSRQ", new XElement(XName.Get("QueueCountRQ", OTA), new XAttribute("Version", "2.2.1"),
                new XElement(XName.Get("QueueInfo", OTA), new XElement(XName.Get("QueueIdentifier", OTA), new XAttribute("PseudoCityCode", Shared.Value("Sabre_IPCC"))))));
            XElement line = reply.Descendants(XName.Get("QueueIdentifier", OTA)).FirstOrDefault(q => (string)q.Attribute("Number") == queue);
            return line == null ? 0 : (int?)line.Attribute("Count") ?? 0;
        }

        private string[] List(string Queue)
        {
            if (string.IsNullOrEmpty(Queue))
            {
                return new string[0];
            }
            queueNo = Queue;
            XDocument reply = Call("QueueAccessLLSRQ", new XElement(XName.Get("QueueAccessRQ", OTA), new XAttribute("Version", "2.0.9"),
                new XElement(XName.Get("QueueIdentifier", OTA), new XAttribute("Number", Queue), new XAttribute("PseudoCityCode", Shared.Value("Sabre_IPCC")),
                    new XElement(XName.Get("List", OTA), new XAttribute("Ind", "true")))));
            return reply.Descendants(XName.Get("UniqueID", OTA)).Select(u => (string)u.Attribute("ID")).Where(id => !string.IsNullOrEmpty(id)).ToArray();
        }

        /// <summary>Opens queueNo (Navigation null) or moves in it (QR: remove and next, QXR: remove and leave).</summary>
        private XDocument Access(string Navigation)
        {
            XElement body = Navigation == null
                ? new XElement(XName.Get("QueueAccessRQ", OTA), new XAttribute("Version", "2.0.9"),
                    new XElement(XName.Get("QueueIdentifier", OTA), new XAttribute("Number", queueNo), new XAttribute("PseudoCityCode", Shared.Value("Sabre_IPCC"))))
                : new XElement(XName.Get("QueueAccessRQ", OTA), new XAttribute("Version", "2.0.9"),
                    new XElement(XName.Get("Navigation", OTA), new XAttribute("Action", Navigation)));
            return Call("QueueAccessLLSRQ", body);
        }

        private static XDocument Call(string Action, XElement Body)
        {
            if (token == null)
            {
                token = SessionAllocateWS.CreateSession(Shared.Value("Sabre_IPCC"));
            }
            return SessionAllocateWS.Send(Action, Body, token);
        }

        /// <summary>One result per remark line of the PNR shown (vendor code and locator when the line has them).</summary>
        private static List<AirQueueResult> Remarks(string PNR, XDocument Reply)
        {
            var list = new List<AirQueueResult>();
            foreach (XElement remark in Reply.Descendants(XName.Get("Text", OTA)))
            {
                XElement line = remark.Parent;
                list.Add(new AirQueueResult
                {
                    PNRNo = PNR,
                    remark = remark.Value,
                    creationDate = DateTime.TryParse((string)line.Attribute("DateTime"), out DateTime date) ? date : DateTime.Today,
                    supplierCode = (string)line.Attribute("Code"),
                    ProLocator = (string)line.Attribute("Locator")
                });
            }
            XElement error = Reply.Descendants(XName.Get("Error", OTA)).FirstOrDefault();
            if (error != null)
            {
                list.Add(new AirQueueResult { PNRNo = PNR, Error = error.Value });
            }
            return list;
        }

        /// <summary>The passengers of the PNR shown, each with the e-ticket number whose passenger name carries its surname.</summary>
        private static List<AirQueueResult> Passengers(string PNR, XDocument Reply)
        {
            var tickets = Reply.Descendants(XName.Get("TicketDetails", OTA)).ToList();
            var passengers = new List<PassengerDetails>();
            foreach (XElement person in Reply.Descendants(XName.Get("PersonName", OTA)))
            {
                string surname = (string)person.Element(XName.Get("Surname", OTA)) ?? "";
                XElement ticket = tickets.FirstOrDefault(t => ((string)t.Attribute("PassengerName") ?? "").StartsWith(surname, StringComparison.OrdinalIgnoreCase));
                passengers.Add(new PassengerDetails
                {
                    FirstName = (string)person.Element(XName.Get("GivenName", OTA)),
                    SurName = surname,
                    eTicketNumber = ticket == null ? null : (string)ticket.Attribute("TicketNumber")
                });
            }
            return new List<AirQueueResult> { new AirQueueResult { PNRNo = PNR, PassangerDetails = passengers } };
        }
    }
}
