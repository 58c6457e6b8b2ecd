using System;
using System.Xml.Linq;
using MELTAFEN.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air
{
    /// <summary>
    /// Closes the Sabre session the web session holds (the one SessionAllocateWS.GetSession kept):
    /// SessionCloseRQ is sent to Sabre_URL, its row leaves the SessionPool and the web session
    /// forgets it.
    /// </summary>
    public static class SessionCloseWS
    {
        /// <summary>
        /// Closes the held session; IsSignIn tells it was opened with the user's own Sabre sign-on
        /// (closed at the user's PCC, Sabre_IPCC otherwise).
        /// </summary>
        public static void CloseSession(bool IsSignIn)
        {
            SabreSession session = SessionHelper.GetObjectFromJson<SabreSession>(En_Session.SabreSession.ToString());
            if (session == null || string.IsNullOrEmpty(session.SecurityToken))
            {
                return;
            }
            string pcc = IsSignIn ? HttpContextHelper.Current.Session.GetString(En_Session.Pccnbr.ToString()) : null;
            if (string.IsNullOrEmpty(pcc))
            {
                pcc = Shared.Value("Sabre_IPCC");
            }
            try
            {
                SessionAllocateWS.Send("SessionCloseRQ", new XElement(XName.Get("SessionCloseRQ", "http://www.opentravel.org/OTA/2002/11"),
                    new XElement(XName.Get("POS", "http://www.opentravel.org/OTA/2002/11"), new XElement(XName.Get("Source", "http://www.opentravel.org/OTA/2002/11"), new XAttribute("PseudoCityCode", pcc)))), session.SecurityToken, pcc);
            }
            finally
            {
                using (STPEntities db = new STPEntities())
                {
                    db.Database.ExecuteSqlRaw("delete from SessionPool where SessionId={0}", session.SecurityToken);
                }
                SessionHelper.SetObjectAsJson(En_Session.SabreSession.ToString(), null);
            }
        }
    }
}
