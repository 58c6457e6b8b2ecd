/*
 * Ten string keys for one NDC connection: a check URL, activation, URL, a login pair, currency, a
 * PCC key, a separate session URL, version and a BMFCode key, each value equal to its constant
 * name.
 */
namespace TalviNex.Classes
{
    public class Const_SabreNDC
    {
        public Const_SabreNDC()
        { }

        public const string CheckURL_SabreNDC = "CheckURL_SabreNDC";
        public const string SabreNDC_IsActive = "SabreNDC_IsActive";
        public const string SabreNDC_URL = "SabreNDC_URL";
        public const string SabreNDC_UserName = "SabreNDC_UserName";
        public const string SabreNDC_Password = "SabreNDC_Password";
        public const string SabreNDC_Currency = "SabreNDC_Currency";
        public const string SabreNDC_PCC = "SabreNDC_PCC";
        public const string SabreNDC_Session_URL = "SabreNDC_Session_URL";
        public const string SabreNDC_Version = "SabreNDC_Version";
        public const string SabreNDC_BMFCode = "SabreNDC_BMFCode";
    }
}
