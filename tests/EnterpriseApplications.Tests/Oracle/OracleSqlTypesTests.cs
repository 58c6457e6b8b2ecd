/*
 * Checks the oracle.sql value types: NUMBER encoding, arithmetic and range errors; DATE bytes and
 * java.sql round trips; and CharacterSet conversions for several ids, including supplementary
 * characters, a little-endian walker, date text formatting and a one-byte set.
 */
using System.Text;
using oracle.sql;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    public class OracleSqlTypesTests
    {
        [Fact]
        public void NumberConvertsAndComputes()
        {
            // 123 splits into the base-100 digits 1 and 23, stored plus one as 2 and 24 after the
            // exponent byte 0xC2.
            Assert.Equal(new byte[] { 0xC2, 2, 24 }, new NUMBER(123).shareBytes());
            Assert.Equal(-9876543210L, new NUMBER(-9876543210L).longValue());
            Assert.Equal(2.5, new NUMBER(2.5).doubleValue());
            Assert.Equal("12.345", new NUMBER(new java.math.BigDecimal("12.345")).bigDecimalValue().toString());
            Assert.Equal("-0.5", new NUMBER("-.5", 0).stringValue());

            NUMBER a = new NUMBER(new java.math.BigDecimal("10.25")), b = new NUMBER(4);
            Assert.Equal("14.25", a.add(b).stringValue());
            Assert.Equal("6.25", a.sub(b).stringValue());
            // 10.25 × 4 is 41.00, and stringValue drops the trailing zeros.
            Assert.Equal("41", a.mul(b).stringValue());
            Assert.Equal("2.5625", a.div(b).stringValue());
            // 10.25 rounded at one decimal goes up to 10.3, and truncate(0) simply cuts the
            // fraction.
            Assert.Equal("10.3", a.round(1).stringValue());
            Assert.Equal("10", a.truncate(0).stringValue());
            Assert.True(a.compareTo(b) > 0);
        }

        [Fact]
        public void NumberEdgeValuesKeepTheirResult()
        {
            // Decrementing a negative number moves away from zero, and incrementing moves toward
            // it.
            Assert.Equal("-6", new NUMBER(-5).decrement().stringValue());
            Assert.Equal("-4", new NUMBER(-5).increment().stringValue());
            Assert.Equal("100", NUMBER.textToPrecisionNumber("99", true, 2, true, -1, null).stringValue());
            // 2147483650 is above the int maximum 2147483647, so intValue must throw.
            Assert.Throws<java.sql.SQLException>(() => new NUMBER(2147483650L).intValue());
            // This value has 40 digits, and the TM format must print every one.
            string forty = "-1234567890123456789012345678901234567891";
            Assert.Equal(forty, new NUMBER(new java.math.BigDecimal(forty)).toFormattedText("TM", null));
        }

        [Fact]
        public void DateAndTimestampRoundTripThroughJavaSql()
        {
            java.sql.Timestamp ts = java.sql.Timestamp.valueOf("2024-02-29 13:45:07.5");
            DATE date = new DATE(ts);
            // Century and year are each stored plus 100 (20→120, 24→124), and hour, minute and
            // second plus 1 (13→14, 45→46, 7→8). The .5 fraction is dropped, which is why the
            // timestamp reads back as .0.
            Assert.Equal(new byte[] { 120, 124, 2, 29, 14, 46, 8 }, date.shareBytes());
            Assert.Equal("2024-02-29 13:45:07.0", date.timestampValue().toString());
            Assert.Equal("2024-02-29", date.dateValue().toString());
            Assert.Equal("1999-12-31", new DATE(java.sql.Date.valueOf("1999-12-31")).dateValue().toString());
        }

        [Theory]
        [InlineData(873, "F0 9F 98 80")]
        [InlineData(871, "ED A0 BD ED B8 80")]
        [InlineData(2000, "D8 3D DE 00")]
        public void CharacterSetsConvertToAndFromTheirBytes(int oracleId, string supplementaryBytes)
        {
            // The text holds a non-ASCII letter, a U+FEFF that must survive as text, and U+1F600
            // last. For U+1F600, 873 writes one four-byte sequence, 871 writes one three-byte
            // sequence per surrogate, and 2000 writes the UTF-16 surrogate pair.
            string text = "Zürich \uFEFF\U0001F600";
            CharacterSet set = CharacterSet.make(oracleId);
            byte[] bytes = set.convert(text);
            // ToHexString gives uppercase hex with no separators, hence the spaces are removed.
            // EndsWith works because the supplementary character comes last.
            Assert.EndsWith(supplementaryBytes.Replace(" ", ""), Convert.ToHexString(bytes));
            Assert.Equal(text, set.toString(bytes, 0, bytes.Length));
        }

        [Theory]
        [InlineData(873, "x\U000E0100", "78F3A08480")]
        [InlineData(872, "[é]{1}", "AD8B4ABDC0F1D0")]
        public void CharacterSetsRoundTripBracketsAndHigherPlanes(int oracleId, string text, string hex)
        {
            CharacterSet set = CharacterSet.make(oracleId);
            byte[] bytes = set.convert(text);
            // U+E0100 is expected as the four-byte UTF-8 sequence F3 A0 84 80 after the single
            // byte for x.
            Assert.Equal(hex, Convert.ToHexString(bytes));
            Assert.Equal(text, set.toString(bytes, 0, bytes.Length));
        }

        [Fact]
        public void LittleEndianWalkerReadsLowByteFirst()
        {
            // Bytes 0x41 0x00 read low byte first give 0x41, not 0x4100.
            CharacterWalker walker = new CharacterWalker(CharacterSet.make(2002), new byte[] { 0x41, 0, 0x42, 0 }, 0, 4);
            Assert.Equal(0x41, walker.nextCharacter());
        }

        [Fact]
        public void DateFormatKeepsTokensAfterSpacedSeparator()
        {
            DATE date = new DATE(java.sql.Timestamp.valueOf("2024-02-29 13:45:07.0"));
            // The tokens after the spaced separator must still be replaced, so MM becomes 02
            // rather than staying literal.
            Assert.Equal("29 - 02", date.toText("DD - MM", null));
        }

        [Theory]
        [InlineData(31, "Zürich café", "5AFC7269636820636166E9")]
        public void OneByteCharacterSetsRoundTripText(int oracleId, string text, string hex)
        {
            CharacterSet set = CharacterSet.make(oracleId);
            byte[] bytes = set.convert(text);
            // Each character takes one byte here: ü is FC and é is E9.
            Assert.Equal(hex.Replace(" ", ""), Convert.ToHexString(bytes));
            Assert.Equal(text, set.toString(bytes, 0, bytes.Length));
        }
    }
}
