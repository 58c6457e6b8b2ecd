/*
 * Wraps a database collection value as a java.sql.Array. The instance holds either a datum array
 * built from a host object, or raw bytes handed to the base class. Nearly every conversion (to
 * host arrays, result sets, primitive numeric arrays, bytes and length) is forwarded to the
 * ArrayDescriptor in m_descriptor, with this instance passed in. Whole-array reads pass start 1,
 * count -1 and the current auto-buffering flag; ranged reads check their arguments first and pass
 * false for buffering. Locator, image offset and length, last index and offset, and a per-element
 * offset table are kept through plain setters and getters. Many methods are marked Synchronized
 * and so lock on the instance.
 */
using global::oracle.jdbc;
using global::java.util;
using global::java.lang;
using global::java.sql;

namespace oracle.sql
{
    /// <summary>
    /// Collection value bound to a descriptor and a physical connection. Both are checked non-null
    /// in each constructor, and its contents are produced on demand by the descriptor.
    /// </summary>
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.sql.Array"})]
    public class ARRAY : DatumWithConnection, Array
    {
        // Descriptor that every conversion method delegates to. It is set once in the constructors
        // and never reassigned here.
        internal ArrayDescriptor m_descriptor;
        // Host object stored by setObjArray. Nothing else in this class reads it.
        internal object m_objArray;
        // Converted elements. The object constructor sets this to an empty array for null input or
        // to the descriptor's conversion, the byte constructor leaves it null, and setDatumArray
        // replaces it.
        internal Datum[] m_datumArray;
        // Locator bytes. Null means no locator, and hasDataSeg reports true in that case.
        internal byte[] m_locator;
        // Element count. It starts at -1 until setLength stores a real count, and setIndexOffset
        // sizes the offset table from it.
        internal int m_numElems;
        // When true, the no-argument conversions ask the descriptor to buffer. Ranged conversions
        // always pass false regardless of this flag.
        internal bool m_enableBuffering;
        // Auto-indexing flag. It is stored by setAutoIndexing and only read back by
        // getAutoIndexing here.
        internal bool m_enableIndexing;
        // Values for m_accessDirection. setAutoIndexing(bool) resets to ACCESS_UNKNOWN, and
        // setAutoIndexing(bool, int) stores whatever integer it is given.
        public const int ACCESS_FORWARD = 1;
        public const int ACCESS_REVERSE = 2;
        public const int ACCESS_UNKNOWN = 3;
        // Current access direction. It starts as ACCESS_UNKNOWN in both constructors.
        internal int m_accessDirection;
        // Last index recorded by setLastIndexOffset, paired with m_lastOffset.
        internal long m_lastIndex;
        internal long m_lastOffset;
        // Offset per element, 1-based from the caller's side. Slot n-1 holds element n's offset.
        // The table is created lazily by setIndexOffset and read by getOffset.
        internal long[] m_indexArray;
        // Start and length of this value's image, set together by setImage or the length alone by
        // setImageLength.
        internal long m_imgOffset;
        internal long m_imgLength;

        // Returns the type map of the internal connection. getArray() uses it, and getResultSet()
        // and getResultSet(long, int) fetch the same map directly.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(768)]
        public virtual Map getMap()
        {
            return getInternalConnection().getTypeMap();
        }

        // Builds a result set over a range starting at 1-based index l. The count i may be -1
        // here, though getArray and getOracleArray reject any negative count.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            161, 207, 233, 78, 140})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual ResultSet getResultSet(long l, int i, Map m)
        {
            // Rejects a start below 1 or a count below -1. For example, l=0 or i=-2 both reach
            // check_error with code 68.
            if (l < 1L || i < -1)
            {
                global::oracle.jdbc.dbaccess.DBError.check_error(68, "getResultSet()");
            }
            // Buffering is always off for ranged result sets, even if m_enableBuffering is set.
            return m_descriptor.toResultSet(this, l, i, m, false);
        }

        // Result set over the whole collection using the caller's type map. Start 1, count -1 and
        // the buffering flag are passed on.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(479)]
        public virtual ResultSet getResultSet(Map m)
        {
            return m_descriptor.toResultSet(this, 1L, -1, m, m_enableBuffering);
        }

        // Builds the value from a host object. Field defaults are assigned first, then the
        // descriptor and connection are checked non-null and stored, and finally the object is
        // converted into m_datumArray.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            43, 232, 41, 135, 103, 231, 69, 231, 94, 102,
            103, 102, 167, 99, 44, 162, 245, 40})]
        public ARRAY(ArrayDescriptor ad, java.sql.Connection c, object obj)
        {
            m_numElems = -1;
            m_enableBuffering = false;
            m_enableIndexing = false;
            m_accessDirection = ACCESS_UNKNOWN;
            assertNotNull(ad);
            m_descriptor = ad;
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            // A null host object yields an empty element array rather than a null one, so later
            // conversions see zero elements.
            if (obj == null)
            {
                m_datumArray = new Datum[0];
            }
            else
            {
                // The whole object is converted, starting at 1 with count -1, through the
                // descriptor, which must already be set above.
                m_datumArray = m_descriptor.toOracleArray(obj, 1L, -1);
            }
        }

        // Builds the value from its byte form, which goes to the base constructor. No elements are
        // decoded here: m_datumArray and m_locator are left null for the descriptor to fill later.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            93, 233, 159, 183, 135, 103, 231, 69, 231, 160,
            80, 102, 103, 102, 103, 103, 231, 41})]
        public ARRAY(ArrayDescriptor ad, byte[] barr, java.sql.Connection c) : base(barr)
        {
            m_numElems = -1;
            m_enableBuffering = false;
            m_enableIndexing = false;
            m_accessDirection = ACCESS_UNKNOWN;
            // Unlike the object constructor, the connection is checked and stored before the
            // descriptor.
            assertNotNull(c);
            setPhysicalConnectionOf(c);
            assertNotNull(ad);
            m_descriptor = ad;
            m_datumArray = null;
            m_locator = null;
        }

        // Returns the direction last set by setAutoIndexing, or ACCESS_UNKNOWN (3) if none was
        // set.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual int getAccessDirection()
        {
            return m_accessDirection;
        }

        // Base element type as reported by the descriptor.
        [IKVM.Attributes.LineNumberTableAttribute(249)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual int getBaseType()
        {
            return m_descriptor.getBaseType();
        }
        
        // Base element type name as reported by the descriptor.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 96, 236, 76})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual string getBaseTypeName()
        {
            return m_descriptor.getBaseName();
        }

        // Overrides only to pass straight to the base class.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(1690)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public override global::oracle.jdbc.driver.OracleConnection getConnection()
        {
            return base.getConnection();
        }

        // Returns the descriptor given at construction.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual ArrayDescriptor getDescriptor()
        {
            return m_descriptor;
        }

        // Whole collection as a host array, converted with the connection's type map from getMap
        // and with the current buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 161, 112, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual object getArray()
        {
            return m_descriptor.toJavaArray(this, 1L, -1, getMap(), m_enableBuffering);
        }

        // Host array of i elements starting at 1-based index l, using the connection's type map.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 221, 233, 78, 140})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual object getArray(long l, int i)
        {
            // A count of 0 passes this check, but -1 does not, unlike getResultSet(long, int,
            // Map).
            if (l < 1L || i < 0)
            {
                global::oracle.jdbc.dbaccess.DBError.check_error(68, "getArray()");
            }
            return m_descriptor.toJavaArray(this, l, i, getMap(), false);
        }
        
        // Same range check and conversion as getArray(long, int), but with the caller's type map
        // in place of the connection's.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            161, 15, 233, 78, 140})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual object getArray(long l, int i, Map m)
        {
            if (l < 1L || i < 0)
            {
                global::oracle.jdbc.dbaccess.DBError.check_error(68, "getArray()");
            }
            return m_descriptor.toJavaArray(this, l, i, m, false);
        }

        // Whole collection as a host array using the caller's type map and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(303)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual object getArray(Map m)
        {
            return m_descriptor.toJavaArray(this, 1L, -1, m, m_enableBuffering);
        }

        // Returns the flag set by setAutoBuffering. It is false after construction.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual bool getAutoBuffering()
        {
            return m_enableBuffering;
        }

        // Returns the flag set by setAutoIndexing. It is false after construction.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual bool getAutoIndexing()
        {
            return m_enableIndexing;
        }

        // Stores a host object in m_objArray. Null is refused through throwSqlException with code
        // 1, and the field is not changed in that case.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 238, 227, 78, 166, 231, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setObjArray(object obj)
        {
            if (obj == null)
            {
                global::oracle.jdbc.dbaccess.DBError.throwSqlException(1);
            }
            m_objArray = obj;
        }

        // Element range as database datums. l is 1-based and i must be non-negative, and buffering
        // is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 46, 233, 78, 140})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual Datum[] getOracleArray(long l, int i)
        {
            if (l < 1L || i < 0)
            {
                global::oracle.jdbc.dbaccess.DBError.check_error(68, "getOracleArray()");
            }
            return m_descriptor.toOracleArray(this, l, i, false);
        }

        // All elements as database datums, with start 1, count -1 and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(621)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual Datum[] getOracleArray()
        {
            return m_descriptor.toOracleArray(this, 1L, -1, m_enableBuffering);
        }

        // Result set over the whole collection using the internal connection's type map.
        [IKVM.Attributes.LineNumberTableAttribute(439)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual ResultSet getResultSet()
        {
            return getResultSet(getInternalConnection().getTypeMap());
        }

        // Ranged result set using the internal connection's type map. Range checking happens in
        // the three-argument overload.
        [IKVM.Attributes.LineNumberTableAttribute(526)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual ResultSet getResultSet(long l, int i)
        {
            return getResultSet(l, i, getInternalConnection().getTypeMap());
        }

        // Returns the descriptor's type name. If the descriptor is null, check_error is called
        // with code 61, and if that call returns, the result stays null.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 90, 98, 136, 12, 226, 82, 236, 77})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual string getSQLTypeName()
        {
            string result = null;
            if (m_descriptor != null)
            {
                result = m_descriptor.getName();
            }
            else
            {
                global::oracle.jdbc.dbaccess.DBError.check_error(61, "ARRAY");
            }
            return result;
        }
        
        // The numeric getters all call toNumericArray and cast its result to the matching
        // primitive array type. This one passes 8 and casts to short[]. No range check is done
        // here, unlike getArray.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 32, 107, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual short[] getShortArray()
        {
            return (short[])m_descriptor.toNumericArray(this, 1L, -1, 8, m_enableBuffering);
        }
        
        // Ranged short[] form. l and i go to the descriptor unchecked, and buffering is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 49, 106, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual short[] getShortArray(long l, int i)
        {
            return (short[])m_descriptor.toNumericArray(this, l, i, 8, false);
        }

        // Whole collection as double[], passing 5 and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 238, 107, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual double[] getDoubleArray()
        {
            return (double[])m_descriptor.toNumericArray(this, 1L, -1, 5, m_enableBuffering);
        }

        // Ranged double[] form. Arguments are not checked, and buffering is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 8, 106, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual double[] getDoubleArray(long l, int i)
        {
            return (double[])m_descriptor.toNumericArray(this, l, i, 5, false);
        }

        // Whole collection as float[], passing 6 and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 123, 107, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual float[] getFloatArray()
        {
            return (float[])m_descriptor.toNumericArray(this, 1L, -1, 6, m_enableBuffering);
        }
        
        // Ranged float[] form. Arguments are not checked, and buffering is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 150, 106, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual float[] getFloatArray(long l, int i)
        {
            return (float[])m_descriptor.toNumericArray(this, l, i, 6, false);
        }

        // Image length from setImage or setImageLength. It is 0 until one of them is called.
        public virtual long getImageLength()
        {
            return m_imgLength;
        }

        // Image offset from setImage. It is 0 until that is called.
        public virtual long getImageOffset()
        {
            return m_imgOffset;
        }

        // Whole collection as int[], passing 4 and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 188, 107, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual int[] getIntArray()
        {
            return (int[])m_descriptor.toNumericArray(this, 1L, -1, 4, m_enableBuffering);
        }
        
        // Ranged int[] form. Arguments are not checked, and buffering is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 214, 106, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual int[] getIntArray(long l, int i)
        {
            return (int[])m_descriptor.toNumericArray(this, l, i, 4, false);
        }

        // Overrides only to pass straight to the base class.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(1687)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public override java.sql.Connection getJavaSqlConnection()
        {
            return base.getJavaSqlConnection();
        }
        
        // Whole collection as long[], passing 7 and the buffering flag.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 73, 107, 38})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual long[] getLongArray()
        {
            return (long[])m_descriptor.toNumericArray(this, 1L, -1, 7, m_enableBuffering);
        }

        // Ranged long[] form. Arguments are not checked, and buffering is off.
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 99, 106, 33})]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual long[] getLongArray(long l, int i)
        {
            return (long[])m_descriptor.toNumericArray(this, l, i, 7, false);
        }

        // Index stored by setLastIndexOffset.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual long getLastIndex()
        {
            return m_lastIndex;
        }

        // Offset stored by setLastIndexOffset.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual long getLastOffset()
        {
            return m_lastOffset;
        }

        // Returns the locator, or null if setLocator never accepted one.
        public virtual byte[] getLocator()
        {
            return m_locator;
        }

        // Looks up the offset recorded for 1-based element l. For example, l=3 reads slot 2. It
        // returns -1 while the offset table has not been created. An l outside 1..m_numElems
        // raises the array's index exception.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            165, 175, 99, 104, 236, 76})]
        public virtual long getOffset(long l)
        {
            long result = -1L;
            if (m_indexArray != null)
            {
                result = m_indexArray[(int)l - 1];
            }
            return result;
        }

        // True exactly when no locator is held.
        public virtual bool hasDataSeg()
        {
            return m_locator == null;
        }

        // Reports no conversion to any class, whatever class is passed in.
        public override bool isConvertibleTo(java.lang.Class c)
        {
            return false;
        }

        // Element count as computed by the descriptor from this value.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(644)]
        public virtual int length()
        {
            return m_descriptor.toLength(this);
        }

        // Creates an array of i slots, each able to hold an object array. Every slot starts as
        // null.
        [IKVM.Attributes.LineNumberTableAttribute(1047)]
        public override object makeJdbcArray(int i)
        {
            return new object[i][];
        }

        // Changes whether the no-argument conversions request buffering. Ranged conversions are
        // not affected.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setAutoBuffering(bool b)
        {
            m_enableBuffering = b;
        }

        // Sets the indexing flag and forgets any access direction given before.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setAutoIndexing(bool b)
        {
            m_enableIndexing = b;
            m_accessDirection = ACCESS_UNKNOWN;
        }

        // Sets the flag and direction together. The direction is stored as given, without checking
        // it against the ACCESS_ constants.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setAutoIndexing(bool b, int i)
        {
            m_enableIndexing = b;
            m_accessDirection = i;
        }

        // Replaces the element array by reference. Null is accepted.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setDatumArray(Datum[] darr)
        {
            m_datumArray = darr;
        }

        // Shares the byte buffer with the base class through setShareBytes, then records where
        // this value's image starts and how long it is within that buffer.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            165, 215, 103, 103, 231, 48})]
        public virtual void setImage(byte[] barr, long l1, long l2)
        {
            setShareBytes(barr);
            m_imgOffset = l1;
            m_imgLength = l2;
        }

        // Changes only the length, leaving the buffer and offset as they were.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setImageLength(long l)
        {
            m_imgLength = l;
        }

        // Records offset l2 for 1-based element l1. setLength must have stored a non-negative
        // count before the first call, since the table is sized from m_numElems, which starts at
        // -1. Once the table exists, later setLength calls do not resize it.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            165, 114, 121, 236, 49})]
        public virtual void setIndexOffset(long l1, long l2)
        {
            // The table is allocated only once. For example, after setLength(4), setIndexOffset(2,
            // 100) creates four slots and writes 100 into slot 1.
            if (m_indexArray == null)
            {
                m_indexArray = new long[m_numElems];
            }
            m_indexArray[(int)l1 - 1] = l2;
        }

        // Stores an index and offset pair, read back through getLastIndex and getLastOffset.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public virtual void setLastIndexOffset(long l1, long l2)
        {
            m_lastIndex = l1;
            m_lastOffset = l2;
        }

        // Sets the element count used to size the offset table. It is not checked against
        // m_datumArray.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setLength(int i)
        {
            m_numElems = i;
        }

        // Keeps a locator only if it has at least one byte. Null or empty input leaves any earlier
        // locator in place, so this method cannot clear it.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 35, 103, 231, 49})]
        public virtual void setLocator(byte[] barr)
        {
            if (barr != null && barr.Length != 0)
            {
                m_locator = barr;
            }
        }

        // Byte form produced by the descriptor, passing the buffering flag.
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        [IKVM.Attributes.LineNumberTableAttribute(813)]
        public virtual byte[] toBytes()
        {
            return m_descriptor.toBytes(this, m_enableBuffering);
        }

        // Returns this instance itself as the JDBC object.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
        "java.sql.SQLException"})]
        public override object toJdbc()
        {
            return this;
        }

        // The java.sql.Array free operation is implemented explicitly and raises
        // AbstractMethodError on every call.
        [IKVM.Attributes.HideFromJavaAttribute]
        void Array.free()
        {
            throw new global::java.lang.AbstractMethodError("oracle.sql.ARRAY.free()V");
        }
    }
}
