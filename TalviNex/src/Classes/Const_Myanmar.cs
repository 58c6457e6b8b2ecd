/*
 * Defines seven string constants for one provider, each value repeating its field name. The
 * constants cover an active flag, URL, username, password, currency, client IP and MCO number.
 */
namespace TalviNex.Classes
{
    public class Const_Myanmar
    {
        public const string Myanmar_IsActive = "Myanmar_IsActive";
        public const string Myanmar_URL = "Myanmar_URL";
        public const string Myanmar_UserName = "Myanmar_UserName";
        public const string Myanmar_Password = "Myanmar_Password";
        public const string Myanmar_Currency = "Myanmar_Currency";
        public const string Myanmar_ClientIP = "Myanmar_ClientIP";
        public const string Myanmar_MCONumber = "Myanmar_MCONumber";
    }
}
