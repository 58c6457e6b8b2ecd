/*
 * Eight string keys for one NDC supplier: activation, a login pair, a service URL and a separate
 * token URL, third-party ID, office ID and a flag for ancillaries. Each value spells its constant
 * name exactly.
 */
namespace TalviNex.Classes
{
    public class Const_VerteilNDC
    {
        public Const_VerteilNDC() { }
        public const string VerteilNDC_IsActive = "VerteilNDC_IsActive";

        public const string VerteilNDC_UserName = "VerteilNDC_UserName";
        public const string VerteilNDC_Password = "VerteilNDC_Password";
        public const string VerteilNDC_URL = "VerteilNDC_URL";
        public const string VerteilNDC_Token_URL = "VerteilNDC_Token_URL";
        public const string VerteilNDC_ThirdpartyId = "VerteilNDC_ThirdpartyId";
        public const string VerteilNDC_officeId = "VerteilNDC_officeId";
        public const string VerteilNDC_Ancillary_IsActive = "VerteilNDC_Ancillary_IsActive";

    }
}
