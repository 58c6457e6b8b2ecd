/*
 * Resolves a character set id to its implementation. Ids 2000, 870, 871, 873, 872 and 2002 get
 * dedicated classes, and any other id is looked up through CharacterSetWithConverter.
 */
using oracle.jdbc.driver;

namespace oracle.sql
{
    internal class CharacterSetFactoryThin : CharacterSetFactory
    {
        internal CharacterSetFactoryThin()
        {
        }

        public override CharacterSet make(int csid)
        {
            // The id -1 is replaced by 31, so callers asking for the default get ISO Latin 1.
            if (csid == DEFAULT_CHARSET)
                csid = ISO_LATIN_1_CHARSET;
            
            switch(csid)
            {
                case 2000:
                    return new CharacterSetAL16UTF16(csid);
                case UNICODE_1_CHARSET:
                case UNICODE_2_CHARSET:
                    return new CharacterSetUTF(csid);
                case 873:
                    return new CharacterSetAL32UTF8(csid);
                case 872:
                    return new CharacterSetUTFE(csid);
                case 2002:
                    return new CharacterSetAL16UTF16LE(csid);
                default:
                    CharacterSet csetObj = 
                        CharacterSetWithConverter.getInstance(csid);

                    // Ids with no converter still yield a CharacterSetUnknown, so make does not
                    // return null here.
                    return (csetObj != null) ? csetObj : 
                        new CharacterSetUnknown(csid);
            }
        }
    }
}
