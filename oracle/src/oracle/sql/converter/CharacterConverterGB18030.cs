/*
 * Converts between byte arrays and strings through .NET's GB18030 encoding, in two modes. The
 * strict methods fail with a SQLException on bytes or characters the encoding cannot map. The
 * WithReplacement methods substitute for them instead. Each mode builds one Encoding on first use
 * and caches it, and because the caches are not serialized, a deserialized converter rebuilds them
 * when first called.
 */
using System;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace oracle.sql.converter
{
    /// <summary>
    /// Converter for GB18030 (group 9), whose mapping to Unicode is algorithmic over its four-byte
    /// ranges; the conversion is done by .NET's GB18030 encoding. The 1-2 byte tables and
    /// replacements inherited from CharacterConverter12Byte are what its builder fills.
    /// </summary>
    [Serializable]
    public class CharacterConverterGB18030 : CharacterConverter12Byte
    {
        [NonSerialized]
        private System.Text.Encoding m_strict;

        [NonSerialized]
        private System.Text.Encoding m_replacing;

        public CharacterConverterGB18030()
        {
            this.m_groupId = 9;
        }

        /// <summary>
        /// The deserialization constructor sets the group id again, so a restored converter also
        /// reports group 9.
        /// </summary>
        protected CharacterConverterGB18030(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.m_groupId = 9;
        }

        private System.Text.Encoding encoding(bool strict)
        {
            // The code-page provider is registered before every lookup so that GetEncoding can
            // find GB18030 on runtimes where it is not built in.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            if (strict)
                return this.m_strict ??= System.Text.Encoding.GetEncoding("GB18030", System.Text.EncoderFallback.ExceptionFallback, System.Text.DecoderFallback.ExceptionFallback);
            // Bytes that cannot be decoded become U+FFFD and characters that cannot be encoded
            // become "?", so these two methods raise no fallback exception.
            return this.m_replacing ??= System.Text.Encoding.GetEncoding("GB18030", new System.Text.EncoderReplacementFallback("?"), new System.Text.DecoderReplacementFallback("\uFFFD"));
        }

        public override string toUnicodeString(byte[] barr, int i1, int i2)
        {
            try
            {
                // i1 is the start offset and i2 the byte count, so (barr, 4, 2) decodes only
                // barr[4] and barr[5].
                return this.encoding(true).GetString(barr, i1, i2);
            }
            catch (System.Text.DecoderFallbackException)
            {
                // The decoder exception is not attached, so callers get only the generic
                // conversion-error message.
                throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.CONVERSIONERROR));
            }
        }

        public override string toUnicodeStringWithReplacement(byte[] barr, int i1, int i2)
        {
            return this.encoding(false).GetString(barr, i1, i2);
        }

        public override byte[] toOracleString(string str)
        {
            try
            {
                return this.encoding(true).GetBytes(str);
            }
            catch (System.Text.EncoderFallbackException)
            {
                throw new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.CONVERSIONERROR));
            }
        }

        public override byte[] toOracleStringWithReplacement(string str)
        {
            return this.encoding(false).GetBytes(str);
        }
    }
}
