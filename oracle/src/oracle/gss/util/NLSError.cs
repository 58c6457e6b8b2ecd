using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace oracle.gss.util;

/// <summary>
/// Holds the conversion error codes and raises them as SQLException.
/// </summary>
public class NLSError : java.lang.Object {

    // Conversion series

    ///<summary>
    /// Fail to convert utf8 to ucs2 internal error code
    ///</summary>
    public const int EOJ_FAIL_CONVERSION_UTF8_TO_UCS2 = 17037;

    ///<summary>
    /// Byte array does not have a valid UTF-8 character starting at position
    ///</summary>
    public const int EOJ_CONVERSION_BYTE_ARRAY_ERROR = 17038;

    ///<summary>
    /// Failure in character set conversion from one character set to another character set
    ///</summary>
    public const int EOJ_FAIL_CONVERSION_CHARACTER = 17055;

    ///<summary>
    /// Unsupported character set conversion
    ///</summary>
    public const int EOJ_UNSUPPORTED_CHARSET = 17056;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Throws(new string[] { "java.sql.SQLException" })]

    public static void throwSQLException(int i, object obj)
  {
    // The lookup key is "ORA-" followed by the decimal code, so 17038 looks up "ORA-17038"; obj is
    // passed to the message lookup with that key.
    var str = NLSMessage.msg(new java.lang.StringBuffer().append("ORA-").append(i).toString(), obj);
    var reason = str;
    var vendorCode = i;
    // The code is carried as the vendor code, and the SQLState argument is null.
    throw new java.sql.SQLException(reason, null, vendorCode);
  }
}
