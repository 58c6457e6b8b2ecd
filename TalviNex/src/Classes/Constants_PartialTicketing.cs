/*
 * Provides user-facing message texts for partial ticketing operations, the uppercase texts used by
 * the ticketing host, a URL template, and two message values. The "#name#" tokens inside some
 * strings are placeholders that callers replace with real values. Most members are const, while
 * the last two are static fields.
 */
namespace TalviNex.Classes
{
    public class Constants_PartialTicketing
    {
        public const string CNST_Message_Error = "Problem occurred while performing operation,Try again.";
        public const string CNST_Message_Error_Validation = "Please fill/check required entry.";
        /// <summary>
        /// "#Entity#" is a token meant to be replaced with the name of whatever was created. The
        /// same token appears in the edit and delete messages.
        /// </summary>
        public const string CNST_Message_Success_Add = "#Entity# Created Successfully.";
        public const string CNST_Message_Success_Edit = "#Entity# Edited Successfully.";
        public const string CNST_Message_Success_Delete = "Selected #Entity# Deleted Successfully.";
        public const string CNST_Sabre_Confirmation = "Sabre Confirmation required.";
        /// <summary>
        /// These four uppercase texts are written in the ticketing host's own style, unlike the
        /// sentence-case messages around them.
        /// </summary>
        public const string CNST_Sabre_SEND_ET_AGAIN = "*PAC TO VERIFY CORRECT NBR OF ACCTG LINES - THEN ET TO CONTINUE";
        public const string CNST_Sabre_SEND_ER_AGAIN1 = "INFANT DETAILS REQUIRED IN SSR";
        public const string CNST_Sabre_SEND_ER_AGAIN2 = "VERIFY ORDER OF SEGMENTS";
        public const string CNST_Sabre_SEND_ER_AGAIN3 = "MINIMUM CONNECT TIME FAILED";
        public const string CNST_Sabre_Not_Enough_Balance = "Ticket could not be issued due to lack of enough balance(Transaction Amount : #T";
        public const string CNST_Sabre_PQ_T_NotFound = "Selected PNR neither contains Price Quote nor Ticket Record Detail.";
        public const string CNST_Sabre_Segment_NotFound = "Segment Not Found";
        public const string CNST_Custom_Message = "Custom Message";
        public const string CNST_Sabre_PNR_NotBooked = "Itinerary has not been booked.";
        public const string CNST_Sabre_Profile_SecurityToken_Error = "Sabre_Profile_SecurityToken_Error";
        /// <summary>
        /// The URL carries the tokens #ipcc#, #pnrno#, #firstname# and #lastname#, which must be
        /// replaced before the link is used. The "%20" sequences are URL-encoded spaces.
        /// </summary>
        public const string CNST_Enhanced_Itinerary_URL = "http://203.0.113.10/EITIN/?ID=76AH#ipcc#v@O0QX#pnrno#U*I#firstname#%20#lastname#%20-%201004-50CC4$";
        /// <summary>
        /// These two are static fields, not const. They can be reassigned while the program runs,
        /// and callers read the current value at run time instead of having it compiled in.
        /// </summary>
        public static string CNST_Email_CreditVoucher_EmailApproval_Reply = "CreditVoucher_EmailApproval_Reply";
        public static string CNST_CreditVoucher_NotEnoughBalance = "Requested Manager has finished credit approval limit";
    }
}
