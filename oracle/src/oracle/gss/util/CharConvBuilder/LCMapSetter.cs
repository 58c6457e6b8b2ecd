/*
 * Collects code-to-Unicode pairs grouped by a 16-bit leading code and packs them into a compact
 * two-level lookup table. set is called once per parsed pair and files it under one of at most
 * four leading codes. finish then runs buildMapping, which gives each used 256-entry block an
 * offset into one shared value array. The offsets are chosen so that a block's used range can sit
 * over the unused tail of the block before it. Subclasses receive the results through setArray2,
 * setArray, setLCTable and setDuplicateMapping, in that order.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;


namespace oracle.gss.util.CharConvBuilder
{
    public abstract class LCMapSetter : MappingSetter
    {
        internal const int ENTRYWIDTH = 18;
        internal const int MAXCHARVALUE = 65535;
        internal const int LCWIDTH = 16;
        internal const int LCSHIFT = 16;
        internal const int LCMASK = 65535;
        internal const int INVALIDLC = 65535;
        /// <summary>
        /// Number of 256-code blocks reserved per leading code; the constructor sets it to 256,
        /// which covers every value of the second byte.
        /// </summary>
        internal int m_l1BlockSize;
        internal int m_ucsReplacement;
        internal char[] m_leadingCode;
        /// <summary>
        /// How many slots of m_leadingCode are used; m_mapStores at the same index holds that
        /// leading code's [code, ucs] pairs.
        /// </summary>
        internal int m_lcCount;
        internal Vector[] m_mapStores;

        internal abstract void setArray(char[] offsets);

        internal abstract void setArray2(int[] values);

        internal abstract void setDuplicateMapping(Hashtable duplicates);

        internal abstract void setLCTable();
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void buildMapping()
        {
            // Within a leading code, a code's bits 8-15 pick the block and bits 0-7 pick the entry
            // inside it.
            int highBits = 8;
            int lowBits = 8;
            int highMask = (1 << highBits) - 1;
            int lowMask = (1 << lowBits) - 1;
            // Blocks are laid out leading code by leading code, so block index = leadingCodeIndex
            // * 256 + second byte.
            int blockCount = m_l1BlockSize * m_lcCount;
            var offsets = new char[blockCount];
            char[][] ranges = new char[blockCount][];
            for (int i = 0; i < blockCount; i++)
            {
                // 0xFFFF marks an unused block, and each range starts inverted (min 255, max 0) so
                // the first entry sets both ends.
                offsets[i] = char.MaxValue;
                ranges[i] = new char[2];
                ranges[i][0] = (char)lowMask;
                ranges[i][1] = '\0';
            }

            Hashtable hashtable = new Hashtable();
            Hashtable hashtable2 = new Hashtable();
            for (int j = 0; j < m_lcCount; j++)
            {
                int blockBase = m_l1BlockSize * j;
                Vector vector = m_mapStores[j];
                int entryCount = vector.size();
                for (int k = 0; k < entryCount; k++)
                {
                    var entry = (int[])vector.elementAt(k);
                    int ucs = entry[1];
                    if (ucs != -1)
                    {
                        int code = entry[0];
                        // The first code seen for a Unicode value is kept; any later code with the
                        // same value puts that first code into hashtable2, which becomes the
                        // duplicate mapping.
                        if (hashtable.get(new java.lang.Integer(ucs)) == null)
                            hashtable.put(new java.lang.Integer(ucs), new java.lang.Integer(code));
                        else
                            hashtable2.put(new java.lang.Integer(ucs), hashtable.get(new java.lang.Integer(ucs)));

                        int block = ((code >> lowBits) & highMask) + blockBase;
                        // Any value other than 0xFFFF marks the block as used; the real offset is
                        // assigned in the next loop.
                        offsets[block] = '\u0001';
                        int low = code & lowMask;
                        if (low < ranges[block][0])
                            ranges[block][0] = (char)low;

                        if (low > ranges[block][1])
                            ranges[block][1] = (char)low;
                    }
                }
            }

            int blockSize = lowMask + 1;
            // Slots 0-255 are never given to a block and stay -1.
            int nextOffset = blockSize;
            int gap = 0;
            for (int l = 0; l < blockCount; l++)
            {
                if (offsets[l] != char.MaxValue)
                {
                    int rangeStart = ranges[l][0];
                    // Each block is moved back by the smaller of its first used slot and the free
                    // tail of the block before it. Example: a first block using 0x20-0x7E gets
                    // offset 256 and leaves a gap of 129; a next block starting at 0x40 gets 512 -
                    // 64 = 448, so its first value lands at slot 512.
                    offsets[l] = (char)(nextOffset - ((gap >= rangeStart) ? rangeStart : gap));
                    nextOffset = offsets[l] + blockSize;
                    gap = blockSize - ranges[l][1] - 1;
                }
            }

            // Slots that no code reaches stay -1.
            var values = new int[nextOffset];
            for (int m = 0; m < nextOffset; m++)
                values[m] = -1;

            for (int n = 0; n < m_lcCount; n++)
            {
                int blockBase = m_l1BlockSize * n;
                Vector vector2 = m_mapStores[n];
                int entryCount = vector2.size();
                for (int k = 0; k < entryCount; k++)
                {
                    var entry = (int[])vector2.elementAt(k);
                    int ucs = entry[1];
                    if (ucs != -1)
                    {
                        int code = entry[0];
                        int block = ((code >> lowBits) & highMask) + blockBase;
                        int low = code & lowMask;
                        // Uses the same block and low-byte split as the first pass, so every
                        // stored pair lands in its block's placed range.
                        int index = offsets[block] + low;
                        values[index] = ucs;
                    }
                }
            }

            setArray2(values);
            setArray(offsets);
            setLCTable();
            setDuplicateMapping(hashtable2);
        }
        
        [Throws(new string[] {
            "java.io.IOException"})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool set(int code, int ucs)
        {
            // The top 16 bits of the code are the leading code, and the low 16 bits are split
            // later into block and entry.
            var leadingCode = code >> 16 & 65535;
            int found = -1;
            int index;
            for (index = 0; index < m_lcCount; index++)
            {
                if (leadingCode == m_leadingCode[index])
                {
                    found = index;
                    break;
                }
            }

            if (found == -1)
            {
                // Only four leading codes fit; a fifth distinct one is reported and rejected with
                // false.
                if (index < m_leadingCode.Length)
                {
                    m_leadingCode[index] = (char)leadingCode;
                    m_lcCount = index + 1;
                }
                else
                {
                    printErrorMsg("***** Error: too many leading codes: " + MappingSetter.intToHex8(leadingCode));
                    return false;
                }
            }

            var vector = m_mapStores[index];
            if (vector == null)
            {
                vector = new Vector();
                m_mapStores[index] = vector;
            }

            // The Unicode value is masked to unsigned and converted to its UTF-16 form before it
            // is stored, so buildMapping stores converted values.
            ucs = (int)oracle.sql.CharacterSet.convertUTF32toUTF16(ucs & 0xFFFFFFFFL);
            int[] mapping = new int[2]
            {
                code,
                ucs
            };
            vector.addElement(mapping);
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void finish()
        {
            // The table has to be built before base.finish runs, because by then every pair has
            // been passed to set.
            buildMapping();
            base.finish();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LCMapSetter(int converterType, int ucsReplacement) : base(converterType)
        {
            this.m_l1BlockSize = 256;
            this.m_ucsReplacement = ucsReplacement;
            // Unused slots are filled with 0xFFFF, but lookups in set look only at the first
            // m_lcCount slots.
            var unusedCodes = new char[4] { '\uFFFF', '\uFFFF', '\uFFFF', '\uFFFF' };
            this.m_leadingCode = new char[unusedCodes.Length];
            Array.Copy(unusedCodes, this.m_leadingCode, unusedCodes.Length);
            this.m_mapStores = new Vector[this.m_leadingCode.Length];
            this.m_lcCount = 0;
        }
    }
}
