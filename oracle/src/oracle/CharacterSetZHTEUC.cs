/*
 * Handles a multibyte encoding in which a character is one byte when up to 127 and two bytes when
 * above that. It is four bytes when its first two bytes match one of the converter's leading
 * codes. decode reads one character at a CharacterWalker's position and advances it, while encode
 * writes only the four-byte form and rejects other code points.
 */
using java.lang;
using java.sql;
using oracle.sql.converter;
namespace oracle {
namespace sql {
internal sealed class CharacterSetZHTEUC : CharacterSetWithConverter {
  internal const string CHAR_CONV_SUPERCLASS_NAME = "oracle.sql.converter.CharacterConverterZHTEUC";

  internal const int MAX_7BIT = 127;

  internal const int CHARLENGTH = 4;

  internal static Class m_charConvSuperclass;

  internal char[] m_leadingCodes;

  /// <summary>
  /// Only converters in group 5 are taken, and they are cast to CharacterConverterZHTEUC. Any other
  /// group yields null, so CharacterSetWithConverter.getInstance moves on to the next set.
  /// </summary>
  internal static CharacterSetZHTEUC getInstance(int oracleId, CharacterConverter converter) {
    if (converter.getGroupId() == 5) {
      return new CharacterSetZHTEUC(oracleId, (CharacterConverterZHTEUC)converter);
    }
    return null;
  }

  internal CharacterSetZHTEUC(int oracleId, CharacterConverterZHTEUC converter) : base(oracleId, converter) {
    this.m_leadingCodes = converter.getLeadingCodes();
  }

  internal override int decode(CharacterWalker walker) {
    if (walker.next + 1 < walker.bytes.Length) {
      // Bytes are taken as unsigned values, so leadingCode holds exactly the two lead bytes.
      int leadingCode = ((walker.bytes[walker.next] & 0xFF) << 8) | (walker.bytes[walker.next + 1] & 0xFF);
      for (int i = 0; i < m_leadingCodes.Length; i++) {
        if (leadingCode == m_leadingCodes[i]) {
          if (walker.bytes.Length - walker.next < 4) {
            throw new SQLException("destination too small");
          }
          int j = 0;
          // Reads four bytes highest first, so 0x12 0x34 0x56 0x78 becomes 0x12345678 and next
          // moves past all four.
          for (int k = 0; k < 4; k++) {
            j <<= 8;
            j |= walker.bytes[walker.next++] & 0xFF;
          }
          return j;
        }
      }
    }
    int code = walker.bytes[walker.next];
    walker.next++;
    // A byte above 127 starts a two-byte character, so 0xC1 followed by 0x42 gives 0xC142. A
    // missing second byte throws.
    if (code > 127) {
      if (walker.bytes.Length > walker.next) {
        code = ((code << 8) | (walker.bytes[walker.next] & 0xFF));
        walker.next++;
      } else {
        throw new SQLException("destination too small");
      }
    }
    return code;
  }

  internal override void encode(CharacterBuffer buffer, int replacementChar) {
    // The top 16 bits are taken unsigned, so a leading code with the high bit set can match.
    int leadingCode = (replacementChar >> 16) & 0xFFFF;
    for (int i = 0; i < this.m_leadingCodes.Length; i++) {
      if (leadingCode == this.m_leadingCodes[i]) {
        CharacterSet.need(buffer, 4);
        // Bytes are written highest first, in the same order decode reads them.
        for (int j = 0; j < 4; j++) {
          buffer.bytes[buffer.next++] = (byte)(replacementChar >> 24);
          replacementChar <<= 8;
        }
        return;
      }
    }
    // Any code point whose top 16 bits are not a leading code is not encoded here and raises
    // SQLException.
    throw new SQLException();
  }
}
}
}
