/*
 * Defines the abstract base for character sets identified by a numeric id, plus static helpers
 * that convert between .NET/Java chars and the AL16UTF16 (big- and little-endian), AL32UTF8 and
 * UTF byte forms. Instances come from make, which hands the id to a static factory created once in
 * the static constructor. Subclasses supply the abstract conversion methods, and toString builds a
 * strict decode on top of them by checking a round trip. Equality, hashing and the printed name
 * all rest on the id alone. The UTF helpers follow a two-pass pattern: size the output first with
 * stringUTFLength, string32UTF8Length or UTFStringLength, then fill an array of that size.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using java.lang;
using java.sql;
using oracle.gss.util;


namespace oracle.sql
{
	/// <summary>
	/// Subclasses must implement the abstract members. They must also override encode and decode,
	/// because the versions here throw AbstractMethodError. The constructor is internal, so
	/// subclasses can only live in the same assembly.
	/// </summary>
	public abstract class CharacterSet : java.lang.Object
	{
		
        /// <summary>
        /// Numeric ids accepted by make and compared by equals. Several names share a value (1, 31,
        /// 854, 870 and 871 each appear twice), and sets holding the same id compare equal.
        /// DEFAULT_CHARSET is the only negative id.
        /// </summary>
        public const short DEFAULT_CHARSET = -1;
        public const short ASCII_CHARSET = 1;
        public const short ISO_LATIN_1_CHARSET = 31;
        public const short UNICODE_1_CHARSET = 870;
        public const short US7ASCII_CHARSET = 1;
        public const short WE8DEC_CHARSET = 2;
        public const short WE8HP_CHARSET = 3;
        public const short US8PC437_CHARSET = 4;
        public const short WE8EBCDIC37_CHARSET = 5;
        public const short WE8EBCDIC500_CHARSET = 6;
        public const short WE8EBCDIC285_CHARSET = 8;
        public const short WE8PC850_CHARSET = 10;
        public const short D7DEC_CHARSET = 11;
        public const short F7DEC_CHARSET = 12;
        public const short S7DEC_CHARSET = 13;
        public const short E7DEC_CHARSET = 14;
        public const short SF7ASCII_CHARSET = 15;
        public const short NDK7DEC_CHARSET = 16;
        public const short I7DEC_CHARSET = 17;
        public const short NL7DEC_CHARSET = 18;
        public const short CH7DEC_CHARSET = 19;
        public const short YUG7ASCII_CHARSET = 20;
        public const short SF7DEC_CHARSET = 21;
        public const short TR7DEC_CHARSET = 22;
        public const short IW7IS960_CHARSET = 23;
        public const short IN8ISCII_CHARSET = 25;
        public const short WE8ISO8859P1_CHARSET = 31;
        public const short EE8ISO8859P2_CHARSET = 32;
        public const short SE8ISO8859P3_CHARSET = 33;
        public const short NEE8ISO8859P4_CHARSET = 34;
        public const short CL8ISO8859P5_CHARSET = 35;
        public const short AR8ISO8859P6_CHARSET = 36;
        public const short EL8ISO8859P7_CHARSET = 37;
        public const short IW8ISO8859P8_CHARSET = 38;
        public const short WE8ISO8859P9_CHARSET = 39;
        public const short NE8ISO8859P10_CHARSET = 40;
        public const short TH8TISASCII_CHARSET = 41;
        public const short TH8TISEBCDIC_CHARSET = 42;
        public const short BN8BSCII_CHARSET = 43;
        public const short VN8VN3_CHARSET = 44;
        public const short VN8MSWIN1258_CHARSET = 45;
        public const short WE8NEXTSTEP_CHARSET = 50;
        public const short AR8ASMO708PLUS_CHARSET = 61;
        public const short AR8EBCDICX_CHARSET = 70;
        public const short AR8XBASIC_CHARSET = 72;
        public const short EL8DEC_CHARSET = 81;
        public const short TR8DEC_CHARSET = 82;
        public const short WE8EBCDIC37C_CHARSET = 90;
        public const short WE8EBCDIC500C_CHARSET = 91;
        public const short IW8EBCDIC424_CHARSET = 92;
        public const short TR8EBCDIC1026_CHARSET = 93;
        public const short WE8EBCDIC871_CHARSET = 94;
        public const short WE8EBCDIC284_CHARSET = 95;
        public const short WE8EBCDIC1047_CHARSET = 96;
        public const short EEC8EUROASCI_CHARSET = 110;
        public const short EEC8EUROPA3_CHARSET = 113;
        public const short LA8PASSPORT_CHARSET = 114;
        public const short BG8PC437S_CHARSET = 140;
        public const short EE8PC852_CHARSET = 150;
        public const short RU8PC866_CHARSET = 152;
        public const short RU8BESTA_CHARSET = 153;
        public const short IW8PC1507_CHARSET = 154;
        public const short RU8PC855_CHARSET = 155;
        public const short TR8PC857_CHARSET = 156;
        public const short CL8MACCYRILLIC_CHARSET = 158;
        public const short CL8MACCYRILLICS_CHARSET = 159;
        public const short WE8PC860_CHARSET = 160;
        public const short IS8PC861_CHARSET = 161;
        public const short EE8MACCES_CHARSET = 162;
        public const short EE8MACCROATIANS_CHARSET = 163;
        public const short TR8MACTURKISHS_CHARSET = 164;
        public const short IS8MACICELANDICS_CHARSET = 165;
        public const short EL8MACGREEKS_CHARSET = 166;
        public const short IW8MACHEBREWS_CHARSET = 167;
        public const short EE8MSWIN1250_CHARSET = 170;
        public const short CL8MSWIN1251_CHARSET = 171;
        public const short ET8MSWIN923_CHARSET = 172;
        public const short BG8MSWIN_CHARSET = 173;
        public const short EL8MSWIN1253_CHARSET = 174;
        public const short IW8MSWIN1255_CHARSET = 175;
        public const short LT8MSWIN921_CHARSET = 176;
        public const short TR8MSWIN1254_CHARSET = 177;
        public const short WE8MSWIN1252_CHARSET = 178;
        public const short BLT8MSWIN1257_CHARSET = 179;
        public const short D8EBCDIC273_CHARSET = 180;
        public const short I8EBCDIC280_CHARSET = 181;
        public const short DK8EBCDIC277_CHARSET = 182;
        public const short S8EBCDIC278_CHARSET = 183;
        public const short EE8EBCDIC870_CHARSET = 184;
        public const short CL8EBCDIC1025_CHARSET = 185;
        public const short F8EBCDIC297_CHARSET = 186;
        public const short IW8EBCDIC1086_CHARSET = 187;
        public const short CL8EBCDIC1025X_CHARSET = 188;
        public const short N8PC865_CHARSET = 190;
        public const short BLT8CP921_CHARSET = 191;
        public const short LV8PC1117_CHARSET = 192;
        public const short LV8PC8LR_CHARSET = 193;
        public const short BLT8EBCDIC1112_CHARSET = 194;
        public const short LV8RST104090_CHARSET = 195;
        public const short CL8KOI8R_CHARSET = 196;
        public const short BLT8PC775_CHARSET = 197;
        public const short F7SIEMENS9780X_CHARSET = 201;
        public const short E7SIEMENS9780X_CHARSET = 202;
        public const short S7SIEMENS9780X_CHARSET = 203;
        public const short DK7SIEMENS9780X_CHARSET = 204;
        public const short N7SIEMENS9780X_CHARSET = 205;
        public const short I7SIEMENS9780X_CHARSET = 206;
        public const short D7SIEMENS9780X_CHARSET = 207;
        public const short WE8GCOS7_CHARSET = 210;
        public const short EL8GCOS7_CHARSET = 211;
        public const short US8BS2000_CHARSET = 221;
        public const short D8BS2000_CHARSET = 222;
        public const short F8BS2000_CHARSET = 223;
        public const short E8BS2000_CHARSET = 224;
        public const short DK8BS2000_CHARSET = 225;
        public const short S8BS2000_CHARSET = 226;
        public const short WE8BS2000_CHARSET = 231;
        public const short CL8BS2000_CHARSET = 235;
        public const short WE8BS2000L5_CHARSET = 239;
        public const short WE8DG_CHARSET = 241;
        public const short WE8NCR4970_CHARSET = 251;
        public const short WE8ROMAN8_CHARSET = 261;
        public const short EE8MACCE_CHARSET = 262;
        public const short EE8MACCROATIAN_CHARSET = 263;
        public const short TR8MACTURKISH_CHARSET = 264;
        public const short IS8MACICELANDIC_CHARSET = 265;
        public const short EL8MACGREEK_CHARSET = 266;
        public const short IW8MACHEBREW_CHARSET = 267;
        public const short US8ICL_CHARSET = 277;
        public const short WE8ICL_CHARSET = 278;
        public const short WE8ISOICLUK_CHARSET = 279;
        public const short WE8MACROMAN8_CHARSET = 351;
        public const short WE8MACROMAN8S_CHARSET = 352;
        public const short TH8MACTHAI_CHARSET = 353;
        public const short TH8MACTHAIS_CHARSET = 354;
        public const short HU8CWI2_CHARSET = 368;
        public const short EL8PC437S_CHARSET = 380;
        public const short EL8EBCDIC875_CHARSET = 381;
        public const short EL8PC737_CHARSET = 382;
        public const short LT8PC772_CHARSET = 383;
        public const short LT8PC774_CHARSET = 384;
        public const short EL8PC869_CHARSET = 385;
        public const short EL8PC851_CHARSET = 386;
        public const short CDN8PC863_CHARSET = 390;
        public const short HU8ABMOD_CHARSET = 401;
        public const short AR8ASMO8X_CHARSET = 500;
        public const short AR8NAFITHA711T_CHARSET = 504;
        public const short AR8SAKHR707T_CHARSET = 505;
        public const short AR8MUSSAD768T_CHARSET = 506;
        public const short AR8ADOS710T_CHARSET = 507;
        public const short AR8ADOS720T_CHARSET = 508;
        public const short AR8APTEC715T_CHARSET = 509;
        public const short AR8NAFITHA721T_CHARSET = 511;
        public const short AR8HPARABIC8T_CHARSET = 514;
        public const short AR8NAFITHA711_CHARSET = 554;
        public const short AR8SAKHR707_CHARSET = 555;
        public const short AR8MUSSAD768_CHARSET = 556;
        public const short AR8ADOS710_CHARSET = 557;
        public const short AR8ADOS720_CHARSET = 558;
        public const short AR8APTEC715_CHARSET = 559;
        public const short AR8MSAWIN_CHARSET = 560;
        public const short AR8NAFITHA721_CHARSET = 561;
        public const short AR8SAKHR706_CHARSET = 563;
        public const short AR8ARABICMAC_CHARSET = 565;
        public const short AR8ARABICMACS_CHARSET = 566;
        public const short AR8ARABICMACT_CHARSET = 567;
        public const short LA8ISO6937_CHARSET = 590;
        public const short US8NOOP_CHARSET = 797;
        public const short WE8DECTST_CHARSET = 798;
        public const short JA16VMS_CHARSET = 829;
        public const short JA16EUC_CHARSET = 830;
        public const short JA16EUCYEN_CHARSET = 831;
        public const short JA16SJIS_CHARSET = 832;
        public const short JA16DBCS_CHARSET = 833;
        public const short JA16SJISYEN_CHARSET = 834;
        public const short JA16EBCDIC930_CHARSET = 835;
        public const short JA16MACSJIS_CHARSET = 836;
        public const short JA16EUCTILDE_CHARSET = 837;
        public const short JA16SJISTILDE_CHARSET = 838;
        public const short KO16KSC5601_CHARSET = 840;
        public const short KO16DBCS_CHARSET = 842;
        public const short KO16KSCCS_CHARSET = 845;
        public const short KO16MSWIN949_CHARSET = 846;
        public const short ZHS16CGB231280_CHARSET = 850;
        public const short ZHS16MACCGB231280_CHARSET = 851;
        public const short ZHS16GBK_CHARSET = 852;
        public const short ZHS16DBCS_CHARSET = 853;
        /// <summary>
        /// Shares 854 with ZHS16MSWIN936_CHARSET below, so the two names cannot be told apart by
        /// id.
        /// </summary>
        public const short ZHS32GB18030 = 854;
        public const short ZHS16MSWIN936_CHARSET = 854;
        public const short ZHT32EUC_CHARSET = 860;
        public const short ZHT32SOPS_CHARSET = 861;
        public const short ZHT16DBT_CHARSET = 862;
        public const short ZHT32TRIS_CHARSET = 863;
        public const short ZHT16DBCS_CHARSET = 864;
        public const short ZHT16BIG5_CHARSET = 865;
        public const short ZHT16CCDC_CHARSET = 866;
        public const short ZHT16MSWIN950_CHARSET = 867;
        /// <summary>
        /// Same value as UNICODE_1_CHARSET above.
        /// </summary>
        public const short AL24UTFFSS_CHARSET = 870;
        public const short UTF8_CHARSET = 871;

        public const short UTFE_CHARSET = 872;
        public const short AL32UTF8_CHARSET = 873; // variable size UTF8
        public const short KO16TSTSET_CHARSET = 996;
	
        public const short JA16TSTSET2_CHARSET = 997;
        public const short JA16TSTSET_CHARSET = 998;
        public const short US16TSTFIXED_CHARSET = 1001; 
        public const short JA16EUCFIXED_CHARSET = 1830;
        public const short JA16SJISFIXED_CHARSET = 1832;
        public const short JA16DBCSFIXED_CHARSET = 1833;
        public const short KO16KSC5601FIXED_CHARSET = 1840;
        public const short KO16DBCSFIXED_CHARSET = 1842;
        public const short ZHS16CGB231280FIXED_CHARSET = 1850;
        public const short ZHS16GBKFIXED_CHARSET = 1852;
        public const short ZHS16DBCSFIXED_CHARSET = 1853;
        public const short ZHT32EUCFIXED_CHARSET = 1860;
        public const short ZHT32TRISFIXED_CHARSET = 1863;
        public const short ZHT16DBCSFIXED_CHARSET = 1864;
        public const short ZHT16BIG5FIXED_CHARSET = 1865;
        public const short AL16UTF16_CHARSET = 2000;
        public const short AL16UTF16LE_CHARSET = 2002;
        public const short UNICODE_2_CHARSET = UTF8_CHARSET; // 871
		
        /// <summary>
        /// Set once by the constructor and never changed here. It is the sole input to equals,
        /// hashCode, getOracleId and toString.
        /// </summary>
        private int oracleId;
		
        /// <summary>
        /// Read by getRep. No member of this class assigns it, so it keeps the default 0 unless
        /// other code in the assembly sets it.
        /// </summary>
        internal int rep;
		
        /// <summary>
        /// Shared by every subclass. make routes all creation through it, and being internal it can
        /// be swapped within the assembly.
        /// </summary>
        internal static CharacterSetFactory factory;

        /// <summary>
        /// Runs before any static member is used, so factory is already set by the first call to
        /// make.
        /// </summary>
        static CharacterSet()
        {
            factory = new CharacterSetFactoryDefault();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal CharacterSet(int id)
        {
            oracleId = id;
        }
		
		
		/// <summary>
		/// Used by toString to re-encode a decoded string for the round-trip check.
		/// </summary>
		public  abstract byte[] convert(System.String str);
		
		
		
		/// <summary>
		/// Used by toString as the first step; its output is only accepted if it re-encodes to the
		/// same bytes.
		/// </summary>
		public  abstract System.String toStringWithReplacement(byte[] barr, int i1, int i2);
		
		
		/// <summary>
		/// convertUnshared calls this and allows for it returning the very array passed in.
		/// </summary>
		public  abstract byte[] convert(CharacterSet cs, byte[] barr, int i1, int i2);
		
		public  abstract byte[] convertWithReplacement(System.String str);
		
		public  abstract bool isConvertibleFrom(CharacterSet cs);
		
		public  abstract bool isLossyFrom(CharacterSet cs);
		
		
		
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static  void  bty()
		{
		}
        //
        // Checks if the given object is a CharacterSet and is equal to this object.
        //
        
        public override bool equals(object obj)
        {
            // Only the id is compared, not the runtime type, so two different subclasses built
            // with the same id are equal; this matches hashCode.
            return obj is CharacterSet && this.oracleId == ((CharacterSet)obj).oracleId;
        }

        /// <summary>
        /// Gets the Oracle character set id
        /// </summary>
        ///  <returns>Oracle Character Set ID</returns>

        public virtual int getOracleId()
        {
            return oracleId;
        }
		
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static CharacterSet make(int i)
        {
            return factory.make(i);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual System.String toString(byte[] barr, int i1, int i2)
        {
	        System.String str = toStringWithReplacement(barr, i1, i2);

	        byte[] transBytes = convert(str);

		    // A length mismatch is reported before the byte loop, since the loop indexes
		    // transBytes up to i2.
		    if (i2 != transBytes.Length)
			    failCharacterConversion(this);

		    // Compares byte by byte against the source window starting at i1; any difference means
		    // the decode lost information.
		    for (int i = 0; i < i2; i++) 
			    if (transBytes[i] != barr[i1+i]) 
				    failCharacterConversion(this);

            return str;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal virtual void  encode(CharacterBuffer buffer, int count)
        {
            throw new java.lang.AbstractMethodError("oracle.sql.CharacterSet.encode(Loracle.sql.CharacterBuffer;I)V");
        }
        //
        // Create a new byte array that contains only the good bytes
        //
        internal static System.Byte[] useOrCopy(byte[] bytes, int offset, int length)
        {
            if ((bytes.Length == length) && (offset == 0))
                return bytes;

            byte[] arr = new byte[length];
            java.lang.System.arraycopy(bytes, offset, arr, 0, length);

            return arr;
        }
        // MORE HELPER METHODS

        /*
            This function is used to convert unicode strings of the fixed width
            AL16 UCS2 or UTF16 charactersets into java strings.  These character
            sets use 2 bytes for all characters represented, even in the case of
            surrogates.
        */
        //

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int AL16UTF16BytesToJavaChars(byte[] barr, int i, char[] charr)
        {
            int n = java.lang.Math.min((int)((uint)i >> 1), charr.Length);

            for (int j = 0,k = 0; j < n; j++)
            {
                // C# byte is unsigned, so the high byte shifts into place without masking;
                // surrogate units pass through as ordinary chars.
                charr[j] = (char) ((barr[k] << 8) + barr[k + 1]);
                k += 2;
            }

            return n;
        }
        //        
        // Counts the characters encoded in the given UTF8 bytes
        // 
        public static int UTFStringLength(byte[] barr, int i1, int i2)
        {
            int result = 0;
	    
	        for (int i = i1; i < i1+i2; ++result) 
	        {
	            // The high nibble of the lead byte picks the sequence length; the for statement
	            // adds one char per sequence.
	            int c = (barr[i]&0xF0)>>4;    

	             switch (c) 
		         {
                    // Nibble 0 and the continuation nibbles 8 to 11 are not listed, but they land
                    // in default, which also steps one byte.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        i += 1;
                        break;
                    case 12:
                    case 13:
                        i += 2;
                        break;
                    case 14:
                        i += 3;
                        break;
                    // A four-byte sequence decodes to a surrogate pair, so it adds a second char
                    // on top of the loop's increment.
                    case 15:
		                {
			                i += 4;
			                result++;
		                }
                        break;
                    default:
                        i += 1;
                    break;
		        }
	        }
	    
	        return result;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void  failCharacterConversion(CharacterSet charSet)
        {
            NLSError.throwSQLException(17055, charSet);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void  failUTFConversion()
        {
            NLSError.throwSQLException(17037, "failUTFConversion");
        }
        //
        // This function converts java characters to AL16UTF16 encoded bytes.
        // UTF16 uses 16 bits for all characters, including surrogates.
        //

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int javaCharsToAL16UTF16Bytes(char[] charr, int i, byte[] barr)
        {
            int n = java.lang.Math.min(i, (int)((uint)(barr.Length) >> 1));

            int k = 0;
            for (int j = 0; j < n; j++, k += 2)
            {
                barr[k] = (byte)(charr[j] >> 8);
                barr[k + 1] = (byte)(charr[j] & (0xFF));
            }

            return k;
        }
        //
        // This function converts java characters to AL16UTF16LE encoded bytes.
        // AL16UTF16LE uses 16 bits for all characters, including surrogates.
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int javaCharsToAL16UTF16LEBytes(char[] charr, int i, byte[] barr)
        {
            int j = java.lang.Math.min(i, (int)((uint)(barr.Length) >> 1));

            int i1 = 0;
            for (int k = 0; k < j; k++, i1 += 2)
            {
                barr[i1] = (byte)(charr[k] & 255);
                barr[i1 + 1] = (byte)(charr[k] >> 8);
            }

            return i1;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int javaCharsToAL32UTF8(char[] charr, int i1, int i2, byte[] barr, int i3)
        {
	        int begin = i1;
	        int end = i1+i2;

        	// Out-of-range bounds are clamped instead of rejected, so a negative start or an
        	// overlong count shrinks to the array.
        	if (begin < 0) 
			    begin = 0;
	        
			if (end > charr.Length) 
			    end = charr.Length;
	    
    	    if (i3 < 0) 
			    i3 = 0;

	        /*
	  	         Determine how many bytes we really need to convert the java
	             chars into utfbytes.  To accomplish this we look for non-ASCII
	             chars as well as surrogates.
	        */

	        int nBytes = 0;
	        int i;
	    
	        // This counting pass adds 4 for a high surrogate and skips the following char without
	        // looking at it.
	        for (i = begin; i < end; i++ )
	        {
		        int c = charr[i];
		        if (c >=0 && c <= 0x7F)
		            // ASCII
		            nBytes++;
		        else if (c >= 0xD800 && c <= 0xDBFF)
		        {
		            // surrogate pairs, UTF16 only, for UTFE, adjacent 6 bytes
		            nBytes += 4;
		            i++;
		        }
		        else if (c > 0x7FF)
			        // code point > 007FF, 3-bytes
			        nBytes += 3;
		        else
			        // code point < 00800, 2 bytes
			        nBytes += 2;
	        }

	        //
	        // Do the actual character conversion, going through the 
	        // source String and writing the translated characters
	        // to the dest barr
	        //	

	        if (nBytes + i3 > barr.Length) 
			    NLSError.throwSQLException(17038, "JavaCharsToCHARBytes");

	        int j = 0;

	    //we need to handle surrogate pairs properly
		    for (i = begin; i < end; i++) 
		    {
		        int l = charr[i];

		        if (l >= 0 && l<=0x7F) 
			        barr[j++] = (byte)l;
		        else 
			        //not an ascii char
			    if (l >= 0xD800 && l <= 0xDBFF) 
			    {
				    //unicode surrogate pair
				    if ((i+1)<end)
				    {
					    int charr2 = charr[i+1]; //second part of unicode supplementary char
					    if (charr2 >= 0xDC00 && charr2 <= 0xDFFF ) 
					    {
						    //do the unicode conversion
						    int plane=((l>>6)&0x0F)+1;

						    // Trace for U+1F600 (D83D DE00): byte 1 is F0 | (1 >> 2) = F0. Byte 2
						    // is 0x10 | (0x3D >> 2 = 0x0F) | 0x80 = 9F. Byte 3 is ((0x3D << 4) &
						    // 0x30 = 0x10) | ((0xDE00 >> 6) & 0x0F = 8) | 0x80 = 98. Byte 4 is
						    // (0xDE00 & 0x3F) | 0x80 = 80. The result is F0 9F 98 80.
						    barr[j++] = (byte)(((0x07 & (plane>>2)) |  0xF0));
						    barr[j++] = (byte)(((0x30 & (plane<<4)) | 
										    (0x0F & ((byte)l>>2) |
										     0x80)));
						    
						    barr[j++] = (byte)((((byte)l<<4) & 0x30 ) |
										    (0x0F & (charr2 >> 6)) |
										    0x80);
						    barr[j++] = (byte)((0x3F & charr2 ) | 0x80);
						    i++; //since we took two characters, increment counter
					    }
				    }
			    } else if (l > 0x7FF) 
			    {
				    // Three-byte form for 0800 to FFFF, which also takes lone low surrogates.
				    // Example: U+20AC becomes E2 82 AC.
				    barr[j++] = (byte)(0xE0 | ((l>>12) & 0x0F));
				    barr[j++] = (byte)(0x80 | ((l>>6) & 0x3F));
				    barr[j++] = (byte)(0x80 | ((l>>0) & 0x3F));
			    } 
			    else 
			    {
				    // Two-byte form for 0080 to 07FF. Example: U+00E9 gives C0 | 3 = C3 and 80 |
				    // 0x29 = A9.
				    barr[j++] = (byte)(0xC0 | ((l>>6) & 0x1F));
				    barr[j++] = (byte)(0x80 | ((l>>0) & 0x3F));
			    }
		    }

        	return j;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int javaCharsToUTF(char[] charr, int i1, int i2, byte[] barr, int i3)
        {
            int begin = i1;
            int end = i1 + i2;

            if (begin < 0)
                begin = 0;

            if (end > charr.Length)
                end = charr.Length;

            if (i3 < 0)
                i3 = 0;

            /*
                Determine how many bytes we really need to convert the java
                chars into utfbytes.  To accomplish this we look for non-ASCII
                chars as well as surrogates.
            */

            int nBytes = 0;
            int i;

            for (i = begin; i < end; i++)
            {
                int c = charr[i];
                if (c >= 0 && c <= 0x7F)
                    // ASCII
                    nBytes++;
                else if (c > 0x7FF)
                    // code point > 007FF, 3-bytes
                    nBytes += 3;
                else
                    // code point < 00800, 2 bytes
                    nBytes += 2;
            }

            //
            // Do the actual character conversion, going through the 
            // source String and writing the translated characters
            // to the dest barr
            //	

            if (nBytes + i3 > barr.Length)
                NLSError.throwSQLException(17038, "JavaCharsToCHARBytes");

            int j = 0;

            for (i = begin; i < end; i++)
            {
                int l = charr[i];

                if (l >= 0 && l <= 0x7F)
                    barr[j++] = (byte)l;
                else if (l > 0x7FF)
                {
                    barr[j++] = (byte)(0xE0 | ((l >> 12) & 0x0F));
                    barr[j++] = (byte)(0x80 | ((l >> 6) & 0x3F));
                    barr[j++] = (byte)(0x80 | ((l >> 0) & 0x3F));
                }
                else
                {
                    barr[j++] = (byte)(0xC0 | ((l >> 6) & 0x1F));
                    barr[j++] = (byte)(0x80 | ((l >> 0) & 0x3F));
                }
            }

            return j;
        }
        // 
        // Size the buffer by adding up all of the bytes used to encode the characters
        //

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int string32UTF8Length(string str)
        {
            int num	= 0;
            int len = str.Length;
            char val;

	        for (int i = 0; i < len; i++ ) 
	        {
		        val  = str[i];
		        if (val >=0 && val <=0x7F) // UTF8: 1 byte
		            num++;
		        else if (val > 0x7FF) // UTF8: 3 or 4 bytes
		        {
		            if (val >= 0xD800 && val <= 0xDBFF && i+1<len) // 4 bytes
		            {
			            num += 4;
			            i++;
		            }
		            else // 3 bytes
			            num += 3;
		        } else
		        {
			        num += 2;
   		        }
	        }
           return num;
        }
        // 
        // Size the buffer by adding up the UTF8 bytes of each character
        // 
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static int stringUTFLength(string str)
        {
            int utfLength = 0;
            int len = str.Length;
            char val;

	        for (int i = 0; i < len; i++ ) 
	        {
		        val  = str[i];
		        if (val >=0 && val <=0x7F) 
				    // UIC UTF-8 conversion yields 1 byte
				    utfLength++;
		        else if (val > 0x7FF) 
				    // UIC UTF-8 conversion yields 3 bytes
				    utfLength += 3;
		        else 
			        utfLength += 2;
	        }
            return utfLength;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static char[] AL16UTF16BytesToJavaChars(byte[] barr, int i1, int i2)
        {
            int n = java.lang.Math.min((int)((uint)(barr.Length - i1) >> 1), (int)((uint)i2 >> 1));

            char[] charr = new char[n];

            for (int i = 0, j = i1; i < n; i++)
            {
                charr[i] = (char)((barr[j] << 8) + barr[j + 1]);
                j += 2;
            }

            return charr;
        }
        //
        // This function decodes AL16UTF16 encoded bytes into java Strings.
        // The AL16UTF16 bytes are decoded into 16 bits unicodes, which are 
        // mostly compatible with java char. If there are surrogates in the 
        // UTF8 bytes, then the surrogate pairs will be converted in to two 
        // corresponding Java unicode chars.
        // This will result up to 2 java unicode characters for a surrogate.
        // The content in the barr byte[] size may not be the same as the size
        // of the charr char[], for charr may contain chars converted from 
        // surrogate pairs in barr.
        //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string AL16UTF16BytesToString(byte[] barr, int i)
		{
			char[] charr = new char[(int)((uint)i >> 1)];
			AL16UTF16BytesToJavaChars(barr, i, charr);
			
			return java.lang.String.newhelper(charr);
		}
        //
        // This function decodes AL16UTF16LE encoded bytes into java Strings.
        //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static char[] AL16UTF16LEBytesToJavaChars(byte[] barr, int i1, int i2)
        {
            int charCount = java.lang.Math.min((int)((uint)(barr.Length - i1) >> 1), (int)((uint)i2 >> 1));

            char[] charr = new char[charCount];

            for (int i = 0, j = i1; i < charCount; i++)
            {
                charr[i] = (char)((barr[j + 1] << 8) + barr[j]);
                j += 2;
            }

            return charr;
        }
        //
        // This function decodes UTF8-bit encoded bytes into unicode characters.
        // Surrogates are upt to four bytes in UTF8.
        //
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static char[] AL32UTF8ToJavaChar(byte[] barr, int i1, int i2)
        {
            int i = i1;

            int j = i1 + i2;
            if (j > barr.Length)
            {
                j = barr.Length;
            }
            char[] charr = new char[ UTFStringLength( barr, i1, i2 ) ];
	
            for (int k = 0 ;i < j; )
            {
                int g;
                int h;
    	    
    	        // The byte is sign-extended through sbyte, but masking with F0 keeps only the high
    	        // nibble, so the switch value is 0 to 15. Nibbles 8 to 11 (a continuation byte
    	        // where a lead byte should be) go to default and fail.
    	        switch ((int)(((uint)((sbyte)barr[i++]) & 0xF0)) / 16)
		        {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        charr[k++] = (char)(barr[i - 1] & 0xFF); /* 0xxxxxxx*/
                        break;
                    case 12:
                    case 13:
                        {
                            // A missing continuation byte before the end is reported as a
                            // conversion failure.
                            if (i >= j)
                            {
                                failUTFConversion();
                            }
                            // g is sign-extended, but only its low six bits are used after the
                            // 10xxxxxx check.
                            g = (sbyte)barr[i++];
                            if ((g & 0xC0) != 0x80)
                            {
                                failUTFConversion();
                            }
                            // Example: C3 A9 gives ((0xC3 & 0x1F) << 6) | (0xA9 & 0x3F) = 0xC0 |
                            // 0x29 = U+00E9.
                            charr[k++] = (char)(((barr[i - 2] & 0x1F) << 6) | (g & 0x3F)); /* 110XXXXX 10xxxxxx*/
                        }
                        break;
                    case 14:
                        {
                            if (i + 1 >= j)
                            {
                                failUTFConversion();
                            }
                            g = (sbyte)barr[i++];
                            h = (sbyte)barr[i++];
                            if (((g & 0xC0) != 0x80) || ((h & 0xC0) != 0x80))
                            {
                                failUTFConversion();
                            }
                            // Example: E2 82 AC gives (2 << 12) | (2 << 6) | 0x2C = U+20AC.
                            charr[k++] = (char)(((barr[i - 3] & 0x0F) << 12) | ((g & 0x3F) << 6) | (h & 0x3F)); /* 1110XXXX 10xxxxxx 10xxxxxx*/
                        }
                        break;
                    case 15:
                        {
                            if (i + 2 >= j)
                            {
                                failUTFConversion();
                            }
                            g = (sbyte)barr[i++];
                            h = (sbyte)barr[i++];
                            int t = (sbyte)barr[i++];
                            if (((g & 0xC0) != 0x80) || ((h & 0xC0) != 0x80) || ((t & 0xC0) != 0x80))
                            {
                                failUTFConversion();
                            }

                            // Rebuilds the surrogate pair from plane and offset bits. Example: for
                            // F0 9F 98 80, g and h are negative, yet (g >> 4) & 3 and (h >> 4) & 3
                            // both equal 1. The high char is 0 | (0x0F << 2) | 1 | D800 = D83D,
                            // and the low char is (8 << 6) | 0 | DC00 = DE00.
                            charr[k++] = (char)((((((barr[i - 4] & 0x7) << 2) | (((g >> 4) & 0x3) - 1)) & 0x0F) << 6)
                                | ((g & 0x0F) << 2) | ((h >> 4) & 0x3) | 0xD800); /* 11110XXX 10xxxxxx 10xxxxxx 10xxxxxx*/
                            charr[k++] = (char)(((h & 0x0F) << 6) | (t & 0x3F) | 0xDC00);
                        }
                        break;
                    default:
                        failUTFConversion();
                        break;
                    }
            }

            return charr;
        }	
		
        //
        // This function decodes UTF8-bit encoded bytes into unicode characters.
        //
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static char[] UTFToJavaChar(byte[] barr, int i1, int i2)
        {
            int i = i1;

            int j = i1 + i2;
            if (j > barr.Length)
            {
                j = barr.Length;
            }
            char[] charr = new char[UTFStringLength(barr, i1, i2)];

            for (int k = 0; i < j;)
            {
                int g;

                switch ((int)(((uint)((sbyte)barr[i++]) & 0xF0)) / 16)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        charr[k++] = (char)(barr[i - 1] & 0xFF); /* 0xxxxxxx*/
                        break;
                    case 12:
                    case 13:
                        {
                            if (i >= j)
                            {
                                failUTFConversion();
                            }
                            g = (sbyte)barr[i++];
                            if ((g & 0xC0) != 0x80)
                            {
                                failUTFConversion();
                            }
                            charr[k++] = (char)(((barr[i - 2] & 0x1F) << 6) | (g & 0x3F)); /* 110XXXXX 10xxxxxx*/
                        }
                        break;
                    case 14:
                        {
                            if (i + 1 >= j)
                            {
                                failUTFConversion();
                            }
                            g = (sbyte)barr[i++];
                            int h = (sbyte)barr[i++];
                            if (((g & 0xC0) != 0x80) || ((h & 0xC0) != 0x80))
                            {
                                failUTFConversion();
                            }
                            charr[k++] = (char)(((barr[i - 3] & 0x0F) << 12) | ((g & 0x3F) << 6) | (h & 0x3F)); /* 1110XXXX 10xxxxxx 10xxxxxx*/
                        }
                        break;
                    default:
                        failUTFConversion();
                        break;
                }
            }
            
            return charr;
        }
        /// <summary>
        /// Code points up to FFFF come back unchanged. Larger ones are packed as a UTF-16 pair,
        /// with the high surrogate in bits 16 to 31 and the low surrogate in bits 0 to 15. Example:
        /// 0x1F600 gives bytes D8, 3D, DE and 00, which is 0xD83DDE00.
        /// </summary>
        public static long convertUTF32toUTF16(long l)
        {
            if (l > 0xFFFF)
            {
                long l2 = 0xD8L | (l - 0x10000L >> 18 & 0xFFL);
                l2 = l - 0x10000L >> 10 & 0xFFL | l2 << 8;
                l2 = 0xDCL | (l & 0x3FFL) >> 8 & 0xFFL | l2 << 8;
                l2 = l & 0xFFL | l2 << 8;

                return l2;
            }
            else
                return l;
        }
        //
        // This function implements COPY SEMANTIC.  It does not save
        // away the byte array passed in.  If it did, there would be 
        // no way for the caller to reuse the byte array.
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual byte[] convertUnshared(CharacterSet cs, byte[] barr, int i1, int i2)
        {
            byte[] arr = convert(cs, barr, i1, i2);
            //
            // Convert might not call useOrCopy if the two character 
            // sets are the same.  In this case, that raises the
            // possibility that the byte array returned is the same
            // as the one that was passed in.
            //
            // Callers count on copy semantic, so we need to actually
            // copy when source == destination
            //
            if (arr == barr)
            {
                arr = new byte[barr.Length];
                
                java.lang.System.arraycopy(barr, 0, arr, 0, i2);
            }

            return arr;
        }
        //
        // Attempts to decode the chars correspding to the bytes and
        // stashes each in CharacterBuffer A.
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal virtual int decode(CharacterWalker walker)
        {
            throw new java.lang.AbstractMethodError("oracle.sql.CharacterSet.decode(Loracle.sql.CharacterWalker;)I");
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public virtual int getRatioTo(CharacterSet cs)
        {
            string message = "oracle.sql.CharacterSet.getRationTo Not Implemented";
            throw new java.lang.Error(message);
        }
        internal virtual int getRep()
        {
            return rep;
        }

        // overridden this to make sure it matches "equals" semantics of this class
        public override int hashCode()
        {
            return this.oracleId;
        }

        /// <summary>
        /// Defaults to false; only overriding subclasses report themselves as Unicode.
        /// </summary>
        public virtual bool isUnicode()
        {
            return false;
        }
        /// <summary>
        /// Accepts any input by default; subclasses that validate byte sequences override it.
        /// </summary>
        internal virtual bool isWellFormed(byte[] bytes, int offset, int length)
        {
            return true;
        }
        //
        // A general libm utility function that resizes A until
        // there are B more open slots in the backing store array.
        //
        // This avoids the need to copy the bytes twice during
        // the translation
        //
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void  need(CharacterBuffer buffer, int count)
        {
            int arrayLength = buffer.bytes.Length;
            int newLength = count + buffer.next;
            while (newLength >= arrayLength)
            {
                arrayLength = 2 * arrayLength;
            }

            byte[] arr = buffer.bytes;

            buffer.bytes = new byte[arrayLength];

            java.lang.System.arraycopy(arr, 0, buffer.bytes, 0, buffer.next);

            return;
        }
        /*
            This function is used to convert java strings into AL16UTF16 encoded
            bytes.  These character sets use 2 bytes for all characters
            represented, even in the case of surrogates.
        */
        //

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static byte[] stringToAL16UTF16Bytes(string str)
        {
            char[] charr = str.ToCharArray();

            byte[] barr = new byte[charr.Length * 2];
            javaCharsToAL16UTF16Bytes(charr, charr.Length, barr);

            return barr;
        }
        //
        // This function converts java strings into AL16UTF16LE encoded bytes.
        //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] stringToAL16UTF16LEBytes(string str)
        {
            char[] charr = str.ToCharArray();

            byte[] barr = new byte[charr.Length * 2];
            javaCharsToAL16UTF16LEBytes(charr, charr.Length, barr);

            return barr;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        //
        // This function converts java strings into AL32UTF8 encoded bytes.
        // U16 surrogates are converted to 4 bytes AL32.
        //
        //
        public static byte[] stringToAL32UTF8(string str)
        {
            byte[] h; // for return bytes;
            int len = str.Length;

            // The buffer is sized with string32UTF8Length, which counts bytes the same way
            // javaCharsToAL32UTF8 does except for a trailing high surrogate (3 bytes against 4);
            // the encoder's 17038 error for it goes to the caller.
            h = new byte[ string32UTF8Length( str )];
            char[]i = new char[len];

            str.CopyTo(0, i, 0, len);
            // The catch rethrows with a bare throw, so the original exception and its stack reach
            // the caller unchanged.
            try
            {
                javaCharsToAL32UTF8(i, 0, len, h, 0);
            }
            catch (SQLException e)
            {
                throw;
            }
	
            return h;
        }

        //
        // This function converts java strings into UTF8 encoded bytes.
        // Surrogates are also converted to 6 bytes UTF8, wrong character set implementation.
        //
        //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] stringToUTF(string str)
        {
            byte[] h; // for return bytes;
            int len = str.Length;

            h = new byte[stringUTFLength(str)];
            char[] i = new char[len];
    	
            str.CopyTo(0, i, 0, len);
            // The buffer from stringUTFLength matches the encoder's byte count exactly, so the
            // 17038 capacity check passes for this call.
            try
            {
                javaCharsToUTF(i, 0, len, h, 0);
            }
            catch (SQLException e)
            {
            }

            return h;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.String toString()
        {
            return new java.lang.StringBuffer("oracle-character-set-").append(oracleId).toString();
        }
    }
}
