/*
 * Logs in to TravelFusion, fetches the branch's suppliers, then fetches each supplier's routes and
 * stores them through a stored procedure, one supplier at a time. Every request goes through
 * Command, which wraps it in a CommandList, posts it and throws on an error element. The login id
 * from the first call is reused by every later call.
 */
using System.Linq;
using System.Xml.Linq;
using MELTAFEN.Data;
using TalviNex.Classes;

namespace ObbeMex.Air.TravelFusion
{
    /// <summary>
    /// TravelFusion (XML commands posted to TravelFusion_URL, logged in with TravelFusion_UserName
    /// and TravelFusion_Password): the routes each supplier of the branch flies are stored as city
    /// routes per airline (USP_SetTravelFusionLocationDetail).
    /// </summary>
    public static partial class TravelFusionUtility
    {
        /// <summary>Asks every branch supplier's routes and stores its city routes.</summary>
        public static void SetLocationDetail()
        {
            // Takes the first LoginId in the reply. If there is none, the id is null and later
            // requests carry empty login elements.
            string loginId = Command(new XElement("Login", new XElement("Username", Shared.Value(Const_TravelFusion.TravelFusion_UserName)),
                new XElement("Password", Shared.Value(Const_TravelFusion.TravelFusion_Password)))).Descendants("LoginId").Select(e => e.Value).FirstOrDefault();
            XDocument suppliers = Command(new XElement("GetBranchSupplierList", new XElement("XmlLoginId", loginId), new XElement("LoginId", loginId)));
            using (STPEntities db = new STPEntities())
            {
                // Distinct drops repeated supplier names, so each supplier is requested only once.
                foreach (string supplier in suppliers.Descendants("Supplier").Select(e => e.Value).Distinct().ToList())
                {
                    XDocument routes = Command(new XElement("ListSupplierRoutes", new XElement("XmlLoginId", loginId), new XElement("LoginId", loginId),
                        new XElement("Supplier", supplier), new XElement("OneWayOnlyAirportRoutes", "false")));
                    // All CityRoutes texts are trimmed and joined with one space, so "A B" and " C
                    // " become "A B C". A reply with no CityRoutes gives an empty string.
                    string cityRoutes = string.Join(" ", routes.Descendants("CityRoutes").Select(e => e.Value.Trim()));
                    // Wait blocks until this supplier is stored before the next one is requested.
                    // An exception from any request ends the loop, and suppliers stored before it
                    // stay stored.
                    db.GetProcedures().USP_SetTravelFusionLocationDetailAsync(cityRoutes, supplier).Wait();
                }
            }
        }

        private static XDocument Command(XElement Command)
        {
            string reply = SupplierHttp.Post(Shared.Value(Const_TravelFusion.TravelFusion_URL), new XElement("CommandList", Command).ToString(SaveOptions.DisableFormatting),
                "text/xml", null, "TravelFusion", Command.Name.LocalName);
            XDocument doc = XDocument.Parse(reply);
            // DataValidationError texts come before CommandExecutionFailure texts, and only the
            // first one found is reported, as in "TravelFusion Login: " followed by that text.
            string error = doc.Descendants("DataValidationError").Concat(doc.Descendants("CommandExecutionFailure")).Select(e => e.Value).FirstOrDefault();
            if (error != null)
            {
                throw new System.Exception("TravelFusion " + Command.Name.LocalName + ": " + error);
            }
            return doc;
        }
    }
}
