/*
 * Builds a two-step key computation over fixed-size digit arrays. A constructor picks a base, a
 * modulus and their bit sizes, taken either from caller-supplied byte arrays or from static tables
 * chosen by key-size range. Then g draws a private value and combines base, private value and
 * modulus through C03 into publicKey. Later, a combines a peer's bytes with the same stored
 * private value and modulus into sharedKey. Because the private value and modulus digits persist
 * in fields between calls, g must run before a, and every g call replaces the private value that a
 * will use.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace oracle.net.aso{
[SourceFile("C08")]
public class C08 : global::java.lang.Object
{
    /// <summary>
    /// Together with MaxKeySizes this forms inclusive key-size ranges. Row i of these two arrays,
    /// PrivateValueBitSizes, ModulusBitSizes, DefaultBases and DefaultModuli describes one
    /// parameter set.
    /// </summary>
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static short[] MinKeySizes;
    
    /// <summary>
    /// Byte length of suppliedBase, or 0 when it is null; selectDefaults compares it in bits
    /// against modulusBits.
    /// </summary>
    private int suppliedBaseLength;
    
    private int sharedKeyLength;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static short[] PrivateValueBitSizes;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[] DefaultModulus512;
    
    /// <summary>
    /// Filled by generatePublicKey and read again by computeSharedKey, so it carries the private
    /// value between g and a.
    /// </summary>
    private char[] privateValueDigits;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static short[] MaxKeySizes;
    
    private int publicKeyLength;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[] DefaultBase300;
    
    private char[] modulusDigits;
    
    private byte[] modulus;
    
    private short modulusBits;
    
    private byte[] sharedKey;
    
    /// <summary>
    /// Each digit array holds digitCount = modulusBits / 16 + 1 chars, so this bound fits
    /// modulusBits up to 1039.
    /// </summary>
    private const int MaxDigits = 65;
    
    private byte[] publicKey;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static short[] ModulusBitSizes;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[][] DefaultModuli;
    
    /// <summary>
    /// Set only in generatePublicKey and 0 until then; computeSharedKey reuses it.
    /// </summary>
    private int digitCount;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[] DefaultBase512;
    
    private byte[] suppliedBase;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[][] DefaultBases;
    
    private byte[] suppliedModulus;
    
    private int suppliedModulusLength;
    
    private short privateValueBits;
    
    private byte[] baseValue;
    
    [field: Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static byte[] DefaultModulus300;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void __clinit() {}
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual byte[] g()
    {
        // Returns the field itself, not a copy, and each call draws a new private value, so a
        // value returned earlier no longer matches the key that a will use.
        generatePublicKey();
        return publicKey;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public C08(byte[] barr1, byte[] barr2, short s1, short s2)
        {
            // s1 is the private-value bit size and s2 the modulus bit size; they are used only
            // when both arrays are given.
            int bits = s2;
            int privateBits = s1;
            suppliedBase = null;
            suppliedBaseLength = 0;
            suppliedModulus = null;
            suppliedModulusLength = 0;
            baseValue = null;
            modulus = null;
            modulusDigits = new char[MaxDigits];
            privateValueDigits = new char[MaxDigits];
            // With both arrays present they are stored by reference, uncopied and unchecked
            // against the bit sizes. If either is null, the key-size table path runs with size 40,
            // and a null array has length 0, which forces the default tables.
            if (barr1 != null && barr2 != null)
            {
                baseValue = barr1;
                modulus = barr2;
                modulusBits = (short)bits;
                privateValueBits = (short)privateBits;
            }
            else
            {
                setParameters(barr1, barr2, 40);
            }
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual byte[] a(byte[] barr, int i)
    {
        // Depends on the digitCount, publicKeyLength, privateValueDigits and modulusDigits that g
        // left behind; the returned array has publicKeyLength bytes.
        computeSharedKey(barr, i);
        return sharedKey;
    }
    
    private void selectDefaults(int keySize)
        {
            // Takes the first row whose inclusive range holds keySize. For example, 56 matches row
            // 1 (41 to 64) before row 2 and gets 112 private bits and 512 modulus bits. A keySize
            // outside every range, such as 100, matches nothing and leaves baseValue and modulus
            // null and the bit sizes unchanged.
            for (int index = 0; index < MinKeySizes.Length; index++)
            {
                if (keySize >= MinKeySizes[index] && keySize <= MaxKeySizes[index])
                {
                    privateValueBits = PrivateValueBitSizes[index];
                    modulusBits = ModulusBitSizes[index];
                    // Rounds up to whole bytes, so 300 bits gives 38 bytes and 512 bits gives 64
                    // bytes.
                    baseValue = new byte[(modulusBits + 7) / 8];
                    modulus = new byte[(modulusBits + 7) / 8];
                    // Supplied values are used only when both are at least modulusBits long. Only
                    // their leading baseValue.Length bytes are copied; for example, a 40-byte pair
                    // with 300 modulus bits keeps its first 38 bytes.
                    if (suppliedBaseLength * 8 >= modulusBits && suppliedModulusLength * 8 >= modulusBits)
                    {
                        ByteCodeHelper.arraycopy_primitive_1(suppliedBase, 0, baseValue, 0, baseValue.Length);
                        ByteCodeHelper.arraycopy_primitive_1(suppliedModulus, 0, modulus, 0, modulus.Length);
                    }
                    else
                    {
                        // Copying rather than referencing keeps the shared static arrays from
                        // being altered through baseValue or modulus.
                        ByteCodeHelper.arraycopy_primitive_1(DefaultBases[index], 0, baseValue, 0, baseValue.Length);
                        ByteCodeHelper.arraycopy_primitive_1(DefaultModuli[index], 0, modulus, 0, modulus.Length);
                    }
                    break;
                }
            }
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void generatePublicKey()
        {
            char[] baseDigits = new char[MaxDigits];
            char[] resultDigits = new char[MaxDigits];
            // A fixed 128-byte buffer, so privateLength, and with it privateValueBits, must not
            // exceed 128 bytes (1024 bits).
            byte[] privateBytes = new byte[128];
            int privateLength = (privateValueBits + 7) / 8;
            int modulusLength = (modulusBits + 7) / 8;
            publicKeyLength = modulusLength;
            // One 16-bit char digit per 16 bits plus a spare; 512 bits gives 33 digits and 300
            // bits gives 19.
            digitCount = modulusBits / 16 + 1;
            publicKey = new byte[publicKeyLength];
            // Only the first privateLength bytes are filled, by C06.c; the rest of the buffer
            // stays zero and is not passed on.
            fillRandom(privateBytes, privateLength);
            // The shift binds tighter than &, so the mask is 255 >> (8 * privateLength -
            // privateValueBits). It clears the excess high bits of the leading byte: 100 bits
            // gives 13 bytes and a shift of 4, keeping the low 4 bits. For 80, 112 and 512 the
            // shift is 0 and the byte is unchanged.
            privateBytes[0] = (byte)((sbyte)privateBytes[0] & 255 >> 8 * privateLength - privateValueBits);
            C03.d(baseDigits, digitCount, baseValue, modulusLength);
            C03.d(privateValueDigits, digitCount, privateBytes, privateLength);
            C03.d(modulusDigits, digitCount, modulus, modulusLength);
            // The private value and modulus digits written above stay in fields for
            // computeSharedKey; only the base digits are local.
            C03.k(resultDigits, baseDigits, privateValueDigits, modulusDigits, digitCount);
            C03.r(publicKey, publicKeyLength, resultDigits, digitCount);
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void computeSharedKey(byte[] peerPublicKey, int peerLength)
        {
            char[] peerDigits = new char[MaxDigits];
            char[] resultDigits = new char[MaxDigits];
            // The shared key takes the public key's length, which is the modulus byte length,
            // whatever peerLength is.
            sharedKeyLength = publicKeyLength;
            sharedKey = new byte[sharedKeyLength];
            // peerLength bytes of the peer value are converted with the digitCount derived from
            // this side's modulus.
            C03.d(peerDigits, digitCount, peerPublicKey, peerLength);
            C03.k(resultDigits, peerDigits, privateValueDigits, modulusDigits, digitCount);
            C03.r(sharedKey, sharedKeyLength, resultDigits, digitCount);
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fillRandom(byte[] buffer, int length)
        {
            new C06().c(buffer, length);
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void setParameters(byte[] baseBytes, byte[] modulusBytes, int keySize)
        {
            suppliedBase = baseBytes;
            // A null array is recorded with length 0, which can never meet the length check in
            // selectDefaults.
            if (baseBytes != null)
                suppliedBaseLength = baseBytes.Length;
            else
                suppliedBaseLength = 0;
            suppliedModulus = modulusBytes;
            if (modulusBytes != null)
                suppliedModulusLength = modulusBytes.Length;
            else
                suppliedModulusLength = 0;
            selectDefaults(keySize);
        }
    
    static C08()
        {
            // Rows are matched by index: 40 maps to 80 private bits over a 300-bit modulus; 41 to
            // 64, 56, 128 and 256 map to 112 or 512 private bits over a 512-bit modulus.
            MinKeySizes = new short[]
            {
                40, 41, 56, 128, 256
            };
            MaxKeySizes = new short[]
            {
                40, 64, 56, 128, 256
            };
            PrivateValueBitSizes = new short[]
            {
                80, 112, 112, 512, 512
            };
            ModulusBitSizes = new short[]
            {
                300, 512, 512, 512, 512
            };
            DefaultBase300 = new byte[]
            {
                2, 83, unchecked((byte)(-77)), unchecked((byte)(-14)), unchecked((byte)(-90)), unchecked((byte)(-115)), 61, unchecked((byte)(-69)), 106, unchecked((byte)(-61)), 
                unchecked((byte)(-103)), 9, unchecked((byte)(-64)), unchecked((byte)(-41)), 4, 5, unchecked((byte)(-14)), 91, unchecked((byte)(-126)), 97, 107, 
                122, unchecked((byte)(-24)), unchecked((byte)(-36)), 29, 123, 3, unchecked((byte)(-106)), 53, unchecked((byte)(-30)), unchecked((byte)(-37)), unchecked((byte)(-17)), 
                67, 102, unchecked((byte)(-6)), unchecked((byte)(-48)), 76, unchecked((byte)(-63))
            };
            DefaultModulus300 = new byte[]
            {
                12, 54, unchecked((byte)(-127)), unchecked((byte)(-73)), 4, 71, 3, unchecked((byte)(-96)), 120, 96, 
                81, 38, unchecked((byte)(-116)), unchecked((byte)(-22)), unchecked((byte)(-101)), unchecked((byte)(-68)), unchecked((byte)(-93)), 62, 124, 1, unchecked((byte)(-85)), 54, 
                unchecked((byte)(-117)), 34, 117, unchecked((byte)(-104)), 119, 102, 53, unchecked((byte)(-59)), unchecked((byte)(-128)), unchecked((byte)(-43)), 36, unchecked((byte)(-46)), 80, 99, unchecked((byte)(-72)), unchecked((byte)(-13))
            };
            DefaultBase512 = new byte[]
            {
                unchecked((byte)(-126)), unchecked((byte)(-104)), unchecked((byte)(-34)), 73, unchecked((byte)(-34)), unchecked((byte)(-9)), 9, unchecked((byte)(-27)), unchecked((byte)(-32)), 13, 
                unchecked((byte)(-80)), unchecked((byte)(-96)), unchecked((byte)(-91)), unchecked((byte)(-100)), unchecked((byte)(-87)), unchecked((byte)(-14)), 61, unchecked((byte)(-10)), unchecked((byte)(-58)), unchecked((byte)(-89)), unchecked((byte)(-23)), 74, 
                68, unchecked((byte)(-93)), unchecked((byte)(-31)), unchecked((byte)(-121)), 46, unchecked((byte)(-11)), 76, 31, unchecked((byte)(-95)), 122, unchecked((byte)(-33)), 92, unchecked((byte)(-14)), 117, unchecked((byte)(-127)), unchecked((byte)(-19)), 
                81, unchecked((byte)(-61)), 38, unchecked((byte)(-18)), unchecked((byte)(-117)), unchecked((byte)(-31)), 4, 3, 30, 103, 80, 83, unchecked((byte)(-75)), 124, 75, 
                69, 111, 21, 74, 23, 86, 11, 90, 21, unchecked((byte)(-107)), unchecked((byte)(-91))
            };
            DefaultModulus512 = new byte[]
            {
                unchecked((byte)(-36)), unchecked((byte)(-114)), unchecked((byte)(-93)), 27, 8, 96, 105, unchecked((byte)(-118)), unchecked((byte)(-52)), unchecked((byte)(-10)), 
                unchecked((byte)(-47)), unchecked((byte)(-98)), unchecked((byte)(-121)), 14, 52, unchecked((byte)(-4)), 103, unchecked((byte)(-59)), 89, 11, 78, unchecked((byte)(-90)), 
                unchecked((byte)(-79)), 60, unchecked((byte)(-43)), unchecked((byte)(-3)), unchecked((byte)(-17)), 21, unchecked((byte)(-84)), unchecked((byte)(-99)), 95, 63, 33, 76, unchecked((byte)(-36)), 7, unchecked((byte)(-52)), unchecked((byte)(-121)), 
                74, unchecked((byte)(-77)), 1, unchecked((byte)(-41)), 127, 44, 67, 51, 81, 60, unchecked((byte)(-34)), 11, 30, unchecked((byte)(-50)), 100, 71, 
                118, 87, 92, 81, unchecked((byte)(-52)), unchecked((byte)(-104)), unchecked((byte)(-77)), unchecked((byte)(-2)), unchecked((byte)(-25)), unchecked((byte)(-17))
            };
            // Rows 1 to 4 share one array object, which selectDefaults only reads from.
            DefaultBases = new byte[][]
            {
                DefaultBase300, 
                DefaultBase512, 
                DefaultBase512, 
                DefaultBase512, 
                DefaultBase512
            };
            DefaultModuli = new byte[][]
            {
                DefaultModulus300, 
                DefaultModulus512, 
                DefaultModulus512, 
                DefaultModulus512, 
                DefaultModulus512
            };
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public C08(byte[] barr1, byte[] barr2, int i)
        {
            suppliedBase = null;
            suppliedBaseLength = 0;
            suppliedModulus = null;
            suppliedModulusLength = 0;
            baseValue = null;
            modulus = null;
            modulusDigits = new char[MaxDigits];
            privateValueDigits = new char[MaxDigits];
            // Unlike the four-argument constructor, this path always goes through the key-size
            // table, so supplied arrays must fit the chosen modulus size or defaults replace them.
            setParameters(barr1, barr2, i);
        }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal C08(int keySize)
        {
            suppliedBase = null;
            suppliedBaseLength = 0;
            suppliedModulus = null;
            suppliedModulusLength = 0;
            baseValue = null;
            modulus = null;
            modulusDigits = new char[MaxDigits];
            privateValueDigits = new char[MaxDigits];
            // No supplied arrays, so the table defaults for keySize are always used.
            setParameters(null, null, keySize);
        }
}
}
