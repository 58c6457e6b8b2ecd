/*
 * Builds and stores a one-line, tab-separated version banner. setVersion copies the product name,
 * a dotted five-part number with an optional suffix character, and, unless the status is NONE, an
 * optional short distribution tag and a status word into a 64-character buffer, then keeps the
 * result in version. getVersion returns that text, which is null until setVersion has run.
 */
namespace oracle.core.lvf {
    using System.Runtime.CompilerServices;

    using IKVM.Attributes;

    public sealed class VersionMgr : java.lang.Object {
        /// <summary>
        /// Status codes for setVersion: 1 to 3 select the words Alpha, Beta and Production, and
        /// NONE (4) leaves the distribution and status fields out.
        /// </summary>
        public const byte ALPHA = 1;
        public const byte BETA = 2;
        public const byte PROD = 3;
        public const byte NONE = 4;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte MAX_LEN;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte MAX_PRODLEN;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte MAX_VERLEN;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte MAX_DISTLEN;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string alpha;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string beta;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string prod;

        private string version;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 171, 232, 86, 104, 104, 104, 103, 107, 107, 235, 36})]
        public VersionMgr() {
            this.MAX_LEN = 64;
            // Product names longer than 30 characters are cut to 30.
            this.MAX_PRODLEN = 30;
            this.MAX_VERLEN = 15;
            // Distribution tags longer than 5 characters are cut to 5.
            this.MAX_DISTLEN = 5;
            this.alpha = "Alpha";
            this.beta = "Beta";
            this.prod = "Production";
        }

        public string getVersion() {
            return this.version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    159, 122, 156, 233, 69, 167, 110, 164, 99, 130, 109, 231, 61, 235, 71, 173, 100, 98, 100, 98, 100, 98, 100,
                    98, 101, 163, 101, 99, 101, 99, 101, 99, 101, 99, 102, 164, 100, 63, 64, 162, 127, 57, 170, 99, 98, 58, 171,
                    168, 141, 132, 162, 110, 163, 99, 98, 58, 203, 205, 183, 103, 130, 103, 130, 103, 162, 99, 170, 98, 58, 235,
                    69, 240, 159, 148
                })]
        public void setVersion(string str1, byte b1, byte b2, byte b3, byte b4, byte b5, char ch, string str2, byte b6, int
            i) {
            // The byte arguments are read as signed, so a passed 200 becomes -56 and is later
            // clamped to 0.
            int part1 = (sbyte)b1;
            int part2 = (sbyte)b2;
            int part3 = (sbyte)b3;
            int part4 = (sbyte)b4;
            int part5 = (sbyte)b5;
            int suffix = ch;
            int status = (sbyte)b6;
            // 64 characters fit the longest banner: 30 name + tab + 15 for "99.99.99.99.99" plus
            // suffix + tab + 5 tag + tab + 10 for "Production" = 63.
            char[] buffer = new char[64];
            string statusText = "";
            sbyte productLength = (sbyte)java.lang.String.instancehelper_length(str1);
            int remaining = productLength;
            if (productLength > this.MAX_PRODLEN) {
                remaining = this.MAX_PRODLEN;
            }

            int pos = 0;
            while (remaining > 0) {
                buffer[pos] = java.lang.String.instancehelper_charAt(str1, pos);
                pos = (sbyte)(pos + 1);
                remaining = (sbyte)(remaining - 1);
            }

            // A tab always follows the name, even when the name is empty.
            buffer[pos] = '\t';
            pos = (sbyte)(pos + 1);
            // Each part is clamped to 0..99 so it takes at most two digits and the number field
            // stays within 15 characters.
            if (part1 < 0) {
                part1 = 0;
            }

            if (part2 < 0) {
                part2 = 0;
            }

            if (part3 < 0) {
                part3 = 0;
            }

            if (part4 < 0) {
                part4 = 0;
            }

            if (part5 < 0) {
                part5 = 0;
            }

            if (part1 > 99) {
                part1 = 99;
            }

            if (part2 > 99) {
                part2 = 99;
            }

            if (part3 > 99) {
                part3 = 99;
            }

            if (part4 > 99) {
                part4 = 99;
            }

            if (part5 > 99) {
                part5 = 99;
            }

            string number;
            // A suffix of '\0' means none; otherwise the character is appended directly after the
            // fifth part, e.g. "10.2.0.1.0a".
            if (suffix != 0) {
                number = new java.lang.StringBuffer(java.lang.String.valueOf(part1)).append(".").append(part2).append(".").append(part3).append(
                    ".").append(part4).append(".").append(part5).append((char)suffix).toString();
            } else {
                number = new java.lang.StringBuffer(java.lang.String.valueOf(part1)).append(".").append(part2).append(".").append(part3).append(
                    ".").append(part4).append(".").append(part5).toString();
            }

            int numberLength = (sbyte)java.lang.String.instancehelper_length(number);
            int source = 0;
            while (numberLength > 0) {
                buffer[pos] = java.lang.String.instancehelper_charAt(number, source);
                pos = (sbyte)(pos + 1);
                source = (sbyte)(source + 1);
                numberLength = (sbyte)(numberLength - 1);
            }

            // With NONE the banner ends after the number, e.g. "Server\t10.2.0.1.0"; any other
            // status appends a tab and more fields.
            if (status != 4) {
                buffer[pos] = '\t';
                pos = (sbyte)(pos + 1);
                // When a tag is given it is written with its own trailing tab, so status 3 with
                // tag "Std" gives "Server\t10.2.0.1.0\tStd\tProduction".
                if (str2 != null) {
                    sbyte distLength = (sbyte)java.lang.String.instancehelper_length(str2);
                    int distRemaining = distLength;
                    if (distLength > this.MAX_DISTLEN) {
                        distRemaining = this.MAX_DISTLEN;
                    }

                    source = 0;
                    while (distRemaining > 0) {
                        buffer[pos] = java.lang.String.instancehelper_charAt(str2, source);
                        pos = (sbyte)(pos + 1);
                        source = (sbyte)(source + 1);
                        distRemaining = (sbyte)(distRemaining - 1);
                    }

                    buffer[pos] = '\t';
                    pos = (sbyte)(pos + 1);
                }

                // A status other than 1, 2 or 3 leaves statusText empty, so the banner ends in a
                // tab.
                switch (status) {
                    case 1: {
                        statusText = this.alpha;
                        break;
                    }
                    case 2: {
                        statusText = this.beta;
                        break;
                    }
                    case 3: {
                        statusText = this.prod;
                        break;
                    }
                }

                source = 0;
                int statusLength = (sbyte)java.lang.String.instancehelper_length(statusText);
                while (statusLength > 0) {
                    buffer[pos] = java.lang.String.instancehelper_charAt(statusText, source);
                    pos = (sbyte)(pos + 1);
                    source = (sbyte)(source + 1);
                    statusLength = (sbyte)(statusLength - 1);
                }
            }

            // Only the first pos characters of the buffer become the stored string.
            this.version = java.lang.String.newhelper(buffer, 0, pos);
        }
    }
}
