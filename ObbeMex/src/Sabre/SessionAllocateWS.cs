using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// The Sabre session pool. Sessions are opened at Sabre_URL (SessionCreateRQ with Sabre_UserName,
    /// Sabre_Password, the PCC or Sabre_IPCC) and kept in the SessionPool table: a free one
    /// (spFindSessionID) is taken and marked allocated, the one in use is kept in the web session
    /// (SabreSession) until UpdateSessionState frees it.
    /// </summary>
    public static partial class SessionAllocateWS
    {
        private static readonly XNamespace soapNS = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ebNS = "http://www.ebxml.org/namespaces/messageHeader";
        private static readonly XNamespace wsseNS = "http://schemas.xmlsoap.org/ws/2002/12/secext";

        /// <summary>
        /// A session of Provider for Purpose at PCC (Sabre_IPCC when empty): a free pooled one, or a
        /// new one when none is free or IsNewSession. It is marked allocated and kept in the web
        /// session.
        /// </summary>
        public static SabreSession GetSession(string Provider, string Purpose, string PCC = "", string ServerName = "", string SignIn = "", bool IsNewSession = false)
        {
            string pcc = string.IsNullOrEmpty(PCC) ? Shared.Value("Sabre_IPCC") : PCC;
            SabreSession session = null;
            using (STPEntities db = new STPEntities())
            {
                if (!IsNewSession)
                {
                    spFindSessionID_Result free = db.spFindSessionID(Provider, Purpose, pcc, SignIn).FirstOrDefault();
                    if (free != null && !string.IsNullOrEmpty(free.SessionId))
                    {
                        session = new SabreSession { SecurityToken = free.SessionId };
                    }
                }
                if (session == null)
                {
                    session = new SabreSession { SecurityToken = CreateSession(pcc) };
                    string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    db.GetProcedures().sp_InsertSessionPoolAsync(Provider, session.SecurityToken, now, now, 1, 1, Purpose, pcc, SignIn).Wait();
                }
                else
                {
                    SetAllocate(db, session.SecurityToken, true);
                }
            }
            SessionHelper.SetObjectAsJson(En_Session.SabreSession.ToString(), session);
            return session;
        }

        /// <summary>Frees (or, with true, keeps allocated) the session held in the web session.</summary>
        public static void UpdateSessionState(bool Allocate)
        {
            SabreSession session = SessionHelper.GetObjectFromJson<SabreSession>(En_Session.SabreSession.ToString());
            if (session != null && !string.IsNullOrEmpty(session.SecurityToken))
            {
                UpdateSessionState(session.SecurityToken, Allocate);
            }
        }

        /// <summary>Frees (or, with true, keeps allocated) the pooled session SecurityToken.</summary>
        public static void UpdateSessionState(string SecurityToken, bool Allocate = false, string SignIn = "")
        {
            using (STPEntities db = new STPEntities())
            {
                SetAllocate(db, SecurityToken, Allocate);
            }
        }

        /// <summary>
        /// Frees the Amadeus session "SessionId|SequenceNumber|SecurityToken" in the pool; with
        /// IsClose its row is removed, since an Amadeus session cannot be reused once its
        /// transaction ended.
        /// </summary>
        public static void UpdateSessionState_Amadeus(string Session, bool Allocate, bool IsClose = false)
        {
            using (STPEntities db = new STPEntities())
            {
                if (IsClose)
                {
                    db.Database.ExecuteSqlRaw("delete from SessionPool where SessionId={0}", Session);
                }
                else
                {
                    SetAllocate(db, Session, Allocate);
                }
            }
        }

        /// <summary>
        /// Keeps the pooled Sabre sessions alive (OTA_PingRQ on each); a session Sabre no longer
        /// knows is removed from the pool.
        /// </summary>
        public static void UpdateSessionStatePeriodically()
        {
            using (STPEntities db = new STPEntities())
            {
                List<string> tokens = db.SessionPool.Select(s => s.SessionId).ToList();
                foreach (string token in tokens)
                {
                    try
                    {
                        Send("OTA_PingRQ", new XElement(XName.Get("OTA_PingRQ", "http://www.opentravel.org/OTA/2003/05"), new XAttribute("Version", "1.0.0"),
                            new XElement(XName.Get("EchoData", "http://www.opentravel.org/OTA/2003/05"), "Ping")), token);
                    }
                    catch (Exception)
                    {
                        db.Database.ExecuteSqlRaw("delete from SessionPool where SessionId={0}", token);
                    }
                }
            }
        }

        private static void SetAllocate(STPEntities db, string SessionId, bool Allocate)
        {
            db.Database.ExecuteSqlRaw("update SessionPool set Allocate={0},UpdatedDate={1} where SessionId={2}", Allocate ? 1 : 0, DateTime.Now, SessionId);
        }

        internal static string CreateSession(string PCC)
        {
            XDocument reply = Send("SessionCreateRQ", new XElement(XName.Get("SessionCreateRQ", "http://www.opentravel.org/OTA/2002/11"),
                new XElement(XName.Get("POS", "http://www.opentravel.org/OTA/2002/11"),
                    new XElement(XName.Get("Source", "http://www.opentravel.org/OTA/2002/11"), new XAttribute("PseudoCityCode", PCC)))), null, PCC);
            string token = reply.Descendants(wsseNS + "BinarySecurityToken").Select(e => e.Value).FirstOrDefault();
            if (string.IsNullOrEmpty(token))
            {
                throw new Exception("Sabre returned no session token");
            }
            return token;
        }

        /// <summary>
        /// Sends one Sabre SOAP request (Action, Body) to Sabre_URL: with the session's token, or
        /// with the user name and password when SecurityToken is null (session create). A SOAP
        /// fault is raised.
        /// </summary>
        internal static XDocument Send(string Action, XElement Body, string SecurityToken, string PCC = null)
        {
            string pcc = string.IsNullOrEmpty(PCC) ? Shared.Value("Sabre_IPCC") : PCC;
            XElement security = SecurityToken != null
                ? new XElement(wsseNS + "Security", new XElement(wsseNS + "BinarySecurityToken", SecurityToken))
                : new XElement(wsseNS + "Security", new XElement(wsseNS + "UsernameToken",
                    new XElement(wsseNS + "Username", Shared.Value("Sabre_UserName")),
                    new XElement(wsseNS + "Password", Shared.Value("Sabre_Password")),
                    new XElement("Organization", pcc),
                    new XElement("Domain", "DEFAULT")));
            XElement header = new XElement(ebNS + "MessageHeader",
                new XElement(ebNS + "From", new XElement(ebNS + "PartyId", "WebServiceClient")),
                new XElement(ebNS + "To", new XElement(ebNS + "PartyId", "WebServiceSupplier")),
                new XElement(ebNS + "CPAId", pcc),
                new XElement(ebNS + "ConversationId", Guid.NewGuid().ToString()),
                new XElement(ebNS + "Service", Action),
                new XElement(ebNS + "Action", Action),
                new XElement(ebNS + "MessageData", new XElement(ebNS + "MessageId", Guid.NewGuid().ToString()),
                    new XElement(ebNS + "Timestamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"))));
            XDocument envelope = new XDocument(new XElement(soapNS + "Envelope",
                new XElement(soapNS + "Header", header, security),
                new XElement(soapNS + "Body", Body)));
            XDocument reply = XDocument.Parse(SupplierHttp.PostSoap(Shared.Value("Sabre_URL"), envelope.ToString(SaveOptions.DisableFormatting), Action, En_Provider.Sabre.ToString(), Action));
            XElement fault = reply.Descendants(soapNS + "Fault").FirstOrDefault();
            if (fault != null)
            {
                throw new Exception((string)fault.Element("faultstring") ?? fault.Value);
            }
            return reply;
        }
    }
}
