/*
 * Defines seven string constants for one provider, each value repeating its field name. The
 * constants cover an active flag, company code, username and password, a URL, a travel type and a
 * session ID.
 */
namespace TalviNex.Classes
{
    public class Const_Goldmedal
    {
        public const string Goldmedal_IsActive = "Goldmedal_IsActive";
        public const string Goldmedal_CompanyCode = "Goldmedal_CompanyCode";
        public const string Goldmedal_Password = "Goldmedal_Password";
        public const string Goldmedal_URL= "Goldmedal_URL";
        public const string Goldmedal_TravelType = "Goldmedal_TravelType";
        public const string Goldmedal_Username = "Goldmedal_Username";
        public const string Goldmedal_SessionID = "Goldmedal_SessionID";
    }
}
