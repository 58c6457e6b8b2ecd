/*
 * Builds and queries a compact lookup table that maps integer codes to 16-bit property values.
 * Callers stage each code with setData, which fills a hash map and an insertion-order list. They
 * then call finishSet once. It turns those entries into a trie of 16-entry leaf blocks, shares
 * identical blocks, flattens the result into int arrays and drops the staging data. Codes whose
 * top six bits equal 54 go through three index levels. Every other code goes from level1 straight
 * to a leaf block. getProperties and its helpers read only the flattened arrays.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;

namespace oracle.gss.util
{
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::System.Serializable]
    public class UnicodeProperty : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
    {
        public static string unicodeVersion;
        // Distinct codes 1 to 30. Nothing in this class reads them; they fall in the same 0 to 255
        // range as the low byte that getProperties(i, CLASSIFICATION) extracts.
        public const short LU = 1;
        public const short LL = 2;
        public const short LT = 3;
        public const short MN = 4;
        public const short MC = 5;
        public const short ME = 6;
        public const short ND = 7;
        public const short NL = 8;
        public const short NO = 9;
        public const short ZS = 10;
        public const short ZL = 11;
        public const short ZP = 12;
        public const short CC = 13;
        public const short CF = 14;
        public const short CS = 15;
        public const short CO = 16;
        public const short CN = 17;
        public const short LM = 18;
        public const short LO = 19;
        public const short PC = 20;
        public const short PD = 21;
        public const short PS = 22;
        public const short PE = 23;
        public const short PI = 24;
        public const short PF = 25;
        public const short PO = 26;
        public const short SM = 27;
        public const short SC = 28;
        public const short SK = 29;
        public const short SO = 30;
        // These are the selectors for getProperties(int, short): 0 picks the low byte, 1 picks
        // bits 8 to 14, and any other value returns the whole property.
        public const short CLASSIFICATION = 0;
        public const short BIDICATEGORY = 1;
        // These have the same values as the literal masks used in getProperties(int, short).
        private const short CLASSCATEGORY_MASK = 255;
        private const short BIDICATEGORY_MASK = 32512;
        // Staging map from a boxed code to a one-element int array. setData writes it and getData
        // reads it; finishSet consumes it and then sets it to null.
        private java.util.Hashtable unicodeData;
        // Codes passed to setData with b true, kept in call order. finishSet walks them in that
        // order, so block sharing only works when codes that share a block arrive together.
        private java.util.Vector sortedVector;
        // These range tables are filled by storeMappingRange. finishSet uses only their key
        // counts, to size the staging indexers.
        private java.util.Hashtable htable1;
        private java.util.Hashtable htable2;
        private java.util.Hashtable htable3;
        // Flat tables built by finishSet. They stay null until then, so getProperties must not run
        // before finishSet.
        private int[] level2;
        private int[] level3;
        private int[] level4;
        // Indexed by the top field of a code, with -1 meaning no data. After finishSet, an entry
        // holds a level4 offset (block index times 16) or a level2 offset (block index times 256).
        private int[] level1;
        // Staging blocks indexed by block number. Each matching Pt field counts the blocks in use
        // and is the next free index.
        private int[][] level2Indexer;
        private int[][] level3Indexer;
        private int[][] level4Indexer;
        private int level2IndexerPt;
        private int level3IndexerPt;
        private int level4IndexerPt;

        // Starts with empty staging tables. level1 stays all zero until finishSet fills it with
        // -1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnicodeProperty()
        {
            this.htable1 = new java.util.Hashtable();
            this.htable2 = new java.util.Hashtable();
            this.htable3 = new java.util.Hashtable();
            this.level2 = null;
            this.level3 = null;
            this.level4 = null;
            this.level1 = new int[4096];
            this.level2IndexerPt = 0;
            this.level3IndexerPt = 0;
            this.level4IndexerPt = 0;
            this.unicodeData = new java.util.Hashtable();
            this.sortedVector = new java.util.Vector();
        }

        // Must run once, after every setData call. It builds the trie from the sorted codes,
        // replaces each finished block with an earlier identical block when one exists, and then
        // flattens the blocks into level2, level3 and level4 with the indexes pre-scaled to
        // offsets.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void finishSet()
        {
            // Counts the distinct range keys per table. These counts are upper bounds on the
            // blocks needed at each level, because sharing only removes blocks.
            int level2Count = 0;
            java.util.Enumeration keys = this.htable1.keys();
            while (keys.hasMoreElements())
            {
                java.lang.Integer key1 = (java.lang.Integer)keys.nextElement();
                char[] range1 = (char[])this.htable1.get(key1);
                if (range1 != null)
                    level2Count++;
            }
            int level3Count = 0;
            keys = this.htable2.keys();
            while (keys.hasMoreElements())
            {
                java.lang.Integer key2 = (java.lang.Integer)keys.nextElement();
                char[] range2 = (char[])this.htable2.get(key2);
                if (range2 != null)
                    level3Count++;
            }
            int level4Count = 0;
            keys = this.htable3.keys();
            while (keys.hasMoreElements())
            {
                java.lang.Integer key3 = (java.lang.Integer)keys.nextElement();
                byte[] range3 = (byte[])this.htable3.get(key3);
                if (range3 != null)
                    level4Count++;
            }
            // The outer arrays have count slots, and the inner blocks are created lazily below.
            this.level2Indexer = (int[][])ByteCodeHelper.multianewarray(typeof(int[][]).TypeHandle, new int[] { level2Count });
            this.level3Indexer = (int[][])ByteCodeHelper.multianewarray(typeof(int[][]).TypeHandle, new int[] { level3Count });
            this.level4Indexer = (int[][])ByteCodeHelper.multianewarray(typeof(int[][]).TypeHandle, new int[] { level4Count });
            int index;
            // -1 marks an unused top slot, both for allocation here and for the lookup test in
            // getProperties.
            for (index = 0; index < 4096; index++)
                this.level1[index] = -1;
            this.sortedVector.trimToSize();
            int prevTop = -1, prevMid = -1, prevLow = -1, prevCell = -1;
            int lastWasSupplementary = 0, position;
            for (position = 0; position < this.sortedVector.size(); position++)
            {
                java.lang.Integer key = (java.lang.Integer)this.sortedVector.elementAt(position);
                int code = key.intValue();
                int[] data = (int[])this.unicodeData.get(key);
                // Codes whose unsigned top six bits are not 54 use a two-level path: level1 by
                // top, then a 16-entry leaf by cell.
                if ((uint)code >> 26 != 54)
                {
                    // For example, code 65 gives top = 4 and cell = 1, so its value lands in leaf
                    // slot 1 of the block that level1[4] names.
                    int top = code >> 4 & 4095;
                    int cell = code & 15;
                    // When the top field changes, the previous block is finished. It is compared
                    // backwards against earlier blocks, and on a match level1 is repointed and the
                    // newest slot is freed. The block for the final code is never compared,
                    // because sharing only happens when the next code starts a new block.
                    if (top != prevTop && prevTop != -1)
                    {
                        int last = this.level4IndexerPt - 1;
                        int other;
                        for (other = this.level4IndexerPt - 2; other >= 0; other--)
                        {
                            if (compareArray(this.level4Indexer[last], this.level4Indexer[other]))
                            {
                                if (this.level1[prevTop] == last)
                                {
                                    this.level1[prevTop] = other;
                                    this.level4Indexer[last] = null;
                                    this.level4IndexerPt--;
                                    break;
                                }
                                else
                                {
                                    // Prints a message and keeps searching when a match is found
                                    // but level1 does not point at the newest block.
                                    java.lang.System.err.println("internal error, please investigate");
                                }
                            }
                        }
                    }
                    // A new top takes the next free leaf index. Leaves come from new int[16], so
                    // unset cells read as 0.
                    if (this.level1[top] == -1)
                        this.level1[top] = this.level4IndexerPt++;
                    if (this.level4Indexer[this.level1[top]] == null)
                        this.level4Indexer[this.level1[top]] = new int[16];
                    // Only the first element of the staged array is stored.
                    this.level4Indexer[this.level1[top]][cell] = data[0];
                    lastWasSupplementary = 0;
                    prevTop = top;
                    prevCell = cell;
                }
                else
                {
                    // The bit fields are 12 bits of top, 8 of mid, 8 of low and 4 of cell. With
                    // the top six bits fixed at 54, top falls in 3456 to 3519.
                    int top = code >> 20 & 4095;
                    int mid = code >> 12 & 255;
                    int low = code >> 4 & 255;
                    int cell = code & 15;
                    // On the first code of this kind after the other kind, only the pending
                    // two-level leaf is finished, using the same routine as above.
                    if (lastWasSupplementary == 0)
                    {
                        if (top != prevTop && prevTop != -1)
                        {
                            int last = this.level4IndexerPt - 1;
                            int other;
                            for (other = this.level4IndexerPt - 2; other >= 0; other--)
                            {
                                if (compareArray(this.level4Indexer[last], this.level4Indexer[other]))
                                {
                                    if (this.level1[prevTop] == last)
                                    {
                                        this.level1[prevTop] = other;
                                        this.level4Indexer[last] = null;
                                        this.level4IndexerPt--;
                                        break;
                                    }
                                    else
                                    {
                                        java.lang.System.err.println("internal error, please investigate");
                                    }
                                }
                            }
                        }
                    }
                    else if (prevTop != -1 && prevMid != -1 && prevLow != -1 && prevCell != -1)
                    {
                        if (low != prevLow || mid != prevMid || top != prevTop)
                        {
                            int last = this.level4IndexerPt - 1;
                            int other;
                            for (other = this.level4IndexerPt - 2; other >= 0; other--)
                            {
                                if (compareArray(this.level4Indexer[last], this.level4Indexer[other]))
                                {
                                    if (this.level3Indexer[this.level3IndexerPt - 1][prevLow] == last)
                                    {
                                        this.level3Indexer[this.level3IndexerPt - 1][prevLow] = other;
                                        this.level4Indexer[last] = null;
                                        this.level4IndexerPt--;
                                        break;
                                    }
                                    else
                                    {
                                        java.lang.System.err.println("internal error, please investigate");
                                    }
                                }
                            }
                        }
                        if (mid != prevMid || top != prevTop)
                        {
                            int last = this.level3IndexerPt - 1;
                            int other;
                            for (other = this.level3IndexerPt - 2; other >= 0; other--)
                            {
                                if (compareArray(this.level3Indexer[last], this.level3Indexer[other]))
                                {
                                    if (this.level2Indexer[this.level2IndexerPt - 1][prevMid] == last)
                                    {
                                        this.level2Indexer[this.level2IndexerPt - 1][prevMid] = other;
                                        this.level3Indexer[last] = null;
                                        this.level3IndexerPt--;
                                        break;
                                    }
                                    else
                                    {
                                        java.lang.System.err.println("internal error, please investigate");
                                    }
                                }
                            }
                        }
                        if (top != prevTop)
                        {
                            int last = this.level2IndexerPt - 1;
                            int other;
                            for (other = this.level2IndexerPt - 2; other >= 0; other--)
                            {
                                if (compareArray(this.level2Indexer[last], this.level2Indexer[other]))
                                {
                                    if (this.level1[prevTop] == last)
                                    {
                                        this.level1[prevTop] = other;
                                        this.level2Indexer[last] = null;
                                        this.level2IndexerPt--;
                                        break;
                                    }
                                    else
                                    {
                                        java.lang.System.err.println("internal error, please investigate");
                                    }
                                }
                            }
                        }
                    }
                    // Walks down the chain, allocating and -1 filling any missing level2 or level3
                    // block, and zero filling a new leaf, until a leaf is reached for this code.
                    if (this.level1[top] == -1)
                        this.level1[top] = this.level2IndexerPt++;
                    if (this.level2Indexer[this.level1[top]] == null)
                    {
                        this.level2Indexer[this.level1[top]] = new int[256];
                        int fill;
                        for (fill = 0; fill < 256; fill++)
                            this.level2Indexer[this.level1[top]][fill] = -1;
                    }
                    if (this.level2Indexer[this.level1[top]][mid] == -1)
                        this.level2Indexer[this.level1[top]][mid] = this.level3IndexerPt++;
                    if (this.level3Indexer[this.level2Indexer[this.level1[top]][mid]] == null)
                    {
                        this.level3Indexer[this.level2Indexer[this.level1[top]][mid]] = new int[256];
                        int fill;
                        for (fill = 0; fill < 256; fill++)
                            this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][fill] = -1;
                    }
                    if (this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low] == -1)
                        this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low] = this.level4IndexerPt++;
                    if (this.level4Indexer[this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low]] == null)
                    {
                        this.level4Indexer[this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low]] = new int[16];
                        int fill;
                        for (fill = 0; fill < 16; fill++)
                            this.level4Indexer[this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low]][fill] = 0;
                    }
                    // The value goes in the cell slot of the resolved leaf.
                    this.level4Indexer[this.level3Indexer[this.level2Indexer[this.level1[top]][mid]][low]][cell] = data[0];
                    lastWasSupplementary = 1;
                    prevTop = top;
                    prevMid = mid;
                    prevLow = low;
                    prevCell = cell;
                }
            }
            // Frees the staging data, so getData and another finishSet call cannot work after
            // this.
            this.unicodeData = null;
            this.sortedVector = null;
            this.htable1 = null;
            this.htable2 = null;
            this.htable3 = null;
            // Each surviving block is copied contiguously, so block b starts at b*16 in level4 and
            // at b*256 in level2 and level3.
            this.level2 = new int[this.level2IndexerPt * 256];
            this.level3 = new int[this.level3IndexerPt * 256];
            this.level4 = new int[this.level4IndexerPt * 16];
            int offset = 0;
            int block4;
            for (block4 = 0; block4 < this.level4IndexerPt; block4++)
            {
                int slot4;
                for (slot4 = 0; slot4 < 16; slot4++)
                    this.level4[offset++] = this.level4Indexer[block4][slot4];
            }
            offset = 0;
            int block3;
            for (block3 = 0; block3 < this.level3IndexerPt; block3++)
            {
                int slot3;
                for (slot3 = 0; slot3 < 256; slot3++)
                {
                    // Keeps -1 unscaled so lookups can still test for it. Other entries become
                    // level4 offsets, so a level3 entry of 2 becomes 32.
                    if (this.level3Indexer[block3][slot3] == -1)
                        this.level3[offset++] = this.level3Indexer[block3][slot3];
                    else
                        this.level3[offset++] = this.level3Indexer[block3][slot3] * 16;
                }
            }
            offset = 0;
            int block2;
            for (block2 = 0; block2 < this.level2IndexerPt; block2++)
            {
                int slot2;
                for (slot2 = 0; slot2 < 256; slot2++)
                {
                    // Here the stored level3 block index is scaled by 256 into a level3 offset.
                    if (this.level2Indexer[block2][slot2] == -1)
                        this.level2[offset++] = this.level2Indexer[block2][slot2];
                    else
                        this.level2[offset++] = this.level2Indexer[block2][slot2] * 256;
                }
            }
            int entry;
            for (entry = 0; entry < 4096; entry++)
            {
                if (this.level1[entry] != -1)
                {
                    // Tops 3456 to 3583 use the three-level path and point into level2, so they
                    // scale by 256. All others point into level4 and scale by 16.
                    if (entry >= 3456 && entry <= 3583)
                        this.level1[entry] = this.level1[entry] * 256;
                    else
                        this.level1[entry] = this.level1[entry] * 16;
                }
            }
            // Releases the staging indexers; only the four flat arrays are kept.
            this.level2Indexer = null;
            this.level3Indexer = null;
            this.level4Indexer = null;
        }

        // Reads the staging map, so it only works between construction and finishSet. An unknown
        // code returns 0.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getData(int i)
        {
            java.lang.Integer key = new java.lang.Integer(i);
            int[] value;
            return (value = (int[])this.unicodeData.get(key)) != null ? value[0] : 0;
        }

        // Stores i2 as the value for code i1, and a later call for the same code replaces the
        // earlier value. Only when b is true is the code queued for finishSet and recorded in the
        // range tables. With b false, the value is visible to getData but never reaches the lookup
        // tables.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setData(int i1, int i2, bool b)
        {
            int sorted = b ? 1 : 0;
            int[] value = new int[1];
            java.lang.Integer key = new java.lang.Integer(i1);
            value[0] = i2;
            this.unicodeData.put(key, value);
            if (sorted != 0)
            {
                this.sortedVector.addElement(key);
                this.storeMappingRange(i1, this.htable1, this.htable2, this.htable3);
            }
        }

        // Compares over the length of first. Callers only pair blocks from the same level, so both
        // arrays have the same length.
        private bool compareArray(int[] first, int[] second)
        {
            int index;
            for (index = 0; index < first.Length; index++)
            {
                if (first[index] != second[index])
                    return false;
            }
            return true;
        }

        // Needs finishSet to have run. For a three-level code with top 3457, mid 2, low 3 and cell
        // 5, it reads level4[level3[level2[level1[3457]+2]+3]+5]. It returns 0 when any index
        // along the way is -1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short getProperties(int i)
        {
            // Uses the same unsigned top-bits test as finishSet, so both choose the same path for
            // a code.
            if ((uint)i >> 26 == 54)
            {
                int top = i >> 20 & 4095;
                int mid = i >> 12 & 255;
                int low = i >> 4 & 255;
                int cell = i & 15;
                if (this.level1[top] != -1 && this.level2[this.level1[top] + mid] != -1 && this.level3[this.level2[this.level1[top] + mid] + low] != -1)
                    return (short)this.level4[this.level3[this.level2[this.level1[top] + mid] + low] + cell];
            }
            else if (i >= 55296 && i <= 57343)
                return 0;
            else
            {
                // Codes from 55296 to 57343 were already excluded above. Their top values, 3456 to
                // 3583, share the level1 slots that the three-level path scales to level2 offsets.
                int top = i >> 4 & 4095;
                int cell = i & 15;
                if (this.level1[top] != -1)
                    return (short)this.level4[this.level1[top] + cell];
            }
            return 0;
        }

        // Updates per-key min and max tables for a code: plane, mid and low ranges for three-level
        // codes, and a cell range per 16-code block otherwise. finishSet reads only how many keys
        // each table has.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void storeMappingRange(int code, java.util.Hashtable planeRanges, java.util.Hashtable midRanges, java.util.Hashtable cellRanges)
        {
            int planeShift = 20;
            int midShift = 12;
            int lowShift = 4;
            int planeMask = 4095;
            int midMask = 255;
            int lowMask = 255;
            int cellMask = 15;
            char[] range;
            if ((uint)code >> 26 == 54)
            {
                int plane = code >> planeShift & planeMask;
                int mid = code >> midShift & midMask;
                int low = code >> lowShift & lowMask;
                int cell = code & cellMask;
                java.lang.Integer planeKey = new java.lang.Integer(plane);
                // midKey keeps the code above the mid shift and lowKey the code above the low
                // shift. This makes them unique per mid block and per low block across planes.
                java.lang.Integer midKey = new java.lang.Integer(code >> midShift & 1048575);
                java.lang.Integer lowKey = new java.lang.Integer(code >> lowShift & 268435455);
                range = (char[])planeRanges.get(planeKey);
                // {65535, 0} is the empty marker, and the first value sets both ends.
                if (range == null)
                    range = new char[]{unchecked((char)65535), '\0'};
                if (range[0] == 65535 && range[1] == 0)
                {
                    range[0] = unchecked((char)mid);
                    range[1] = unchecked((char)mid);
                }
                else
                {
                    if (mid < (range[0] & 65535))
                        range[0] = unchecked((char)mid);
                    if (mid > (range[0] & 65535))
                        range[1] = unchecked((char)mid);
                }
                planeRanges.put(planeKey, range);
                range = (char[])midRanges.get(midKey);
                if (range == null)
                    range = new char[]{unchecked((char)65535), '\0'};
                if (range[0] == 65535 && range[1] == 0)
                {
                    range[0] = unchecked((char)low);
                    range[1] = unchecked((char)low);
                }
                else
                {
                    if (low < (range[0] & 65535))
                        range[0] = unchecked((char)low);
                    if (low > (range[0] & 65535))
                        range[1] = unchecked((char)low);
                }
                midRanges.put(midKey, range);
                // The cell range uses a byte pair with the marker {-1, 0}, and its first stored
                // cell sets both ends.
                byte[] cellRange = (byte[])cellRanges.get(lowKey);
                if (cellRange == null)
                    cellRange = new byte[]{unchecked((byte)-1), 0};
                if ((sbyte)cellRange[0] == 255 && (sbyte)cellRange[1] == 0)
                {
                    cellRange[0] = (byte)cell;
                    cellRange[1] = (byte)cell;
                }
                else
                {
                    if (cell < cellRange[0])
                        cellRange[0] = (byte)cell;
                    if (cell > cellRange[0])
                        cellRange[1] = (byte)cell;
                }
                cellRanges.put(lowKey, cellRange);
            }
            else
            {
                // The block key is top as finishSet computes it, so the number of keys matches the
                // number of leaf blocks this path needs.
                java.lang.Integer blockKey = new java.lang.Integer(code >> 4 & planeMask);
                int cell = code & 15;
                byte[] cellRange = (byte[])cellRanges.get(blockKey);
                if (cellRange == null)
                    cellRange = new byte[]{unchecked((byte)-1), 0};
                if ((sbyte)cellRange[0] == 255 && (sbyte)cellRange[1] == 0)
                {
                    cellRange[0] = (byte)cell;
                    cellRange[1] = (byte)cell;
                }
                else
                {
                    if (cell < cellRange[0])
                        cellRange[0] = (byte)cell;
                    if (cell > cellRange[0])
                        cellRange[1] = (byte)cell;
                }
                cellRanges.put(blockKey, cellRange);
            }
        }

        // Splits one property: selector 0 gives the low byte, and selector 1 gives bits 8 to 14.
        // For example, a property of 773 gives 5 for selector 0 and 3 for selector 1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short getProperties(int i, short s)
        {
            int kind = s;
            int properties = this.getProperties(i);
            switch (kind)
            {
                case 0:
                    return (short)(properties & 255);

                case 1:
                    // The 32512 mask drops bit 15, which isCompatibility reads separately.
                    return (short)((properties & 32512) >> 8 & 255);

                default:
                    return (short)properties;

            }
        }

        // True for any code from 63744 to 64045, or when bit 15 of the property is set. That bit
        // makes the short negative; after the sign-extending shift the result is -1, and &1 turns
        // it into 1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isCompatibility(int i)
        {
            return (i >= 63744 && i <= 64045) || ((this.getProperties(i) >> 15 & 1) == 1);
        }

        // Orders a vector of int arrays by their first element, ascending, in place with quadratic
        // compare-and-swap passes.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sort(java.util.Vector vector)
        {
            for (int outer = 0; outer < vector.size(); outer++)
            {
                for (int inner = outer + 1; inner < vector.size(); inner++)
                {
                    if (((int[])vector.elementAt(outer))[0] > ((int[])vector.elementAt(inner))[0])
                    {
                        int[] swap = (int[])vector.elementAt(outer);
                        vector.setElementAt(vector.elementAt(inner), outer);
                        vector.setElementAt(swap, inner);
                    }
                }
            }
        }
        #region Implicit Interface Implementations

        #region Serializable

        // Lets this object be passed wherever the Java Serializable interface type is expected.
        [global::IKVM.Attributes.HideFromJava]
        public static implicit operator global::java.io.Serializable(UnicodeProperty o)
        {
            return global::java.io.Serializable.Cast(o);
        }

        #endregion

        #region ISerializable

        // .NET serialization hands the object to the runtime's Java-style writer, so the fields go
        // through the Java serialization rules.
        [global::System.Security.SecurityCritical]
        [global::IKVM.Attributes.HideFromJava]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { ikvm.@internal.Serialization.writeObject(this, info); }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1) { GetObjectData(p0, p1); }

        // The deserialization constructor restores fields through the matching reader.
        [global::IKVM.Attributes.HideFromJava]
        protected UnicodeProperty(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { ikvm.@internal.Serialization.readObject(this, info); }

        #endregion
        #endregion
    }
}
