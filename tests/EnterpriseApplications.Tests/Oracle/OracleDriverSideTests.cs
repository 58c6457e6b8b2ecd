/*
 * Exercises driver code that needs no server. A cache is rebuilt from its naming reference, and XA
 * multi-phase arguments go through their byte form and back. Character data is decoded from CHAR
 * and NCHAR streams, and a length-limited stream is converted to UCS-2. Array rows are read with a
 * range check, and an array slice is taken as datums.
 */
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.pool;
using oracle.jdbc.xa;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    // The driver's jobs that need no Oracle server: a data source stored in a directory and read
    // back, and the XA multi-phase arguments sent between sites.
    public class OracleDriverSideTests
    {
        [Fact]
        public void ConnectionCacheComesBackFromItsDirectoryReference()
        {
            var cache = new OracleConnectionCacheImpl();
            cache.setURL("jdbc:oracle:thin:@127.0.0.1:1521:orcl");
            cache.setUser("scott");
            cache.setMaxLimit(7);

            // getReference captures the URL, user and limit; the factory is given only that
            // reference, with null name, context and environment, and must rebuild all three.
            var back = (OracleConnectionCacheImpl) new OracleDataSourceFactory().getObjectInstance(cache.getReference(), null, null, null);

            Assert.Equal("jdbc:oracle:thin:@127.0.0.1:1521:orcl", back.getURL());
            Assert.Equal("scott", back.getUser());
            Assert.Equal(7, back.getMaxLimit());
        }

        [Fact]
        public void MultiPhaseArgumentsSurviveTheirByteForm()
        {
            // Each transaction id adds three elements, ending with its branch qualifier, so two
            // ids make six and index 5 is the second qualifier {6}.
            var xids = new java.util.Vector();
            foreach (var bqual in new[] { new byte[] { 4, 5 }, new byte[] { 6 } })
            {
                xids.addElement(new java.lang.Integer(7));
                xids.addElement(new byte[] { 1, 2, 3 });
                xids.addElement(bqual);
            }
            var links = new java.util.Vector();
            links.addElement("LINK1");
            links.addElement("LINK2");

            // The outer object is serialized by toByteArray and a second one is parsed from those
            // bytes, so every assertion checks the parsed copy.
            var back = new OracleMultiPhaseArgs(new OracleMultiPhaseArgs(1, 2, xids, links).toByteArray());

            Assert.Equal(1, back.getAction());
            Assert.Equal(2, back.getnsite());
            Assert.Equal("LINK2", (string) back.getdbLinks().elementAt(1));
            Assert.Equal(new byte[] { 6 }, (byte[]) back.getXids().elementAt(5));
        }

        // A stream that hands over one byte per read call, as a slow connection can.
        private sealed class ByteByByte : java.io.ByteArrayInputStream
        {
            public ByteByByte(byte[] b) : base(b) { }
            /// <summary>
            /// Capping every read at one byte splits é (0xc3 0xa9) across two reads, so the reader
            /// must keep a partial character between calls.
            /// </summary>
            public override int read(byte[] b, int off, int len) => base.read(b, off, System.Math.Min(len, 1));
        }

        [Theory]
        [InlineData(true, 1, new byte[] { 0x48, 0xc3, 0xa9 })]            // UTF8 CHAR text arriving byte by byte
        [InlineData(false, 2, new byte[] { 0x00, 0x48, 0x00, 0xe9 })]     // AL16UTF16 NCHAR text
        public void ConversionReaderDecodesTheWholeText(bool byteByByte, int formOfUse, byte[] bytes)
        {
            var conversion = new DBConversion(DBConversion.UTF8_CHARSET, DBConversion.UTF8_CHARSET, DBConversion.AL16UTF16_CHARSET);
            // read returns one UTF-16 unit per call and -1 at the end, which ends the loop.
            var reader = conversion.ConvertCharacterStream(byteByByte ? new ByteByByte(bytes) : new java.io.ByteArrayInputStream(bytes), 9, (short) formOfUse);
            var text = new System.Text.StringBuilder();
            for (int c; (c = reader.read()) != -1;)
                text.Append((char) c);
            Assert.Equal("H\u00e9", text.ToString());
        }

        [Fact]
        public void ConversionStreamWithALimitKeepsTheBytesAfterASplitCharacter()
        {
            // 2047 'a', then 'é' split across the first 2048-byte chunk, then 'A': 2050 bytes in all.
            byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(new string('a', 2047) + "\u00e9A");
            var conversion = new DBConversion(DBConversion.UTF8_CHARSET, DBConversion.UTF8_CHARSET, DBConversion.AL16UTF16_CHARSET);
            // The 2050 input bytes are 2049 characters, so 4098 UTF-16BE bytes must come out. The
            // 4096-byte buffer forces at least two reads.
            var stream = conversion.ConvertStream(new java.io.ByteArrayInputStream(utf8), 1, utf8.Length);
            var ucs2 = new System.IO.MemoryStream();
            byte[] chunk = new byte[4096];
            for (int n; (n = stream.read(chunk)) != -1;)
                ucs2.Write(chunk, 0, n);
            Assert.Equal(System.Text.Encoding.BigEndianUnicode.GetBytes(new string('a', 2047) + "\u00e9A"), ucs2.ToArray());
        }

        [Fact]
        public void ArrayElementOutsideShortRangeRaisesTheRangeError()
        {
            // 40000 is above the short maximum 32767, so reading the element as a short must throw
            // rather than give a wrapped value.
            var rows = new ArrayDataResultSet(null, new oracle.sql.Datum[] { new oracle.sql.NUMBER(40000) }, null);
            Assert.True(rows.next());
            Assert.Throws<java.sql.SQLException>(() => rows.getShort(2));
        }

        [Fact]
        public void ArrayFromAStartToItsEndBecomesDatums()
        {
            var dates = new object[] { new oracle.sql.DATE(java.sql.Date.valueOf("1999-12-30")), new oracle.sql.DATE(java.sql.Date.valueOf("1999-12-31")) };
            var numbers = new object[] { new oracle.sql.NUMBER(1), new oracle.sql.NUMBER(2) };

            // The start index counts from 1 and -1 takes the rest, so start 2 of a two-element
            // array yields only the second element.
            Assert.Equal(new[] { dates[1] }, (object[]) new oracle.jdbc.oracore.OracleTypeDATE().toDatumArray(dates, null, 2, -1));
            Assert.Equal(new[] { numbers[1] }, (object[]) oracle.jdbc.oracore.OracleTypeNUMBER.toNUMBERArray(numbers, null, 2, -1));
        }
    }
}
