/*
 * Lookup of generic master data. GenericMasterRoot wraps a Request that names a GenericType and
 * parent id along with a LoginRequest. GenericMasterRS wraps a result whose GenericList entries
 * carry id, parent id, type, code and description, so entries can be linked parent to child.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class LoginRequest
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ApiKey { get; set; }
    }
    public class Request
    {
        public string GenericType { get; set; }
        /// <summary>
        /// This is a non-nullable int, so an unset parent id reads as 0.
        /// </summary>
        public int GenericParentId { get; set; }

        public LoginRequest LoginRequest { get; set; }
    }
    public class GenericMasterRoot
    {
        public Request request { get; set; }
    }
    public class GenericList
    {
        public string GenericDescription { get; set; }
        public int GenericId { get; set; }
        public int GenericParentId { get; set; }
        public string GenericType { get; set; }
        public string GenericCode { get; set; }
    }
    public class LoginRequestRQ
    {
        public LoginRequest LoginRequest { get; set; }
    }
    public class GetGenericMasterDetailsResult
    {
        public List<GenericList> GenericList { get; set; }
        public string Message { get; set; }
        public string SessionID { get; set; }
    }


    public class GenericMasterRS
    {
        public GetGenericMasterDetailsResult GetGenericMasterDetailsResult { get; set; }
    }

}
