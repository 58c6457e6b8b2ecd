/*
 * Turns a numeric network-layer error code and an optional detail string into readable message
 * text. The public getMessage passes straight through to the private number2string, which does all
 * the work. Numbers above 12000 become an ORA-prefixed string; anything else is matched against a
 * fixed table of symbolic names. The class keeps no fields, so calls don't depend on each other or
 * on call order.
 */
namespace oracle.net.ns {
    [IKVM.Attributes.ImplementsAttribute(new string[] { "oracle.net.ns.Message" })]
    [IKVM.Attributes.SourceFileAttribute(null)]
    public class Message10 : java.lang.Object, Message {
        // Builds the message text. It does this either from the number alone (above 12000) or from
        // a table name with the detail appended.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string number2string(int errorNumber, string detail) {
            // The check is strict, so 12000 itself still goes through the table below and ends at
            // the default. For example, 12001 yields "Oracle Error: ORA-12001", and detail is
            // ignored on this path.
            if (errorNumber > 12000) {
                return new java.lang.StringBuffer("Oracle Error: ORA-").append(errorNumber).toString();
            }
            // A null detail becomes empty, so the result for a null detail is just the bare name
            // rather than containing "null".
            string suffix = detail != null ? detail : "";
            string name;
            // Listed codes sit in bands: 0–1, 20–21, 100–117, 200–208, 300–323 and 500–502.
            // Numbers in the gaps (such as 2, 118 or 209) and negative numbers are not listed and
            // fall through to the default.
            switch (errorNumber) {
                case 0: name = "GOT_MINUS_ONE"; break;
                case 1: name = "ASSERTION_FAILED"; break;
                case 20: name = "NT_CONNECTION_FAILED"; break;
                case 21: name = "INVALID_NT_ADAPTER"; break;
                case 100: name = "PROTOCOL_NOT_SPECIFIED"; break;
                case 101: name = "CSTRING_PARSING"; break;
                case 102: name = "INVALID_CONNECT_DATA"; break;
                case 103: name = "HOSTNAME_NOT_SPECIFIED"; break;
                case 104: name = "PORT_NOT_SPECIFIED"; break;
                case 105: name = "CONNECT_DATA_MISSING"; break;
                case 106: name = "SID_INFORMATION_MISSING"; break;
                case 107: name = "ADDRESS_NOT_DEFINED"; break;
                case 108: name = "JNDI_THREW_EXCEPTION"; break;
                case 109: name = "JNDI_NOT_INITIALIZED"; break;
                case 110: name = "JNDI_CLASSES_NOT_FOUND"; break;
                case 111: name = "USER_PROPERTIES_NOT_DEFINED"; break;
                case 112: name = "NAMING_FACTORY_NOT_DEFINED"; break;
                case 113: name = "NAMING_PROVIDER_NOT_DEFINED"; break;
                case 114: name = "PROFILE_NAME_NOT_DEFINED"; break;
                case 115: name = "HOST_PORT_SID_EXPECTED"; break;
                case 116: name = "PORT_NUMBER_ERROR"; break;
                case 117: name = "HOST_PORT_SN_EXPECTED"; break;
                case 200: name = "NOT_CONNECTED"; break;
                case 201: name = "CONNECTED_ALREADY"; break;
                case 202: name = "DATA_EOF"; break;
                case 203: name = "SDU_MISMATCH"; break;
                case 204: name = "BAD_PKT_TYPE"; break;
                case 205: name = "UNEXPECTED_PKT"; break;
                case 206: name = "REFUSED_CONNECT"; break;
                case 207: name = "INVALID_PKT_LENGTH"; break;
                case 208: name = "CONNECTION_STRING_NULL"; break;
                case 300: name = "FAILED_TO_TURN_ENCRYPTION_ON"; break;
                case 301: name = "WRONG_BYTES_IN_NAPACKET"; break;
                case 302: name = "WRONG_MAGIC_NUMBER"; break;
                case 303: name = "UNKNOWN_ALGORITHM_12649"; break;
                case 304: name = "INVALID_ENCRYPTION_PARAMETER"; break;
                case 305: name = "WRONG_SERVICE_SUBPACKETS"; break;
                case 306: name = "SUPERVISOR_STATUS_FAILURE"; break;
                case 307: name = "AUTHENTICATION_STATUS_FAILURE"; break;
                case 308: name = "SERVICE_CLASSES_NOT_INSTALLED"; break;
                case 309: name = "INVALID_DRIVER"; break;
                case 310: name = "ARRAY_HEADER_ERROR"; break;
                case 311: name = "RECEIVED_UNEXPECTED_LENGTH_FOR_TYPE"; break;
                case 312: name = "INVALID_NA_PACKET_TYPE_LENGTH"; break;
                case 313: name = "INVALID_NA_PACKET_TYPE"; break;
                case 314: name = "UNEXPECTED_NA_PACKET_TYPE_RECEIVED"; break;
                case 315: name = "UNKNOWN_ENC_OR_DATAINT_ALGORITHM"; break;
                case 316: name = "INVALID_ENCRYPTION_ALGORITHM_FROM_SERVER"; break;
                case 317: name = "ENCRYPTION_CLASS_NOT_INSTALLED"; break;
                case 318: name = "DATAINTEGRITY_CLASS_NOT_INSTALLED"; break;
                case 319: name = "INVALID_DATAINTEGRITY_ALGORITHM_FROM_SERVER"; break;
                case 320: name = "INVALID_SERVICES_FROM_SERVER"; break;
                case 321: name = "INCOMPLETE_SERVICES_FROM_SERVER"; break;
                case 322: name = "INVALID_LEVEL"; break;
                case 323: name = "INVALID_SERVICE"; break;
                case 500: name = "NS_BREAK"; break;
                case 501: name = "NL_EXCEPTION"; break;
                case 502: name = "SO_EXCEPTION"; break;
                // Unlisted codes still produce text, so callers get a string for every int at or
                // below 12000.
                default: name = "UNDEFINED_ERROR"; break;
            }
            // The detail is appended with no separator. For example, (206, " host") gives
            // "REFUSED_CONNECT host", and (206, "x") gives "REFUSED_CONNECTx".
            return new java.lang.StringBuffer(name).append(suffix).toString();
        }
        
        // Holds no state, so one instance can serve any number of lookups.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Message10() {
        }
        
        // Public entry point for the Message interface. It returns exactly what number2string
        // produces for the same arguments, including the ORA- form above 12000 and UNDEFINED_ERROR
        // for unlisted codes.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string getMessage(int i, string str) {
            return number2string(i, str);
        }
    }
}
