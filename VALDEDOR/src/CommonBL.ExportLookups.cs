using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ObbeMex;
using TalviNex;

namespace VALDEDOR
{
    /// <summary>
    /// The look-ups and codes the back-office export (CreateXml) and the Arabic name and OTP
    /// helpers rest on.
    /// </summary>
    public static partial class CommonBL
    {
        /// <summary>Login channel of the booking's user.</summary>
        public enum RoleType { B2B, B2C }

        /// <summary>The walk-in (individual) user group.</summary>
        public enum GroupType { WLK }

        /// <summary>Currencies the export treats apart.</summary>
        public enum Currency { IQD }

        /// <summary>Plating carriers the export treats apart.</summary>
        public enum FlightPVC { ACH }

        /// <summary>Codes of the back-office export.</summary>
        public static class ResourceEnum
        {
            public enum TransactionType { XO }
            public enum RoleType { TC }
        }

        /// <summary>
        /// "&lt;group type&gt;_&lt;in-house&gt;" of the user who made the booking, e.g. "TC_True";
        /// "" when the booking or its user is unknown.
        /// </summary>
        public static string FatchRoleByBookingID(int BookingId)
        {
            using (STPEntities db = new STPEntities())
            {
                int? userId = db.BookMaster.Where(b => b.BookingId == BookingId).Select(b => b.UserId).FirstOrDefault();
                vw_Users user = userId == null ? null : db.vw_Users.FirstOrDefault(u => u.UserId == userId);
                if (user == null)
                    return "";
                bool inhouse = db.UserGroup.Where(g => g.Usergroupid == user.UserGroupid).Select(g => g.InhouseAgent).FirstOrDefault();
                return user.GroupType + "_" + inhouse;
            }
        }

        /// <summary>"&lt;back-office id&gt;_&lt;back-office type&gt;" of the supplier with this name; "" when it has no back-office id.</summary>
        public static string FatchBackOfficeDetailFromSupplier(string SupplierName)
        {
            if (string.IsNullOrEmpty(SupplierName))
                return "";
            using (STPEntities db = new STPEntities())
            {
                var supplier = db.Supplier.FirstOrDefault(s => s.SupplierName == SupplierName);
                return string.IsNullOrEmpty(supplier?.BackOfficeId) ? "" : supplier.BackOfficeId + "_" + supplier.BackOfficeType;
            }
        }

        /// <summary>The back-office consultant id of the user; "" when none is set.</summary>
        public static string FatchConsultantIDByUserID(int UserId)
        {
            using (STPEntities db = new STPEntities())
            {
                return db.User.Where(u => u.UserId == UserId).Select(u => u.ConsultantID).FirstOrDefault()?.ToString() ?? "";
            }
        }

        /// <summary>
        /// Keeps the one-time code sent for a search's payment on its SearchDetails row (the OTP
        /// column, as the user's own OTP), so the booking shows which code confirmed it.
        /// </summary>
        public static void UpdateOTPDetailInSearchDetails(int SearchId, int OTP)
        {
            using (STPEntities db = new STPEntities())
            {
                db.Database.ExecuteSqlRaw("UPDATE SearchDetails SET OTP = {0} WHERE SearchId = {1}", OTP, SearchId);
            }
        }
            // Latin letters and letter pairs of a passport name and the Arabic letters they are written with.
        private static readonly (string Latin, string Arabic)[] arabicLetters =
        {
            ("sh", "\u0634"), ("kh", "\u062E"), ("th", "\u062B"), ("gh", "\u063A"), ("dh", "\u0630"), ("ch", "\u062A\u0634"),
            ("ee", "\u064A"), ("oo", "\u0648"), ("ou", "\u0648"),
            ("a", "\u0627"), ("b", "\u0628"), ("c", "\u0643"), ("d", "\u062F"), ("e", "\u064A"), ("f", "\u0641"), ("g", "\u062C"),
            ("h", "\u0647"), ("i", "\u064A"), ("j", "\u062C"), ("k", "\u0643"), ("l", "\u0644"), ("m", "\u0645"), ("n", "\u0646"),
            ("o", "\u0648"), ("p", "\u0628"), ("q", "\u0642"), ("r", "\u0631"), ("s", "\u0633"), ("t", "\u062A"), ("u", "\u0648"),
            ("v", "\u0641"), ("w", "\u0648"), ("x", "\u0643\u0633"), ("y", "\u064A"), ("z", "\u0632")
        };

        /// <summary>
        /// A passport name written in Arabic letters (letter by letter, the common pairs such as
        /// "sh" and "kh" as one letter); other characters are kept.
        /// </summary>
        public static string getArbic(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return Text;
            string lowered = Text.ToLowerInvariant();
            var result = new System.Text.StringBuilder();
            int i = 0;
            while (i < lowered.Length)
            {
                var match = arabicLetters.FirstOrDefault(l => string.CompareOrdinal(lowered, i, l.Latin, 0, l.Latin.Length) == 0);
                if (match.Latin != null)
                {
                    result.Append(match.Arabic);
                    i += match.Latin.Length;
                }
                else
                {
                    result.Append(lowered[i]);
                    i++;
                }
            }
            return result.ToString();
        }
    }
}
