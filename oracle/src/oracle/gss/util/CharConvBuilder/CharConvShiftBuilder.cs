/*
 * Builds the shift converter by putting a CharacterConverterShift into the inherited
 * charConv12ByteObj, which the CharConv12ByteBuilder base then fills and saves.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace oracle.gss.util.CharConvBuilder
{
    public class CharConvShiftBuilder : CharConv12ByteBuilder
    {
        internal const bool DEBUG = false;
        internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";
        internal const string CHARCONVSUPERCLASS = "CharacterConverterShift";
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CharConvShiftBuilder()
        {
            // Choosing the object here is all that sets this builder apart from its siblings.
            this.charConv12ByteObj = new oracle.sql.converter.CharacterConverterShift();
        }
    }
}
