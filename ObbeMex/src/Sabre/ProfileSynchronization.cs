/*
 * The four public save methods differ only in where the user's fields come from and which profile
 * type they send. All of them build the same Customer element and go through Save. Save wraps that
 * element in Profile, Identity and Traveler, sends it through Call, and turns the reply into a
 * result string. Call opens a new session for each request, so nothing but the namespace is shared
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MELTAFEN.Models;

namespace ObbeMex.Air.Sabre
{
    /// <summary>
    /// Keeps a user's Sabre traveller profile in step with the portal (Sabre profiles service at
    /// Sabre_URL, session opened for the branch PCC): Create and Update send the user's name,
    /// contact, documents and loyalty preferences and answer "Success,{profile id}" or Sabre's
    /// error text; FetchProfile answers the profile as Sabre returns it.
    /// </summary>
    public static class ProfileSynchronization
    {
        /// <summary>
        /// Requests are built in this namespace, and the reply's Errors, Error, Success and
        /// Identity elements are looked up in it too. A reply in another namespace matches none of
        /// them.
        /// </summary>
        private static readonly XNamespace eps = "http://www.sabre.com/eps/schemas";

        /// <summary>
        /// Create passes an empty profile ID, which Save sends as "*". AgentType becomes the
        /// ProfileTypeCode.
        /// </summary>
        public static string Create(User objUser, List<UserDocument> lstUserDoc, List<UserPreference> lstUserPreferences, string PCC, string AgentType, string CountryCode)
        {
            return Save("Sabre_OTA_ProfileCreateRQ", Customer(objUser.Title, objUser.FirstName, objUser.LastName, objUser.Email, objUser.Mobile, objUser.FFCarrierCode, objUser.FFNo, lstUserDoc, lstUserPreferences, CountryCode), objUser.DisplayName, "", PCC, AgentType);
        }

        public static string Update(User objUser, List<UserDocument> lstUserDoc, List<UserPreference> lstUserPreferences, string PCC, string AgentType, string CountryCode)
        {
            // Update sends the stored SabreprofileID. If that is null or empty, Save sends "*",
            // just as for a create.
            return Save("Sabre_OTA_ProfileUpdateRQ", Customer(objUser.Title, objUser.FirstName, objUser.LastName, objUser.Email, objUser.Mobile, objUser.FFCarrierCode, objUser.FFNo, lstUserDoc, lstUserPreferences, CountryCode), objUser.DisplayName, objUser.SabreprofileID, PCC, AgentType);
        }

        /// <summary>The sync job's user, as a traveller (TVL) profile.</summary>
        public static string Create(usp_GetProfileSyncUserDetail_Result objUser, List<UserDocument> lstUserDoc, List<UserPreference> lstUserPreferences, string PCC, string CountryCode)
        {
            // The profile type is fixed to "TVL" instead of coming from an agent type.
            return Save("Sabre_OTA_ProfileCreateRQ", Customer(objUser.Title, objUser.FirstName, objUser.LastName, objUser.Email, objUser.Mobile, objUser.FFCarrierCode, objUser.FFNo, lstUserDoc, lstUserPreferences, CountryCode), objUser.DisplayName, "", PCC, "TVL");
        }

        public static string Update(usp_GetProfileSyncUserDetail_Result objUser, List<UserDocument> lstUserDoc, List<UserPreference> lstUserPreferences, string PCC, string CountryCode)
        {
            return Save("Sabre_OTA_ProfileUpdateRQ", Customer(objUser.Title, objUser.FirstName, objUser.LastName, objUser.Email, objUser.Mobile, objUser.FFCarrierCode, objUser.FFNo, lstUserDoc, lstUserPreferences, CountryCode), objUser.DisplayName, objUser.SabreprofileID, PCC, "TVL");
        }

        /// <summary>The profile UniqueID of type ProfileType ("Traveller" is Sabre's TVL) at PCC, as Sabre's reply text.</summary>
        public static string FetchProfile(string UniqueID, string ProfileType, string PCC)
        {
            // "Traveller" is sent as "TVL" and any other type goes through unchanged. The profile
            // name is empty.
            XElement body = new XElement(eps + "Sabre_OTA_ProfileReadRQ", new XAttribute("Version", "6.55"),
                new XElement(eps + "Profile", Identity("", UniqueID, PCC, ProfileType == "Traveller" ? "TVL" : ProfileType)));
            // The whole reply is returned as XML text, with no check for errors.
            return Call("Sabre_OTA_ProfileReadRQ", body, PCC).ToString();
        }

        private static string Save(string Action, XElement Customer, string ProfileName, string UniqueID, string PCC, string ProfileType)
        {
            // Both timestamps take the current UTC time in the sortable "s" form
            // (yyyy-MM-ddTHH:mm:ss), on updates as well as creates.
            XElement body = new XElement(eps + Action, new XAttribute("Version", "6.55"),
                new XElement(eps + "Profile", new XAttribute("CreateDateTime", DateTime.UtcNow.ToString("s")), new XAttribute("UpdateDateTime", DateTime.UtcNow.ToString("s")),
                    Identity(ProfileName, string.IsNullOrEmpty(UniqueID) ? "*" : UniqueID, PCC, ProfileType),
                    new XElement(eps + "Traveler", Customer)));
            XDocument reply = Call(Action, body, PCC);
            XElement errors = reply.Descendants(eps + "Errors").FirstOrDefault();
            // A reply counts as failed when it has any Errors element or no Success element.
            if (errors != null || !reply.Descendants(eps + "Success").Any())
            {
                // With Errors, each Error contributes its ErrorMessage attribute, or else its
                // text, joined with "; ", so two errors A and B give "A; B". With neither Errors
                // nor Success, the fixed text is returned.
                return errors == null ? "Sabre gave no answer" : string.Join("; ", errors.Descendants(eps + "Error").Select(e => (string)e.Attribute("ErrorMessage") ?? e.Value));
            }
            // The ID is the first UniqueID on an Identity in the reply. Without one, it falls back
            // to the ID passed in, not the "*" that was sent, so a create whose reply has no
            // Identity returns just "Success,".
            string id = reply.Descendants(eps + "Identity").Select(e => (string)e.Attribute("UniqueID")).FirstOrDefault() ?? UniqueID;
            return "Success," + id;
        }

        private static XElement Identity(string ProfileName, string UniqueID, string PCC, string ProfileType)
        {
            // Name, ID and PCC default to empty strings, and the PCC becomes the DomainID.
            // ProfileType is not defaulted, and XAttribute throws ArgumentNullException for a null
            // value, so it must be set.
            return new XElement(eps + "Identity", new XAttribute("ProfileName", ProfileName ?? ""), new XAttribute("UniqueID", UniqueID ?? ""),
                new XAttribute("ProfileTypeCode", ProfileType), new XAttribute("ClientCode", "TN"), new XAttribute("ClientContextCode", "TMP"),
                new XAttribute("DomainTypeCode", "PCC"), new XAttribute("DomainID", PCC ?? ""), new XAttribute("ProfileStatusCode", "AC"));
        }

        private static XElement Customer(string Title, string FirstName, string LastName, string Email, string Mobile, string FFCarrierCode, string FFNo, List<UserDocument> Documents, List<UserPreference> Preferences, string CountryCode)
        {
            // The name, phone and email elements are always written, empty when the user has no
            // value.
            XElement customer = new XElement(eps + "Customer",
                new XElement(eps + "PersonName", new XElement(eps + "NamePrefix", Title ?? ""), new XElement(eps + "GivenName", FirstName ?? ""), new XElement(eps + "SurName", LastName ?? "")),
                new XElement(eps + "Telephone", new XElement(eps + "FullPhoneNumber", Mobile ?? "")),
                new XElement(eps + "Email", new XAttribute("EmailAddress", Email ?? "")));
            // Each document becomes one Document element. A null expiry date is sent as an empty
            // string. A missing issue country falls back to CountryCode, then to empty.
            foreach (UserDocument doc in Documents ?? new List<UserDocument>())
            {
                customer.Add(new XElement(eps + "Document", new XAttribute("DocTypeCode", doc.DocumentType ?? ""), new XAttribute("DocID", doc.DocumentNumber ?? ""),
                    new XAttribute("ExpirationDate", doc.DocumentExpDate?.ToString("yyyy-MM-dd") ?? ""), new XAttribute("DocIssueCountryCode", doc.CountryOfIssue ?? CountryCode ?? "")));
            }
            // The user's own frequent-flyer number is added only when present, and its carrier may
            // be empty.
            if (!string.IsNullOrEmpty(FFNo))
            {
                customer.Add(new XElement(eps + "CustLoyalty", new XAttribute("VendorCode", FFCarrierCode ?? ""), new XAttribute("MembershipID", FFNo)));
            }
            // Only preferences with a loyalty number are sent, with the vendor taken from the
            // airline, else the hotel chain. Nothing merges them with the entry above, so a number
            // present in both is sent twice.
            foreach (UserPreference pref in (Preferences ?? new List<UserPreference>()).Where(p => !string.IsNullOrEmpty(p.LoyalityProgramNumber)))
            {
                customer.Add(new XElement(eps + "CustLoyalty", new XAttribute("VendorCode", pref.Airline ?? pref.HotelChain ?? ""), new XAttribute("MembershipID", pref.LoyalityProgramNumber)));
            }
            return customer;
        }

        private static XDocument Call(string Action, XElement Body, string PCC)
        {
            // An empty PCC opens the session on the Sabre_IPCC setting instead, while Send is
            // still given the PCC as passed.
            string token = SessionAllocateWS.CreateSession(string.IsNullOrEmpty(PCC) ? Shared.Value("Sabre_IPCC") : PCC);
            return SessionAllocateWS.Send(Action, Body, token, PCC);
        }
    }
}
