/*
 * Keeps one SQL collection value in up to three forms, a packed oracle.sql.ARRAY, an array of
 * Datum values and an array of Java objects, and converts between them lazily, element by element.
 * Reads unpack the packed array on first use and fill the object and datum caches on demand.
 * Writes store into one cache and null the matching slot of the other, so the next read reconverts
 * from the form written last. pickledCorrect records whether the packed array still matches the
 * caches, and toDatum rebuilds it only when that flag is false. Element conversions go through
 * Util and the factory fields.
 */
using System;
using System.Resources;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jpub.runtime{
    public class MutableArray : java.lang.Object{
        
        /// <summary>
        /// Element count, or -1 when it is not yet known (packed array not yet unpacked) or the
        /// value is a SQL null array; length, sliceLength and the lazy loaders resolve it before
        /// any indexed access.
        /// </summary>
        internal int arrayLength;
        
        /// <summary>
        /// Java-object form of each element. A null slot means the object is not cached, so
        /// getObjectElement rebuilds it from the datum slot. Allocated on demand by getLazyArray
        /// with arrayLength slots.
        /// </summary>
        internal object[] elements;
        
        /// <summary>
        /// Datum form of each element. A null slot means getDatumElement must rebuild the datum
        /// from the Java object. The whole array stays null until getLazyOracleArray unpacks the
        /// packed array or allocates an empty one, or a whole-array setter creates it.
        /// </summary>
        internal oracle.sql.Datum[] datums;
        
        /// <summary>
        /// Packed array given to a constructor or built by toDatum. Every whole-array setter drops
        /// it, and getBaseType, getBaseTypeName and getDescriptor read it directly.
        /// </summary>
        internal oracle.sql.ARRAY pickled;
        
        /// <summary>
        /// True only while pickled matches the current content. Every write, and every hand-out of
        /// a mutable value, clears it; toDatum sets it again after repacking.
        /// </summary>
        internal bool pickledCorrect;
        
        /// <summary>
        /// Type code that picks the Java and Oracle array classes in getArray, getObjectArray and
        /// getOracleArray, and is passed to the Util conversions and the factory create calls.
        /// </summary>
        internal int sqlType;
        
        /// <summary>
        /// Converter between datums and objects, used when old_factory is null; the constructors
        /// taking an ORADataFactory set only this field.
        /// </summary>
        internal oracle.sql.ORADataFactory factory;
        
        /// <summary>
        /// When non-null it takes precedence over factory in getObjectElement and getOracleArray;
        /// the constructors taking a CustomDatumFactory set only this field. When both factories
        /// are null, the Oracle setters and getOracleElement work with raw Datum values.
        /// </summary>
        internal oracle.sql.CustomDatumFactory old_factory;
        
        // ---------------------------------------------------------
        // Constructors
        // ---------------------------------------------------------
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, oracle.sql.ARRAY array, oracle.sql.ORADataFactory oradf) {
            // Wraps an already packed array without unpacking it: length -1 and empty caches defer
            // all work to the first read, and pickledCorrect true lets toDatum return this same
            // ARRAY if nothing is written.
            this.arrayLength = -1;
            this.elements = null;
            this.datums = null;
            this.pickled = array;
            this.pickledCorrect = true;
            this.sqlType = i;
            this.factory = oradf;
        }
        
        /// <summary>
        /// Builds the value from Java data. sqlType and the factory are set before setArray, which
        /// sets the length, boxes each item into elements and leaves every datum slot empty for
        /// later conversion. The float, int, object, Datum and short overloads follow the same
        /// pattern with their own setter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, double[] darr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            this.setArray(darr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, float[] farr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            this.setArray(farr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, int[] iarr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            this.setArray(iarr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, object[] objarr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            this.setObjectArray(objarr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, oracle.sql.Datum[] darr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            // setDatumArray clones the input, so later slot changes in the caller's array do not
            // reach this object.
            this.setDatumArray(darr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int i, short[] sarr, oracle.sql.ORADataFactory oradf) {
            this.sqlType = i;
            this.factory = oradf;
            this.setArray(sarr);
        }
        
        /// <summary>
        /// Same as the first constructor, but records a CustomDatumFactory, which leaves factory
        /// null and makes old_factory the converter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(oracle.sql.ARRAY array, int i, oracle.sql.CustomDatumFactory cdf) {
            this.arrayLength = -1;
            this.elements = null;
            this.datums = null;
            this.pickled = array;
            this.pickledCorrect = true;
            this.sqlType = i;
            this.old_factory = cdf;
        }
        
        /// <summary>
        /// Counterparts of the Java-data constructors above for a CustomDatumFactory; only
        /// old_factory is set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(double[] darr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setArray(darr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(float[] farr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setArray(farr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(int[] iarr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setArray(iarr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(object[] objarr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setObjectArray(objarr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(oracle.sql.Datum[] darr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setDatumArray(darr);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MutableArray(short[] sarr, int i, oracle.sql.CustomDatumFactory cdf) {
            this.sqlType = i;
            this.old_factory = cdf;
            this.setArray(sarr);
        }
        
        // ---------------------------------------------------------
        // Reading APIs
        // ---------------------------------------------------------
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object getArray() {
            // Whole-array read: offset 0 with count int.MaxValue, which sliceLength trims to the
            // element count. For example, 3 elements give min(3 - 0, int.MaxValue) = 3.
            return this.getArray(0L, int.MaxValue);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object getArray(long l, int i) {
            // Reads up to i elements from zero-based index l. j is the number that fit: 5
            // elements, l = 2 and i = 10 give min(3, 10) = 3. A negative j (negative l, l past the
            // end, or a null array) makes the result null.
            int j = this.sliceLength(l, i);
            int k = ((int)(l));
            if ((j < 0)) {
                return null;
            }
            // Code 6 or 8 gives double[], 4 gives int[], 5 gives short[] and 7 gives float[]. Each
            // element comes from getObjectElement and is unboxed with a cast, so the converted
            // object must be the matching java.lang wrapper. Any other code returns an object
            // array instead.
            switch (this.sqlType) {
                case 6:
                case 8:
                    double[] array = new double[j];
                    for (int n = 0; (n < j); n++) {
                        array[n] = ((global::java.lang.Double)(this.getObjectElement(k++))).doubleValue();
                    }
                    return array;
                case 4:
                    int[] ints = new int[j];
                    for (int n = 0; (n < j); n++) {
                        ints[n] = ((global::java.lang.Integer)(this.getObjectElement(k++))).intValue();
                    }
                    return ints;
                case 5:
                    short[] shorts = new short[j];
                    for (int n = 0; (n < j); n++) {
                        // Code 5 elements are held as java.lang.Integer, which is how
                        // setArray(short[]) boxes them, so they are narrowed to short here.
                        shorts[n] = ((short)(((global::java.lang.Integer)(this.getObjectElement(k++))).intValue()));
                    }
                    return shorts;
                case 7:
                    float[] floats = new float[j];
                    for (int n = 0; (n < j); n++) {
                        floats[n] = ((global::java.lang.Float)(this.getObjectElement(k++))).floatValue();
                    }
                    return floats;
                // Other codes produce a typed Java object array, or an Oracle-form array for codes
                // that getObjectArray does not list.
                default:
                    return this.getObjectArray(l, i);
            }
        }
        
        /// <summary>
        /// Writes darr over the elements starting at index l, boxing each value, and writes only as
        /// many as fit. For example, 4 elements, l = 3 and a darr of 5 write one value. A negative
        /// l or a null array writes nothing. Each write goes through setObjectElement, which clears
        /// the datum slot and marks the packed array stale.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setArray(double[] darr, long l) {
            if ((darr == null)) {
                return ;
            }
            int i = this.sliceLength(l, darr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setObjectElement(new global::java.lang.Double(darr[j]), k++);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual global::oracle.sql.Datum[] getDatumArray(global::java.sql.Connection conn) {
            // Unpacks first, so that arrayLength and datums are known.
            if ((this.arrayLength < 0)) {
                this.getLazyOracleArray();
            }
            // A null datum array here means a SQL null array, and toDatum passes that null on to
            // the ARRAY constructor.
            if ((this.datums == null)) {
                return null;
            }
            // Returns a new array, so callers can replace its slots without touching the cache.
            // Each slot whose datum is missing is converted from its Java object using conn.
            global::oracle.sql.Datum[] result = new global::oracle.sql.Datum[this.arrayLength];
            for (int n = 0; (n < this.arrayLength); n++) {
                result[n] = this.getDatumElement(n, conn);
            }
            return result;
        }
        
        /// <summary>
        /// Returns the cached datum at index, or converts the Java object at that slot with
        /// Util.convertToOracle and caches the result, so repeated calls convert only once. conn is
        /// null when getOracleArray is the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual global::oracle.sql.Datum getDatumElement(long index, global::java.sql.Connection conn) {
            global::oracle.sql.Datum datum = this.getLazyOracleArray()[((int)(index))];
            if ((datum == null)) {
                // The datum slot is empty, so the Java object is the current form of this element;
                // getLazyArray allocates the object cache if needed.
                object element = this.getLazyArray()[((int)(index))];
                datum = global::oracle.jpub.runtime.Util.convertToOracle(element, conn);
                this.datums[((int)(index))] = datum;
            }
            return datum;
        }
        
        /// <summary>
        /// Returns the object cache, creating it with arrayLength empty slots on first use. The
        /// length is resolved first because a packed array's size is known only after unpacking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual object[] getLazyArray() {
            if ((this.arrayLength == -1)) {
                this.getLazyOracleArray();
            }
            if ((this.elements == null)) {
                this.elements = new object[this.arrayLength];
            }
            return this.elements;
        }
        
        /// <summary>
        /// Returns the datum cache, creating it on first use. Later calls return the same array
        /// until a whole-array setter replaces it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual global::oracle.sql.Datum[] getLazyOracleArray() {
            if ((this.datums == null)) {
                // A packed array is unpacked only once; its datums become the cache and set the
                // length.
                if ((this.pickled != null)) {
                    this.datums = this.pickled.getOracleArray();
                    this.arrayLength = this.datums.Length;
                    this.pickledCorrect = true;
                    // Any Java object already cached takes precedence over the unpacked value. Its
                    // datum slot is cleared so it is reconverted from the object, and the packed
                    // array no longer matches. For example, with elements[1] set, unpacking 3
                    // datums keeps slots 0 and 2 and clears slot 1.
                    if ((this.elements != null)) {
                        for (int n = 0; (n < this.arrayLength); n++) {
                            if ((this.elements[n] != null)) {
                                this.datums[n] = null;
                                this.pickledCorrect = false;
                            }
                        }
                    }
                }
                else {
                    // Without a packed array, a known length gets an array of empty slots; a null
                    // array (-1) leaves datums null.
                    if ((this.arrayLength >= 0)) {
                        this.datums = new global::oracle.sql.Datum[this.arrayLength];
                    }
                }
            }
            return this.datums;
        }
        
        /// <summary>
        /// Whole-array object read, trimmed by sliceLength as in getArray().
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getObjectArray() {
            return this.getObjectArray(0L, int.MaxValue);
        }
        
        /// <summary>
        /// Fills the caller's array from index 0; the array must fit within the element count, or
        /// the result is null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getObjectArray(object[] objarr) {
            return this.getObjectArray(0L, objarr);
        }
        
        /// <summary>
        /// Allocates an array of the Java class for the type code, sized by sliceLength, and then
        /// fills it through getObjectElement. Returns null for a negative slice.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getObjectArray(long l, int i) {
            int j = this.sliceLength(l, i);
            if ((j < 0)) {
                return null;
            }
            object[] objarr = null;
            // The array is typed, so each object stored into it later must be of this class;
            // otherwise the store throws ArrayTypeMismatchException.
            switch (this.sqlType) {
                case -2:
                    objarr = new byte[j][];
                    break;
                case 1:
                case 12:
                    objarr = new string[j];
                    break;
                case 91:
                    objarr = new java.sql.Timestamp[j];
                    break;
                case 2:
                case 3:
                    objarr = new java.math.BigDecimal[j];
                    break;
                case 8:
                case 6:
                    objarr = new java.lang.Double[j];
                    break;
                case 4:
                case 5:
                    objarr = new java.lang.Integer[j];
                    break;
                case 7:
                    objarr = new java.lang.Float[j];
                    break;
                // Codes not listed here have no plain Java form, so the result is the Oracle form
                // from getOracleArray.
                default:
                    return this.getOracleArray(l, i);
            }
            return this.getObjectArray(l, objarr);
        }
        
        /// <summary>
        /// Fills objarr starting at index l. The whole array must fit; otherwise the result is null
        /// and nothing is written.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getObjectArray(long l, object[] objarr) {
            if ((objarr == null)) {
                return null;
            }
            int j = this.sliceLength(l, objarr.Length);
            int k = ((int)(l));
            // For example, 5 elements, l = 3 and an objarr of length 3 make sliceLength return
            // min(2, 3) = 2, which differs from 3, so null is returned. A negative slice also
            // differs from the length.
            if ((j != objarr.Length)) {
                return null;
            }
            // Same code list as the switch in getObjectArray(long, int). Any other code is served
            // in Oracle form, filling the same caller array.
            if (((this.sqlType != 1) 
                        && (this.sqlType != 12) 
                        && (this.sqlType != 91) 
                        && (this.sqlType != 3) 
                        && (this.sqlType != 2) 
                        && (this.sqlType != 8) 
                        && (this.sqlType != 6) 
                        && (this.sqlType != 4) 
                        && (this.sqlType != 5) 
                        && (this.sqlType != 7) 
                        && (this.sqlType != -2))) {
                return this.getOracleArray(l, objarr);
            }
            // Each element is converted and cached on demand; k walks the source index from l
            // while i walks objarr.
            for (int i = 0; (i < j); i++) {
                objarr[i] = this.getObjectElement(k++);
            }
            return objarr;
        }
        
        /// <summary>
        /// Returns the Java object at zero-based index l, converting the datum on first access and
        /// caching the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object getObjectElement(long l) {
            object element = this.getLazyArray()[((int)(l))];
            // A slot whose conversion yields null stays null, so such an element is converted
            // again on every call.
            if ((element == null)) {
                // old_factory takes precedence when set; both branches do the same steps with a
                // different factory.
                if ((this.old_factory == null)) {
                    oracle.sql.Datum datum = this.getLazyOracleArray()[((int)(l))];
                    element = oracle.jpub.runtime.Util.convertToObject(datum, this.sqlType, this.factory);
                    this.elements[((int)(l))] = element;
                    // Clearing the datum slot makes getDatumElement rebuild it from this object.
                    // As a result, changes made in place to a mutable object after it is returned
                    // reach the next toDatum.
                    if (oracle.jpub.runtime.Util.isMutable(datum, this.factory)) {
                        this.resetOracleElement(l);
                    }
                }
                else {
                    oracle.sql.Datum datum = this.getLazyOracleArray()[((int)(l))];
                    element = oracle.jpub.runtime.Util.convertToObject(datum, this.sqlType, this.old_factory);
                    this.elements[((int)(l))] = element;
                    if (oracle.jpub.runtime.Util.isMutable(datum, this.old_factory)) {
                        this.resetOracleElement(l);
                    }
                }
            }
            return element;
        }
        
        /// <summary>
        /// Whole-array Oracle-form read, trimmed by sliceLength.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getOracleArray() {
            return this.getOracleArray(0L, int.MaxValue);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getOracleArray(object[] objarr) {
            return this.getOracleArray(0L, objarr);
        }
        
        /// <summary>
        /// Allocates an array of the Oracle class for the type code, sized by sliceLength, and
        /// fills it through getOracleArray(long, object[]). Returns null for a negative slice.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getOracleArray(long l, int i) {
            int j = this.sliceLength(l, i);
            if ((j < 0)) {
                return null;
            }
            object[] objarr = null;
            // Codes 2 to 8 all share NUMBER, and codes 1 and 12 share CHAR.
            switch (this.sqlType) {
                case -2:
                    objarr = new global::oracle.sql.RAW[j];
                    break;
                case -13:
                    objarr = new global::oracle.sql.BFILE[j];
                    break;
                case 2004:
                    objarr = new global::oracle.sql.BLOB[j];
                    break;
                case 1:
                case 12:
                    objarr = new global::oracle.sql.CHAR[j];
                    break;
                case 2005:
                    objarr = new global::oracle.sql.CLOB[j];
                    break;
                case 91:
                    objarr = new global::oracle.sql.DATE[j];
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    objarr = new global::oracle.sql.NUMBER[j];
                    break;
                case 2007:
                case 2003:
                case 2006:
                case 2002:
                // These codes hold factory-made values, so the array is typed for whichever
                // factory interface is in use.
                case 0:
                    if ((this.old_factory == null)) {
                        objarr = new global::oracle.sql.ORAData[j];
                    }
                    else {
                        objarr = new global::oracle.sql.CustomDatum[j];
                    }
                    break;
                // An unlisted code raises SQLException before anything is allocated or converted.
                default:
                    throw new java.sql.SQLException(new global::java.lang.StringBuffer().append("Unexpected OracleTypes type code: ").append(this.sqlType).toString());
            }
            return this.getOracleArray(l, objarr);
        }
        
        /// <summary>
        /// Fills objarr with Oracle-form values starting at index l. As in getObjectArray, a caller
        /// array that does not fit entirely gives null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object[] getOracleArray(long l, object[] objarr) {
            if ((objarr == null)) {
                return null;
            }
            int j = this.sliceLength(l, objarr.Length);
            int k = ((int)(l));
            if ((j != objarr.Length)) {
                return null;
            }
            // For these factory-backed codes, each datum is wrapped by the factory's create
            // together with the type code, using old_factory when set. Other codes store the datum
            // as it is.
            if (((((((this.sqlType == 2002) 
                        || (this.sqlType == 2007)) 
                        || (this.sqlType == 2003)) 
                        || (this.sqlType == 2006)) 
                        || (this.sqlType == 0)))) {
                int i;
                if ((this.old_factory == null)) {
                    for (i = 0; (i < j); i++) {
                        // Datums are obtained with a null connection, so any slot that still needs
                        // conversion from its Java object is converted without one.
                        objarr[i] = this.factory.create(this.getDatumElement(k++, null), this.sqlType);
                    }
                }
                else {
                    for (i = 0; (i < j); i++) {
                        objarr[i] = this.old_factory.create(this.getDatumElement(k++, null), this.sqlType);
                    }
                }
            }
            else {
                // Stores the Datum references taken from the cache itself, so changes a caller
                // makes to those objects are also seen through the cache.
                int i;
                for (i = 0; (i < j); i++) {
                    objarr[i] = this.getDatumElement(k++, null);
                }
            }
            return objarr;
        }
        
        /// <summary>
        /// Returns the element in Oracle form: the raw Datum when no factory is set, otherwise the
        /// factory-built object from getObjectElement.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual object getOracleElement(long l) {
            if (((this.factory == null) && (this.old_factory == null))) {
                oracle.sql.Datum datum = this.getDatumElement(l, null);
                // The datum is handed out from the cache, so if it is mutable the packed array is
                // marked stale and the next toDatum repacks.
                if (oracle.jpub.runtime.Util.isMutable(datum, this.factory)) {
                    this.pickledCorrect = false;
                }
                return datum;
            }
            // With a factory, the Oracle form is the factory-created object, which
            // getObjectElement builds and caches.
            return this.getObjectElement(l);
        }
        
        
        // ---------------------------------------------------------
        // Writing APIs
        // ---------------------------------------------------------
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setArray(double[] darr) {
            // Replaces the whole content. A null input makes a SQL null array. Otherwise each
            // value is boxed into elements and every datum slot starts empty; for example, {1.5,
            // 2.0} gives length 2, elements Double(1.5) and Double(2.0), datums {null, null} and
            // pickled null.
            if ((darr == null)) {
                this.setNullArray();
            }
            else {
                this.setArrayGeneric(darr.Length);
                this.elements = new object[this.arrayLength];
                for (int n = 0; (n < this.arrayLength); n++) {
                    this.elements[n] = new global::java.lang.Double(darr[n]);
                }
            }
        }
        
        /// <summary>
        /// Writes darr over the datums starting at index l, writing only as many as fit; a null
        /// input, a negative l or a null array writes nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual void setDatumArray(global::oracle.sql.Datum[] darr, long l) {
            if ((darr == null)) {
                return ;
            }
            int i = this.sliceLength(l, darr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setDatumElement(darr[j], k++);
            }
        }
        
        /// <summary>
        /// Stores a datum at index and clears the matching object, so the next getObjectElement
        /// converts from the new datum. getLazyOracleArray unpacks first if needed, so the other
        /// slots keep their values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual void setDatumElement(global::oracle.sql.Datum datum, long index) {
            this.resetElement(index);
            this.getLazyOracleArray()[((int)(index))] = datum;
            this.pickledCorrect = false;
        }
        
        /// <summary>
        /// Copies the references into a new elements array of the same length, so later slot
        /// changes in the caller's array do not reach this object. Datums start empty and are
        /// converted from the objects when needed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setObjectArray(object[] objarr) {
            if ((objarr == null)) {
                this.setNullArray();
            }
            else {
                this.setArrayGeneric(objarr.Length);
                this.elements = new object[this.arrayLength];
                for (int n = 0; (n < this.arrayLength); n++) {
                    this.elements[n] = objarr[n];
                }
            }
        }
        
        /// <summary>
        /// Slice write of objects starting at index l, each going through setObjectElement; it
        /// stops at the end of the array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setObjectArray(object[] objarr, long l) {
            if ((objarr == null)) {
                return ;
            }
            int i = this.sliceLength(l, objarr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setObjectElement(objarr[j], k++);
            }
        }
        
        /// <summary>
        /// Replaces the Java object at index l and clears the datum slot, so the Oracle form is
        /// rebuilt from obj.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setObjectElement(object obj, long l) {
            oracle.jdbc.driver.OracleLog.print(this, 2048, 2, 64, new global::java.lang.StringBuffer().append("MutableArray.setObjectElement( element = ").append(obj).append(",  n = ").append(l).append(")").toString());
            // Loads or creates the datum cache before clearing the slot. If it stayed null, a
            // later unpack of the packed array would bring back the old datum for a slot whose new
            // object is null, because the unpack only clears slots that hold a non-null object.
            if (((obj == null) || (this.datums == null))) {
                this.getLazyOracleArray();
            }
            // Clearing the slot also marks the packed array stale.
            this.resetOracleElement(l);
            this.getLazyArray()[((int)(l))] = obj;
        }
        
        /// <summary>
        /// Same as setArray(double[]) with java.lang.Float boxes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setArray(float[] farr) {
            if ((farr == null)) {
                this.setNullArray();
            }
            else {
                this.setArrayGeneric(farr.Length);
                this.elements = new object[this.arrayLength];
                for (int n = 0; (n < this.arrayLength); n++) {
                    this.elements[n] = new global::java.lang.Float(farr[n]);
                }
            }
        }
        
        /// <summary>
        /// Slice write of boxed floats starting at index l; it follows setArray(double[], long).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setArray(float[] farr, long l) {
            if ((farr == null)) {
                return ;
            }
            int i = this.sliceLength(l, farr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setObjectElement(new global::java.lang.Float(farr[j]), k++);
            }
        }
        
        /// <summary>
        /// Same as setArray(double[]) with java.lang.Integer boxes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setArray(int[] iarr) {
            if ((iarr == null)) {
                this.setNullArray();
            }
            else {
                this.setArrayGeneric(iarr.Length);
                this.elements = new object[this.arrayLength];
                for (int n = 0; (n < this.arrayLength); n++) {
                    this.elements[n] = new global::java.lang.Integer(iarr[n]);
                }
            }
        }
        
        /// <summary>
        /// Slice write of boxed ints starting at index l, trimmed by sliceLength.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setArray(int[] iarr, long l) {
            if ((iarr == null)) {
                return ;
            }
            int i = this.sliceLength(l, iarr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setObjectElement(new global::java.lang.Integer(iarr[j]), k++);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setArray(short[] sarr) {
            if ((sarr == null)) {
                this.setNullArray();
            }
            else {
                this.setArrayGeneric(sarr.Length);
                this.elements = new object[this.arrayLength];
                for (int n = 0; (n < this.arrayLength); n++) {
                    // Short values are boxed as java.lang.Integer, which is the class getArray and
                    // getObjectArray expect for code 5.
                    this.elements[n] = new global::java.lang.Integer(sarr[n]);
                }
            }
        }
        
        /// <summary>
        /// Slice write of shorts starting at index l, again boxed as Integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setArray(short[] sarr, long l) {
            if ((sarr == null)) {
                return ;
            }
            int i = this.sliceLength(l, sarr.Length);
            int k = ((int)(l));
            for (int j = 0; (j < i); j++) {
                this.setObjectElement(new global::java.lang.Integer(sarr[j]), k++);
            }
        }
        
        /// <summary>
        /// Resets state for new content of size elements: fresh empty datum slots, no packed array
        /// and a stale flag. Each caller fills elements right after this call.
        /// </summary>
        internal virtual void setArrayGeneric(int size) {
            this.arrayLength = size;
            this.datums = new oracle.sql.Datum[size];
            this.pickled = null;
            this.pickledCorrect = false;
        }
        
        /// <summary>
        /// Replaces the content with datums. elements is cleared, so every object is converted from
        /// these datums.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual void setDatumArray(global::oracle.sql.Datum[] darr) {
            if ((darr == null)) {
                this.setNullArray();
            }
            else {
                this.arrayLength = darr.Length;
                this.elements = null;
                // Clone makes a shallow copy: the array is new, but the Datum objects are shared
                // with the caller.
                this.datums = ((global::oracle.sql.Datum[])(darr.Clone()));
                this.pickled = null;
                this.pickledCorrect = false;
            }
        }
        
        /// <summary>
        /// Represents a SQL null array: length -1 and no caches. With pickledCorrect false, toDatum
        /// builds a new ARRAY from the null datum array.
        /// </summary>
        internal virtual void setNullArray() {
            this.arrayLength = -1;
            this.elements = null;
            this.datums = null;
            this.pickled = null;
            this.pickledCorrect = false;
        }
        
        /// <summary>
        /// With no factory, the input is taken as datums; with a factory, it is taken as Java
        /// objects.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setOracleArray(object[] objarr) {
            if (((this.factory == null) && (this.old_factory == null))) {
                // The cast checks the array's runtime type, so the input must have been created as
                // a Datum[] (or a subclass array); a plain object[] holding Datum values makes the
                // cast throw.
                this.setDatumArray(((oracle.sql.Datum[])(objarr)));
            }
            else {
                this.setObjectArray(objarr);
            }
        }
        
        /// <summary>
        /// Slice form of setOracleArray starting at index l, choosing between datums and objects in
        /// the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setOracleArray(object[] objarr, long l) {
            if (((this.factory == null) && (this.old_factory == null))) {
                this.setDatumArray(((oracle.sql.Datum[])(objarr)), l);
            }
            else {
                this.setObjectArray(objarr, l);
            }
        }
        
        /// <summary>
        /// Single-element form: the value is taken as a Datum when no factory is set, otherwise as
        /// a Java object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual void setOracleElement(object obj, long l) {
            if (((this.factory == null) && (this.old_factory == null))) {
                this.setDatumElement(((oracle.sql.Datum)(obj)), l);
            }
            else {
                this.setObjectElement(obj, l);
            }
        }
        
        // ---------------------------------------------------------
        // Other APIs
        // ---------------------------------------------------------
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual oracle.sql.Datum toDatum(java.sql.Connection c, string str) {
            // Repacks only when the content changed since the last pack. Otherwise the cached
            // ARRAY is returned, and c and str are not used.
            if (!this.pickledCorrect) {
                // The descriptor is looked up by the type name str on connection c, and the datum
                // array is built with c, so pending object-to-datum conversions use this
                // connection.
                this.pickled = new oracle.sql.ARRAY(oracle.sql.ArrayDescriptor.createDescriptor(str, c), c, this.getDatumArray(c));
                this.pickledCorrect = true;
            }
            return this.pickled;
        }
        
        /// <summary>
        /// Both connection overloads cast to java.sql.Connection and share the same logic.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual oracle.sql.Datum toDatum(oracle.jdbc.OracleConnection oc, string str) {
            return this.toDatum(((java.sql.Connection)(oc)), str);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        [global::System.Obsolete]
        public virtual oracle.sql.Datum toDatum(oracle.jdbc.driver.OracleConnection oc, string str) {
            return this.toDatum(((java.sql.Connection)(oc)), str);
        }
        
        /// <summary>
        /// Delegates to the packed array, so pickled must be set; after any whole-array setter it
        /// is null until toDatum runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual int getBaseType() {
            return this.pickled.getBaseType();
        }
        
        /// <summary>
        /// Needs pickled set, as getBaseType does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual string getBaseTypeName() {
            return this.pickled.getBaseTypeName();
        }
        
        /// <summary>
        /// Needs pickled set, as getBaseType does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual oracle.sql.ArrayDescriptor getDescriptor() {
            return this.pickled.getDescriptor();
        }
        
        /// <summary>
        /// Unpacks a packed array if needed to learn its size; returns -1 for a SQL null array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual int length() {
            if (this.arrayLength < 0) {
                this.getLazyOracleArray();
            }
            return this.arrayLength;
        }
        
        /// <summary>
        /// Clears the cached object at index, so the next read converts it from the datum; does
        /// nothing while the object cache has not been created.
        /// </summary>
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual void resetElement(long index) {
            if ((this.elements != null)) {
                this.elements[((int)(index))] = null;
            }
        }
        
        /// <summary>
        /// Clears the cached datum at index, so it is rebuilt from the object. The packed array is
        /// marked stale even when there is no datum cache.
        /// </summary>
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        internal virtual void resetOracleElement(long index) {
            if ((this.datums != null)) {
                this.datums[((int)(index))] = null;
            }
            this.pickledCorrect = false;
        }
        
        /// <summary>
        /// Returns the number of elements available from zero-based index l, capped at i; every
        /// slice reader and writer uses it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] { "java.sql.SQLException" })]
        public virtual int sliceLength(long l, int i) {
            if ((this.arrayLength < 0)) {
                this.getLazyOracleArray();
            }
            // A negative offset is returned unchanged, so callers see a negative count and read or
            // write nothing.
            if ((l < 0)) {
                return ((int)(l));
            }
            // For example, 4 elements, l = 1 and i = 10 give min(3, 10) = 3, while l = 6 gives -2.
            // A null array (length -1) gives a negative count for any l >= 0.
            return global::java.lang.Math.min((this.arrayLength - ((int)(l))), i);
        }
         
    }
}
