/*
 * Converts between Java strings and Oracle's UTF byte form, where each 16-bit char takes one to
 * three bytes. Whole-buffer conversions go through the base class UTF helpers. The per-character
 * path works differently: decode reads one char from a CharacterWalker and moves its position
 * forward, and encode appends one char to a CharacterBuffer. The rep value set in the constructor
 * is what convert checks to decide whether it can reuse source bytes.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;

namespace oracle.sql
{
  [Implements(new string[] {"oracle.sql.CharacterRepConstants"})]
  [Modifiers(Modifiers.Super)]
  internal sealed class CharacterSetUTF : CharacterSet, CharacterRepConstants
  {
    [LineNumberTable(new byte[] {159, 178, 105, 7})]
    internal CharacterSetUTF(int oracleId)
      : base(oracleId)
    {
      // Marks this set's byte representation as UTF; convert relies on this value to skip
      // re-encoding.
      this.rep = 2;
    }

    [LineNumberTable(new byte[] {8, 84, 130, 129, 150})]
    public override string toStringWithReplacement(byte[] bytes, int offset, int length)
    {
      char[] chars;
      try
      {
        chars = CharacterSet.UTFToJavaChar(bytes, offset, length);
      }
      catch (java.sql.SQLException)
      {
        // Any decoding failure yields three question marks instead of partial text.
        chars = new char[3]{ '?', '?', '?' };
      }
      return java.lang.String.newhelper(chars);
    }

    [LineNumberTable(76)]
    [Throws(new string[] {"java.sql.SQLException"})]
    public override byte[] convert(string str)
    {
      return CharacterSet.stringToUTF(str);
    }

    [LineNumberTable(new byte[] {38, 105, 42, 162, 107, 135})]
    [Throws(new string[] {"java.sql.SQLException"})]
    public override byte[] convert(CharacterSet fromCharacterSet, byte[] bytes, int offset, int length)
    {
      byte[] source;
      // When the source already uses the UTF representation, its bytes are reused or copied as
      // they are; otherwise they are decoded to a string and re-encoded.
      if (fromCharacterSet.rep == 2)
      {
        source = CharacterSet.useOrCopy(bytes, offset, length);
      }
      else
      {
        string decoded = fromCharacterSet.toString(bytes, offset, length);
        source = CharacterSet.stringToUTF(decoded);
      }
      return source;
    }

    [LineNumberTable(80)]
    public override byte[] convertWithReplacement(string str)
    {
      return CharacterSet.stringToUTF(str);
    }

    [Throws(new string[] {"java.sql.SQLException"})]
    [LineNumberTable(new byte[] {56, 103, 103, 167, 100, 133, 104, 137, 223, 44, 99, 197, 100, 133, 105, 111, 133, 111, 197, 102, 133, 105, 105, 126, 101, 103, 39, 129, 37, 33, 163, 194, 101, 131, 103})]
    internal override int decode(CharacterWalker walker)
    {
      byte[] bytes = walker.bytes;
      int next = walker.next;
      int end = walker.end;
      if (next >= end)
        CharacterSet.failUTFConversion();
      // The high nibble alone picks the sequence length, so sign extension does not change the
      // case chosen. Cases 0 to 7 have the top bit clear, so first is non-negative there.
      int first = (sbyte) bytes[next++];
      int highNibble = first & 240;
      int result;
      switch (highNibble / 16)
      {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
          result = first;
          break;
        case 12:
        case 13:
          if (next >= end)
            CharacterSet.failUTFConversion();
          int second = (sbyte) bytes[next++];
          if ((second & 192) != 128)
            CharacterSet.failUTFConversion();
          // Example: bytes C3 A9 give (0x03 << 6) | 0x29 = 0xE9.
          result = (ushort) ((first & 31) << 6 | second & 63);
          break;
        case 14:
          // Two more bytes must remain, so next + 1 must be below end.
          if (next + 1 >= end)
            CharacterSet.failUTFConversion();
          int middle = (sbyte) bytes[next++];
          int last = (sbyte) bytes[next++];
          if ((middle & 192) != 128 || (last & 192) != 128)
            CharacterSet.failUTFConversion();
          result = (ushort) ((first & 15) << 12 | (middle & 63) << 6 | last & 63);
          break;
        // Nibbles 8 to 11 (continuation bytes) and 15 cannot start a sequence.
        default:
          CharacterSet.failUTFConversion();
          result = 0;
          break;
      }
      // Stores the new position after the one to three bytes just read.
      walker.next = next;
      return result;
    }

    [LineNumberTable(new byte[] {110, 104, 37, 162, 103, 108, 117, 238, 57})]
    [Throws(new string[] {"java.sql.SQLException"})]
    internal override void encode(CharacterBuffer buffer, int character)
    {
      // Only values up to 0xFFFF fit in the single char encoded below.
      if (character > ushort.MaxValue)
      {
        CharacterSet.failUTFConversion();
      }
      else
      {
        // Three bytes are reserved because that is the longest encoding of one char.
        CharacterSet.need(buffer, 3);
        char[] chars = new char[1]{ (char) character };
        int written = CharacterSet.javaCharsToUTF(chars, 0, 1, buffer.bytes, buffer.next);
        buffer.next += written;
      }
    }

    [LineNumberTable(new byte[] {159, 189, 114})]
    public override bool isConvertibleFrom(CharacterSet characterSet)
    {
      int convertible;
      // Only sets whose rep is 1024 or lower count as convertible.
      if (characterSet.rep > 1024)
        convertible = 0;
      else
        convertible = 1;
      return convertible != 0;
    }

    [LineNumberTable(42)]
    public override bool isLossyFrom(CharacterSet characterSet)
    {
      // Converting from a non-Unicode set is treated as lossy.
      return !characterSet.isUnicode();
    }

    public override bool isUnicode()
    {
      return true;
    }

    [LineNumberTable(70)]
    [Throws(new string[] {"java.sql.SQLException"})]
    public override string toString(byte[] bytes, int offset, int length)
    {
      // Plain toString uses the replacement path, so bad input gives "???" instead of an
      // exception.
      return this.toStringWithReplacement(bytes, offset, length);
    }
  }
}
