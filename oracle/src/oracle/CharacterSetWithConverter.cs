/*
 * Wraps a CharacterConverter so that an Oracle character set id can turn strings into bytes and
 * back, and hands every string conversion to the converter held in m_converter. The static
 * getInstance picks the subclass for an id. It asks each candidate's getInstance in a fixed order,
 * takes the first non-null result, and falls back to CharacterSetLCFixed. Byte-to-byte conversion
 * between sets goes through a Unicode string unless both sides share an id.
 */
using java.lang;
using java.sql;
using oracle.sql.converter;
namespace oracle {
namespace sql {
internal abstract class CharacterSetWithConverter : CharacterSet {
  internal CharacterConverter m_converter;
  /// <summary>Class-initialization hook: a call makes sure the static initialization has run.</summary>
  internal static void __clinit() { }

  public override byte[] convert(string str) {
    return m_converter.toOracleString(str);
  }

  internal CharacterSetWithConverter(int oracleId, CharacterConverter converter) : base(oracleId) {
    this.m_converter = converter;
  }

  /// <summary>
  /// Equal ids mean the bytes are already in this encoding, so they go to useOrCopy and are not
  /// decoded. Otherwise the source decodes them to a string, which this set then encodes.
  /// </summary>
  public override byte[] convert(CharacterSet source, byte[] bytes, int offset, int length) {
    if (source.getOracleId() == this.getOracleId()) {
      return CharacterSet.useOrCopy(bytes, offset, length);
    }
    return this.convert(source.toString(bytes, offset, length));
  }

  public override byte[] convertWithReplacement(string str) {
    return m_converter.toOracleStringWithReplacement(str);
  }

  /// <summary>
  /// Returns null when no converter exists for the id. The order of the checks below matters,
  /// because the first subclass whose getInstance returns non-null wins.
  /// </summary>
  internal static CharacterSet getInstance(int oracleId) {
    CharacterConverter characterConverter = CharacterConverter.getInstance(oracleId);
    if (characterConverter == null) {
      return null;
    }
    CharacterSet1Byte characterSet1Byte = CharacterSet1Byte.getInstance(oracleId, characterConverter);
    if (characterSet1Byte != null) {
      return characterSet1Byte;
    }
    CharacterSetSJIS characterSetSJIS = CharacterSetSJIS.getInstance(oracleId, characterConverter);
    if (characterSetSJIS != null) {
      return characterSetSJIS;
    }
    CharacterSetShift characterSetShift = CharacterSetShift.getInstance(oracleId, characterConverter);
    if (characterSetShift != null) {
      return characterSetShift;
    }
    CharacterSet2ByteFixed characterSet2ByteFixed = CharacterSet2ByteFixed.getInstance(oracleId, characterConverter);
    if (characterSet2ByteFixed != null) {
      return characterSet2ByteFixed;
    }
    CharacterSetGB18030 characterSetGB18030 = CharacterSetGB18030.getInstance(oracleId, characterConverter);
    if (characterSetGB18030 != null) {
      return characterSetGB18030;
    }
    CharacterSet12Byte characterSet12Byte = CharacterSet12Byte.getInstance(oracleId, characterConverter);
    if (characterSet12Byte != null) {
      return characterSet12Byte;
    }
    CharacterSetJAEUC characterSetJAEUC = CharacterSetJAEUC.getInstance(oracleId, characterConverter);
    if (characterSetJAEUC != null) {
      return characterSetJAEUC;
    }
    CharacterSetZHTEUC characterSetZHTEUC = CharacterSetZHTEUC.getInstance(oracleId, characterConverter);
    if (characterSetZHTEUC != null) {
      return characterSetZHTEUC;
    }
    return CharacterSetLCFixed.getInstance(oracleId, characterConverter);
  }

  /// <summary>
  /// Only a source with the same id counts as convertible; any other id gives false.
  /// </summary>
  public override bool isConvertibleFrom(CharacterSet source) {
    if (source.getOracleId() != this.getOracleId()) {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Any difference in id is reported as lossy, without looking at the actual characters; the same
  /// id gives false.
  /// </summary>
  public override bool isLossyFrom(CharacterSet source) {
    int result;
    if (source.getOracleId() == this.getOracleId()) {
      result = 0;
    } else {
      result = 1;
    }
    return result != 0;
  }

  public override string toString(byte[] bytes, int offset, int length) {
    return m_converter.toUnicodeString(bytes, offset, length);
  }

  public override string toStringWithReplacement(byte[] bytes, int offset, int length) {
    return m_converter.toUnicodeStringWithReplacement(bytes, offset, length);
  }
}
}
}
