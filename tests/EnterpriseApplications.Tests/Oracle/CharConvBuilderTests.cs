/*
 * Exercises the Oracle character-conversion tooling from .NET. The first test writes a three-entry
 * one-byte mapping to a temp folder and builds a serialized converter (.glb) from it with
 * CharConv1ByteBuilder. It reads the converter back through Java object streams and checks
 * decoding, replacement encoding and refusal of an unmapped byte. The second test writes three
 * objects into one zip archive, reusing an entry name, and checks that the later write replaced
 * only that entry.
 */
using System.IO;
using oracle.gss.util.CharConvBuilder;
using oracle.sql.converter;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    public class CharConvBuilderTests
    {
        [Fact]
        public void OneByteConverterIsBuiltFromAMappingFile()
        {
            string dir = Directory.CreateTempSubdirectory().FullName + "/";
            File.WriteAllText(dir + "we8test.txt",
                "name = \"WE8TEST\"\nid = 31\ndefault_replacement_char = 63\n" +
                "character_data = {\n0x3f:0x003f, 0x41:0x0041,\n0xc4:0x00c4 }\n");

            new CharConv1ByteBuilder().buildGLB(null, dir, null, dir + "we8test.txt", true);

            var input = new java.io.ObjectInputStream(new java.io.FileInputStream(dir + CharConvBuilder.formatCharConvClassName(31) + ".glb"));
            var conv = (CharacterConverter1Byte) input.readObject();
            Assert.Equal("A\u00c4", conv.toUnicodeString(new byte[] { 0x41, 0xc4 }, 0, 2));
            // The character é has no mapping, so it is replaced by the default replacement 63
            // (0x3f), which is itself mapped, giving 0xc4, 0x3f.
            Assert.Equal(new byte[] { 0xc4, 0x3f }, conv.toOracleStringWithReplacement("\u00c4\u00e9"));
            Assert.Throws<java.sql.SQLException>(() => conv.toUnicodeString(new byte[] { 0x42 }, 0, 1));
        }

        [Fact]
        public void ReplacingAnArchiveEntryKeepsTheOtherEntries()
        {
            string zip = Directory.CreateTempSubdirectory().FullName + "/custom.zip";
            var archive = new oracle.sql.ConverterArchive();
            archive.insertSingleObj(zip, "first", "a.glb");
            archive.insertSingleObj(zip, "second", "b.glb");
            archive.insertSingleObj(zip, "third", "a.glb");

            Assert.Equal("second", archive.readObj(zip, "b.glb"));
            Assert.Equal("third", archive.readObj(zip, "a.glb"));
        }
    }
}
