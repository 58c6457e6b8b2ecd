/*
 * Reads character set names and numeric IDs from a tokenized definition stream and stores them as
 * a Hashtable in a converter archive. The constructor sets up the tokenizer and runs
 * setCharacterID at once, which skips to the CHARACTER_SET line with searchKeyword, collects
 * name/ID pairs until LINGUISTIC_DEFINITION or a malformed entry, and writes the table to a plain
 * file or into a zip entry. addCharIDtoCustomZip separately reads the custom table, adds or
 * replaces one entry and writes it back to gss_custom.zip.
 */
namespace oracle.gss.util.CharConvBuilder {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    using java.io;
    using java.util;

    using oracle.sql;

    public class BootBuilder : java.lang.Object {
        private const bool DEBUG = false;

        private const int ST_BEGIN = 0;

        private const int ST_COLLECTKEY = 1;

        private const string BOOTDIR = "/oracle/gss/util/data/";

        private const string BOOTFILE = "lx0boot.glb";

        private const string CUSTOMBOOTFILE = "lx1boot.glb";

        private const string CUSTOMZIPFILE = "gss_custom.zip";

        internal StreamTokenizer m_tokenizer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"java.io.IOException"})]
        [LineNumberTable(new byte[] {18, 98, 102, 226, 72, 133, 102, 127, 7, 169, 162, 235, 46, 240, 84})]
        private bool searchKeyword(string keyword) {
            int token;
            // Only the first token of each line is compared; anything else causes the rest of the
            // line to be skipped. Returns false once the input ends, leaving the tokenizer at end
            // of input.
            while ((token = this.m_tokenizer.nextToken()) != -1) {
                if (token == -3) {
                    string word = "";
                    word = new java.lang.StringBuffer(java.lang.String.valueOf(word)).append(this.m_tokenizer.sval).toString();
                    if (java.lang.String.instancehelper_equals(word, keyword)) {
                        return true;
                    }
                }

                TokenParser.skipToEol(this.m_tokenizer);
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"java.io.IOException"})]
        [LineNumberTable(new byte[] {
                    159, 118, 131, 134, 108, 133, 151, 108, 112, 101, 98, 119, 107, 234, 54, 243, 76, 163, 13, 226, 69, 255,
                    6, 58, 226, 72, 130, 113, 129
                })]
        internal virtual void setCharacterID(Hashtable table, string outputDir, string zipName, bool writeToFile, FileInputStream input) {
            ConverterArchive archive = new ConverterArchive();
            // The result is not checked; if the keyword is absent the tokenizer is already at end
            // of input, the loop below does nothing and an empty table is written.
            this.searchKeyword("CHARACTER_SET");
            while (this.m_tokenizer.nextToken() != -1) {
                if (java.lang.String.instancehelper_equals(this.m_tokenizer.sval, "LINGUISTIC_DEFINITION")) {
                    break;
                }

                // Each entry is a name token followed by a number; a missing number ends
                // collection.
                string name = this.m_tokenizer.sval;
                int token;
                if ((token = this.m_tokenizer.nextToken()) == -1) {
                    break;
                }

                if (token != -2) {
                    break;
                }

                // The tokenizer's double value is converted to int and stored as a decimal string,
                // so an entry "WE8X 31" maps "WE8X" to "31"; a repeated name keeps its last ID.
                string id = java.lang.String.valueOf(IKVM.Runtime.ByteCodeHelper.d2i(this.m_tokenizer.nval));
                TokenParser.skipToEol(this.m_tokenizer);
                table.put(name, id);
            }

            try {
                // writeToFile selects a lx0boot.glb file in outputDir; otherwise the table goes
                // into the zip at /oracle/gss/util/data/lx0boot.glb.
                if (writeToFile) {
                    archive.insertObjtoFile(outputDir, BOOTFILE, table);
                } else {
                    archive.insertSingleObj(zipName, table, BOOTDIR + BOOTFILE);
                }
            }
            catch (IOException ex) {
                // Write failures are only printed, so the constructor still completes.
                java.lang.System.err.println(java.lang.Throwable.instancehelper_getMessage(ex));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {"java.io.IOException"})]
        [LineNumberTable(new byte[] {
                    159, 129, 162, 168, 109, 111, 108, 102, 238, 57
                })]
        public BootBuilder(string str1, string str2, bool b, FileInputStream fis) {
            this.m_tokenizer = TokenParser.getTokenizer(fis);
            // Character 95 is '_', made a word character so names such as LINGUISTIC_DEFINITION
            // come back as one word token; lowercase mode is off so names keep their case.
            this.m_tokenizer.wordChars(95, 95);
            this.m_tokenizer.lowerCaseMode(false);
            Hashtable table = new Hashtable();
            this.setCharacterID(table, str1, str2, b, fis);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {81, 166, 107, 98, 136, 102, 37, 11, 226, 72, 97, 42, 166, 99, 134, 174, 95, 4, 162, 162, 159, 6, 111, 239, 30})]
        public static void addCharIDtoCustomZip(string str, int i) {
            ConverterArchive archive = new ConverterArchive();
            // The relative name resolves against the process working directory.
            File zipFile = new File(CUSTOMZIPFILE);
            Hashtable table;
            // An existing custom zip is read first so earlier entries are kept; without one, the
            // single-argument readObj is used with the same entry path.
            if (zipFile.isFile()) {
                table = (Hashtable)archive.readObj(CUSTOMZIPFILE, BOOTDIR + CUSTOMBOOTFILE);
            } else {
                table = (Hashtable)archive.readObj(BOOTDIR + CUSTOMBOOTFILE);
            }

            if (table == null) {
                table = new Hashtable();
            }

            // The ID is stored as a decimal string, matching setCharacterID, and replaces any
            // earlier ID for the same name.
            table.put(str, java.lang.String.valueOf(i));
            try {
                archive.insertSingleObj(CUSTOMZIPFILE, table, BOOTDIR + CUSTOMBOOTFILE);
            }
            catch (IOException ex) {
                java.lang.System.err.println(new java.lang.StringBuffer("Error, ")
                    .append(java.lang.Throwable.instancehelper_getMessage(ex)).toString());
            }

            // These lines print whether or not the write succeeded.
            java.lang.System.@out.println("If a zip file has been created successfully,");
            java.lang.System.@out.println(
                "please remember to add it to your classpath environment variable");
        }
    }
}
