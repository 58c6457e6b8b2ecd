/*
 * Builds the SJIS converter by putting a CharacterConverterSJIS into the inherited
 * charConv12ByteObj, which the CharConv12ByteBuilder base then fills and saves.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace oracle.gss.util.CharConvBuilder
{
    public class CharConvSJISBuilder : CharConv12ByteBuilder
    {
        internal const bool DEBUG = false;
        internal const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";
        internal const string CHARCONVSUPERCLASS = "CharacterConverterSJIS";
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CharConvSJISBuilder()
        {
            // The inherited build steps work on whatever object this field holds, so the converter
            // class is chosen at this point.
            this.charConv12ByteObj = new oracle.sql.converter.CharacterConverterSJIS();
        }
    }
}
