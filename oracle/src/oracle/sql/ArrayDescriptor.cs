/*
 * Converts collection values between four forms: a pickled byte image, a server locator, an array
 * of Datum values and a plain Java array, and builds result sets over them. An ARRAY can hold any
 * of these forms in its fields. Most conversion methods check those fields in a fixed order, use
 * the first form present, and otherwise unlinearize the byte image through m_pickler, which may
 * leave a locator or a cached array on the ARRAY. Locator-backed elements are read by running SQL
 * on the descriptor's connection. Slices take a one-based start and a count, where -1 means all
 * remaining elements, and a share flag decides whether a derived form stays cached on the ARRAY.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using java.io;
using java.lang;
using java.math;
using java.sql;
using java.util;
using oracle;
using oracle.jdbc;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.oracore;
using oracle.sql;

namespace oracle.sql
{
    /// <summary>
    /// REMARKS
    /// 
    /// This class represents either a varray or a nested table.  It maintains a
    /// linear image of the array and a pickler.
    /// </summary>
    [IKVM.Attributes.Implements(new string[] {
        "java.io.Serializable"})]
    [System.Serializable]
    public class ArrayDescriptor : TypeDescriptor, java.io.Serializable.__Interface
    {
        // Maps the element type code to a display name. Scalar and LOB codes get fixed SQL names,
        // the four named-type codes get the element's full type name, the reference code gets that
        // name prefixed with "REF ", and any other code gets null. descType prints this name and
        // also passes it to createDescriptor to describe nested element types.
        [LineNumberTable(new byte[] {
            160, 209, 98, 191, 160, 123, 102,
            133, 102, 133, 102, 133, 102, 133,
            102, 133, 102, 133, 102, 133, 102,
            133, 102, 133, 102, 226, 71, 53,
            129, 103, 226, 69, 53, 129, 127,
            1, 162, 226, 77})]
        public virtual string getBaseName()
        {
            int type = getBaseType();
            string name;

            switch (type)
            {
                case -13:
                    name = "BFILE";
                    break;
                case -2:
                    name = "RAW";
                    break;
                case 1:
                    name = "CHAR";
                    break;
                case 2:
                    name = "NUMBER";
                    break;
                case 3:
                    name = "DECIMAL";
                    break;
                case 6:
                    name = "FLOAT";
                    break;
                case 8:
                    name = "DOUBLE";
                    break;
                case 12:
                    name = "VARCHAR";
                    break;
                case 91:
                    name = "DATE";
                    break;
                case 2002:
                case 2003:
                case 2007:
                case 2008:
                    // The element type is cast without a check, so these codes require the
                    // pickler's element to be a named type.
                    name = ((OracleNamedType)getElementType()).getFullName();
                    break;
                case 2004:
                    name = "BLOB";
                    break;
                case 2005:
                    name = "CLOB";
                    break;
                case 2006:
                    name = "REF " + ((OracleTypeREF)getElementType()).getFullName();
                    break;
                default:
                    name = null;
                    break;
            }
            return name;
        }

        // Reads the type code of the collection's element from the pickler. m_pickler must already
        // hold the collection type, which initPickler sets for descriptors built by name.
        [LineNumberTable(new byte[] {
            160, 175, 246, 76})]
        public virtual int getBaseType()
        {
            int type;

            type = ((OracleTypeCOLLECTION)m_pickler).getElementType().getTypeCode();
            return type;
        }

        // Returns the pickled image of the array. A shared byte image is returned directly unless
        // it is a window into a larger buffer; in that case the window is copied out and installed
        // as the array's own image. Otherwise m_pickler.linearize builds the image from datums or
        // a locator, or from the Java array after converting it to datums. When jshare is false,
        // the forms set up here are dropped again, so the ARRAY keeps no extra copies.
        [LineNumberTable(new byte[] {
            158, 220, 162, 135, 134, 144, 109, 237, 61, 229,
            69, 136, 117, 109, 134, 103, 231, 57, 226, 87,
            97, 37, 229, 34, 226, 98, 138, 106, 139, 109,
            104, 41, 133, 235, 76, 226, 78})]
        internal virtual byte[] toBytes(ARRAY array, bool jshare)
        {
            var anOne = jshare ? 1 : 0;
            var dbytes = array.shareBytes();

            if (dbytes != null)
            {
                // A zero image length means no window is recorded, and the whole buffer is
                // returned as it is.
                if (array.m_imgLength != 0L)
                {
                    // Example: offset 16 and length 40 in a 100-byte buffer copies bytes 16 to 55
                    // into a new 40-byte array. The image offset and length are then both reset to
                    // 0, which the check above treats as the whole buffer.
                    if (array.m_imgOffset != 0L || array.m_imgLength != dbytes.Length)
                    {
                        var newDbytes = new byte[(int)array.m_imgLength];
                        ByteCodeHelper.arraycopy_primitive_1(dbytes, (int)array.m_imgOffset, newDbytes, 0, (int)array.m_imgLength);
                        array.setImage(newDbytes, 0L, 0L);
                        return newDbytes;
                    }
                }
            }
            else if (array.m_datumArray != null || array.m_locator != null)
            {
                // linearize reads the datums or the locator from the ARRAY itself.
                dbytes = m_pickler.linearize(array);
                if (anOne == 0)
                {
                    // Without sharing, the ARRAY is left with no byte image after linearizing.
                    array.setShareBytes(null);
                }
            }
            else if (array.m_objArray != null)
            {
                // The Java objects are converted to datums first because linearize works from the
                // ARRAY's datum form. A start of 1 and a count of -1 take every element.
                array.m_datumArray = toOracleArray(array.m_objArray, 1L, -1);
                dbytes = m_pickler.linearize(array);
                if (anOne == 0)
                {
                    // Without sharing, both the temporary datums and the image are cleared, so
                    // only the Java array remains.
                    array.m_datumArray = null;
                    array.setShareBytes(null);
                }
            }
            else
            {
                // Reached when the ARRAY holds none of the four forms.
                DBError.throwSqlException(1, "Array is in inconsistent status");
            }

            return dbytes;
        }

        // Returns elements l to l+i-1 as a typed Java array from makeJavaArray; l is one-based and
        // an i of -1 means to the end. A cached Java array is sliced directly. Otherwise the
        // elements come from the datum array, from a locator query, or from unlinearizing the byte
        // image with the type map, which may leave a locator or a Java array on the ARRAY.
        [LineNumberTable(new byte[] {
            158, 169, 163, 130, 139, 150, 131, 59, 130, 132,
            238, 76, 195, 109, 242, 38, 229, 95, 168, 48,
            6, 229, 69, 136, 17, 194, 136, 158, 104, 49,
            162, 236, 57, 226, 87, 166, 99, 109, 109, 99,
            236, 60, 226, 70, 231, 77})]
        internal virtual object[] toJavaArray(ARRAY array, long l, int i, Map map, bool jshare)
        {
            var anOne = jshare ? 1 : 0;
            object[] objs = null;

            if (array.m_objArray == null)
            {
                if (array.m_datumArray != null)
                {
                    // The datum overload applies the slice itself and clamps a negative count to
                    // 0.
                    objs = (object[])toJavaArray(array.m_datumArray, l, i, map);
                }
                else if (array.m_locator != null)
                {
                    objs = toArrayFromLocator(array.m_locator, l, i, map);
                }
                else if (array.shareBytes() != null)
                {
                    // unlinearize decodes the image at the ARRAY's offset into the ARRAY itself.
                    // Afterwards a locator, if present, takes precedence over any Java array it
                    // filled in.
                    m_pickler.unlinearize(array.shareBytes(), array.m_imgOffset, array, l, i, 2, map);
                    if (array.m_locator != null)
                    {
                        objs = toArrayFromLocator(array.m_locator, l, i, map);
                    }
                    else
                    {
                        objs = (object[])array.m_objArray;
                    }
                }
                else
                {
                    DBError.throwSqlException(1);
                }

                // The result is cached as a clone only when sharing and the element type is not
                // one of the two struct codes. Otherwise the cached Java array is cleared,
                // including one that unlinearize just set.
                if (anOne != 0 && getBaseType() != 2002 && getBaseType() != 2008 && objs != null)
                {
                    array.m_objArray = objs.Clone();
                }
                else
                {
                    array.m_objArray = null;
                }
            }
            else
            {
                // Example: five cached elements with l = 2 and i = 3 give min(4, 3) = 3, copying
                // indices 1 to 3. With i = -1 the count would be 4.
                var copy = (object[])((object[])array.m_objArray).Clone();
                int length = copy.Length;
                var length2 = (int)((i != -1) ? java.lang.Math.min(length - l + 1L, i) : (length - l + 1L));
                if (length2 <= 0)
                {
                    // Example: five elements with l = 6 give a count of 0, and an empty array is
                    // returned before any copy.
                    return makeJavaArray(length2, getBaseType());
                }
                objs = makeJavaArray(length2, getBaseType());
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, objs, 0, length2);
            }
            return objs;
        }

        // Returns the element count and caches it in m_numElems, where -1 means not yet known. The
        // count is taken from the first form present, checked in the order datums, Java array,
        // locator, byte image. A Java array of a type not listed leaves the count at -1. For a
        // byte image, unlinearize is expected to set the count. If it leaves only a locator
        // instead, the count is fetched with a server query.
        [LineNumberTable(new byte[] {
            161, 236, 140, 136, 13, 197, 139, 109, 50, 133,
            109, 50, 133, 109, 50, 133, 109, 50, 133, 109,
            50, 133, 109, 50, 133, 109, 50, 133, 109, 50,
            210, 133, 112, 242, 45, 229, 85, 136, 18, 194,
            136, 155, 137, 104, 50, 226, 80, 97, 37, 229,
            42, 226, 106, 97, 37, 197, 231, 76})]
        internal virtual int toLength(ARRAY array)
        {
            if (array.m_numElems == -1)
            {
                if (array.m_datumArray != null)
                {
                    // The datum array holds exactly the collection's elements, so its length is
                    // the count.
                    array.m_numElems = array.m_datumArray.Length;
                }
                else if (array.m_objArray != null)
                {
                    // The cached Java array may be an object array or one of the primitive arrays
                    // the numeric conversions produce, so each array class is tested in turn.
                    if (array.m_objArray is object[])
                    {
                        array.m_numElems = ((object[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is int[])
                    {
                        array.m_numElems = ((int[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is long[])
                    {
                        array.m_numElems = ((long[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is float[])
                    {
                        array.m_numElems = ((float[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is double[])
                    {
                        array.m_numElems = ((double[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is bool[])
                    {
                        array.m_numElems = ((bool[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is byte[])
                    {
                        array.m_numElems = ((byte[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is short[])
                    {
                        array.m_numElems = ((short[])array.m_objArray).Length;
                    }
                    else if (array.m_objArray is char[])
                    {
                        array.m_numElems = ((char[])array.m_objArray).Length;
                    }
                }
                else if (array.m_locator != null)
                {
                    // Each call here runs a count query, but the result is kept in m_numElems, so
                    // it runs once per ARRAY.
                    array.m_numElems = toLengthFromLocator(array.m_locator);
                }
                else if (array.shareBytes() != null)
                {
                    m_pickler.unlinearize(array.shareBytes(), array.m_imgOffset, array, 0, null);
                    // If unlinearize did not set a count, it must have left a locator; otherwise
                    // the length cannot be found.
                    if (array.m_numElems == -1)
                    {
                        if (array.m_locator != null)
                        {
                            array.m_numElems = toLengthFromLocator(array.m_locator);
                        }
                        else
                        {
                            DBError.throwSqlException(1, "Unable to get array length");
                        }
                    }
                }
                else
                {
                    DBError.check_error(1, "Array is in inconsistent status");
                }
            }
            return array.m_numElems;
        }

        // Returns a slice of the elements as a primitive array chosen by type: 4 gives int[], 5
        // double[], 6 float[], 7 long[] and 8 short[], the same selectors the Datum and locator
        // overloads use. A cached Java array is sliced only when its runtime class matches the
        // requested type. Any other pairing of type and cached array falls through and returns
        // null.
        [LineNumberTable(new byte[] {
            158, 202, 99, 109, 237, 78, 167, 162, 139, 152,
            109, 108, 125, 103, 114, 226, 57, 229, 73, 152,
            109, 108, 125, 104, 115, 227, 57, 229, 73, 152,
            109, 108, 125, 104, 115, 227, 57, 229, 73, 152,
            109, 108, 125, 104, 115, 227, 57, 229, 73, 152,
            109, 108, 125, 104, 115, 227, 19, 229, 115, 136,
            17, 197, 136, 17, 194, 136, 126, 136, 17, 226,
            70, 231, 55, 226, 90, 134, 234, 79})]
        internal virtual object toNumericArray(ARRAY array, long l, int i, int type, bool jshare)
        {
            var anOne = jshare ? 1 : 0;
            // Element types other than NUMBER or FLOAT raise an SQL error before any conversion.
            if (!(getElementType() is OracleTypeNUMBER) && !(getElementType() is OracleTypeFLOAT))
            {
                DBError.throwSqlException(23);
            }
            object x = null;
            if (array.m_objArray == null)
            {
                if (array.m_datumArray != null)
                {
                    x = toNumericArray(array.m_datumArray, l, i, type);
                }
                else if (array.m_locator != null)
                {
                    x = toNumericArrayFromLocator(array.m_locator, l, i, type);
                }
                else if (array.shareBytes() != null)
                {
                    // After unlinearize, a locator takes precedence; otherwise the Java array it
                    // left on the ARRAY is returned.
                    m_pickler.unlinearize(array.shareBytes(), array.m_imgOffset, array, l, i, type, null);
                    if (array.m_locator != null)
                    {
                        x = toNumericArrayFromLocator(array.m_locator, l, i, type);
                    }
                    else
                    {
                        x = array.m_objArray;
                    }
                }
                else
                {
                    DBError.throwSqlException(1);
                }
                // Without sharing, the derived Java array is not kept. With sharing, only an array
                // that unlinearize set stays cached, since the datum and locator branches never
                // store one.
                if (anOne == 0)
                {
                    array.m_objArray = null;
                }
            }
            else if (type == 4 && array.m_objArray is int[])
            {
                int largeLength = ((int[])array.m_objArray).Length;
                // Example: a cached int[] of 5 with l = 2 and i = -1 gives a count of 4 and copies
                // indices 1 to 4. With l = 6 an empty int[] is returned.
                if (l > largeLength)
                {
                    return new int[0];
                }
                int count = (int)((i != -1) ? java.lang.Math.min(largeLength - l + 1L, i) : (largeLength - l + 1L));
                int[] intArr = new int[count];
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, intArr, 0, count);
                x = intArr;
            }
            else if (type == 5 && array.m_objArray is double[])
            {
                int largeLength = ((double[])array.m_objArray).Length;
                if (l > largeLength)
                {
                    return new double[0];
                }
                int count = (int)((i != -1) ? java.lang.Math.min(largeLength - l + 1L, i) : (largeLength - l + 1L));
                var ds = new double[count];
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, ds, 0, count);
                x = ds;
            }
            else if (type == 6 && array.m_objArray is float[])
            {
                int largeLength = ((float[])array.m_objArray).Length;
                if (l > largeLength)
                {
                    return new float[0];
                }
                int count = (int)((i != -1) ? java.lang.Math.min(largeLength - l + 1L, i) : (largeLength - l + 1L));
                var fs = new float[count];
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, fs, 0, count);
                x = fs;
            }
            else if (type == 7 && array.m_objArray is long[])
            {
                long largeLength = ((long[])array.m_objArray).Length;
                if (l > largeLength)
                {
                    return new long[0];
                }
                int count = (int)((i != -1) ? java.lang.Math.min(largeLength - l + 1L, i) : (largeLength - l + 1L));
                var ls = new long[count];
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, ls, 0, count);
                x = ls;
            }
            else if (type == 8 && array.m_objArray is short[])
            {
                int largeLength = ((short[])array.m_objArray).Length;
                if (l > largeLength)
                {
                    return new short[0];
                }
                int count = (int)((i != -1) ? java.lang.Math.min(largeLength - l + 1L, i) : (largeLength - l + 1L));
                var ss = new short[count];
                java.lang.System.arraycopy(array.m_objArray, (int)l - 1, ss, 0, count);
                x = ss;
            }
            return x;
        }

        // Converts a Java array into datums through the element type's toDatumArray, using this
        // descriptor's connection and the same one-based start and count. A null array yields null
        // without consulting the element type.
        [LineNumberTable(new byte[] {
            165, 119, 98, 131, 103, 245, 77})]
        internal virtual Datum[] toOracleArray(object objarr, long l, int i)
        {
            Datum[] wds = null;
            if (objarr != null)
            {
                OracleType elementType = getElementType();
                wds = elementType.toDatumArray(objarr, (oracle.jdbc.driver.OracleConnection)m_conn, l, i);
            }
            return wds;
        }

        // Returns a slice of the elements as Datum values. Cached datums are sliced by copying
        // references. Otherwise the datums are built from the Java array, from a locator query, or
        // from the unlinearized byte image. With sharing, the result becomes the ARRAY's datum
        // array and the caller receives a clone, so changes to the returned array do not reach the
        // cache.
        [LineNumberTable(new byte[] {
            158, 196, 99, 135, 134, 136, 15, 197, 136, 16,
            197, 136, 157, 104, 48, 162, 135, 237, 55, 226,
            89, 230, 29, 226, 104, 230, 77, 135, 100, 40,
            98, 47, 130, 103, 146, 130, 131, 103, 236, 61,
            226, 71, 226, 77})]
        internal virtual Datum[] toOracleArray(ARRAY array, long l, int i, bool jshare)
        {
            int anOne = jshare ? 1 : 0;
            Datum[] wds = array.m_datumArray;
            if (wds == null)
            {
                if (array.m_objArray != null)
                {
                    wds = toOracleArray(array.m_objArray, l, i);
                }
                else if (array.m_locator != null)
                {
                    // The locator path passes no type map, so elements come back as plain datums.
                    wds = toOracleArrayFromLocator(array.m_locator, l, i, null);
                }
                else if (array.shareBytes() != null)
                {
                    m_pickler.unlinearize(array.shareBytes(), array.m_imgOffset, array, l, i, 1, null);
                    if (array.m_locator != null)
                    {
                        wds = toOracleArrayFromLocator(array.m_locator, l, i, null);
                    }
                    else
                    {
                        wds = array.m_datumArray;
                    }
                    // Without sharing, the datums that unlinearize stored on the ARRAY are removed
                    // again once wds holds them.
                    if (anOne == 0)
                    {
                        array.m_datumArray = null;
                    }
                }
                else
                {
                    DBError.throwSqlException(1);
                }
            }
            else
            {
                // Example: three cached datums with l = 2 and i = 5 give min(2, 5) = 2, copying
                // indices 1 and 2. With l = 4 an empty array is returned.
                if (l > wds.Length)
                {
                    return new Datum[0];
                }
                var count = (int)((i != -1) ? java.lang.Math.min(wds.Length - l + 1L, i) : (wds.Length - l + 1L));
                wds = new Datum[count];
                ByteCodeHelper.arraycopy(array.m_datumArray, (int)l - 1, wds, 0, count);
            }
            Datum[] result;
            if (anOne != 0)
            {
                array.m_datumArray = wds;
                result = (Datum[])wds.Clone();
            }
            else
            {
                result = wds;
            }
            return result;
        }

        // Builds a result set over elements from l onward, using the first form present in the
        // order datums, locator, Java array, byte image. An inline byte image is read in place by
        // ArrayDataResultSet. An image that is not inline is unlinearized to get a locator, which
        // is then queried on the server.
        [LineNumberTable(new byte[] {
            163, 244, 130, 136, 17, 197, 136, 17, 197, 136,
            26, 197, 168, 113, 39, 167, 236, 61, 226, 71,
            155, 104, 49, 226, 80, 198, 227, 78, 97, 37,
            229, 78})]
        public virtual ResultSet toResultSet(ARRAY array, long l, int i, Map m, bool b)
        {
            ResultSet resultSet = null;
            if (array.m_datumArray != null)
            {
                resultSet = toResultSet(array.m_datumArray, l, i, m);
            }
            else if (array.m_locator != null)
            {
                resultSet = toResultSetFromLocator(array.m_locator, l, i, m);
            }
            else if (array.m_objArray != null)
            {
                // Only the requested slice of the Java array is converted, so the result set then
                // spans all of those datums from position 1. Example: l = 3 and i = 2 convert
                // elements 3 and 4, then pass a start of 1 and a count of -1.
                resultSet = toResultSet(toOracleArray(array.m_objArray, l, i), 1L, -1, m);
            }
            else if (array.shareBytes() != null)
            {
                // isInlineImage inspects the image at the ARRAY's own offset within the shared
                // buffer.
                if (((OracleTypeCOLLECTION)m_pickler).isInlineImage(array.shareBytes(), (int)array.m_imgOffset))
                {
                    resultSet = toResultSetFromImage(array, l, i, m);
                }
                else
                {
                    m_pickler.unlinearize(array.shareBytes(), array.m_imgOffset, array, 1, null);
                    if (array.m_locator != null)
                    {
                        resultSet = toResultSetFromLocator(array.m_locator, l, i, m);
                    }
                    else
                    {
                        DBError.throwSqlException(1);
                    }
                }
            }
            // This check also catches an ARRAY that holds no form at all, since no branch above
            // raises an error for that case.
            if (resultSet == null)
            {
                DBError.check_error(1, "Unable to create array ResultSet");
            }
            return resultSet;
        }

        // Takes the given collection type instead of resolving the name; initPickler is not called
        // here.
        [LineNumberTable(new byte[] {
            160, 111, 235, 59})]
        public ArrayDescriptor(SQLName sqln, OracleTypeCOLLECTION otcollection, java.sql.Connection c)
            : base(sqln, otcollection, c)
        {
        }

        // initPickler reads getName() and m_conn, so it runs after the base constructor.
        [LineNumberTable(new byte[] {
            160, 72, 234, 77, 232, 48})]
        public ArrayDescriptor(SQLName sqln, java.sql.Connection c)
            : base(sqln, c)
        {
            initPickler();
        }

        // Returns the descriptor for a collection type name, reusing one cached on the connection
        // under that name. A new descriptor is created and cached only on a miss, so repeated
        // calls for a cached name on one connection return the same instance.
        [LineNumberTable(new byte[] {
            40, 238, 78, 204, 109, 199, 49, 193, 91, 104,
            237, 77})]
        public static ArrayDescriptor createDescriptor(string str, java.sql.Connection c)
        {
            // A null or empty name, or a null connection, raises an error.
            if (str == null || str.Length == 0 || c == null)
            {
                DBError.check_error(60, "Invalid arguments");
            }
            var sQLName = new SQLName(str, (oracle.jdbc.OracleConnection)c);
            // The cache key is the name that SQLName reports, not the raw argument.
            string name = sQLName.getName();
            // A cached descriptor is cast to ArrayDescriptor, so the name must not be cached for a
            // different descriptor kind.
            var arrayDescriptor = (ArrayDescriptor)((oracle.jdbc.OracleConnection)c).getDescriptor(name);
            if (arrayDescriptor == null)
            {
                // On a miss, the new descriptor resolves its type via initPickler and is stored
                // for later calls on this connection.
                arrayDescriptor = new ArrayDescriptor(sQLName, c);
                ((oracle.jdbc.OracleConnection)c).putDescriptor(name, arrayDescriptor);
            }
            return arrayDescriptor;
        }

        // Appends an indented text description to the buffer. It writes the type name on one line,
        // then either the nested descriptor of a struct, array or opaque element at the next
        // depth, or the element's base name indented one further level. Each depth adds two
        // spaces: depth 1 puts the type name after two spaces and a scalar element name after
        // four. Returns the text of the whole buffer, including anything already in it.
        [LineNumberTable(new byte[] {
            161, 159, 102, 127, 13, 159, 1, 104, 109, 140,
            135, 104, 168, 49, 162, 236, 58, 229, 72, 168,
            49, 162, 236, 59, 226, 71, 168, 49, 162, 236,
            59, 226, 73, 104, 109, 140, 232, 76})]
        internal virtual string descType(StringBuffer result, int depth)
        {
            string indent = "";
            for (int i = 0; i < depth; i++)
            {
                indent = new StringBuffer(indent).append("  ").ToString();
            }
            string innerIndent = indent + "  ";

            result.append(indent);
            result.append(getTypeName());
            result.append("\n");
            int type = getBaseType();
            if (type == 2002 || type == 2008)
            {
                // Element descriptors are looked up by getBaseName, which for these codes is the
                // element's full type name; each one describes itself one level deeper.
                var structDescriptor = StructDescriptor.createDescriptor(getBaseName(), m_conn);
                structDescriptor.descType(result, depth + 1);
            }
            else if (type == 2003)
            {
                var arrayDescriptor = ArrayDescriptor.createDescriptor(getBaseName(), m_conn);
                arrayDescriptor.descType(result, depth + 1);
            }
            else if (type == 2007)
            {
                var opaqueDescriptor = oracle.sql.OpaqueDescriptor.createDescriptor(getBaseName(), m_conn);
                opaqueDescriptor.descType(result, depth + 1);
            }
            else
            {
                result.append(innerIndent);
                result.append(getBaseName());
                result.append("\n");
            }
            return result.ToString();
        }

        // Returns the collection kind from the pickler, to be compared with TYPE_VARRAY or
        // TYPE_NESTED_TABLE. getMaxLength relies on this value.
        public virtual int getArrayType()
        {
            return ((OracleTypeCOLLECTION)m_pickler).getUserCode();
        }

        // The collection's element type drives getBaseType, getBaseName and the Java-to-datum
        // conversion.
        [LineNumberTable(new byte[] {
            167, 104, 241, 76})]
        private oracle.jdbc.oracore.OracleType getElementType()
        {
            return ((OracleTypeCOLLECTION)m_pickler).getElementType();
        }

        // Resolves the named type on the server and installs it as the collection pickler. Any
        // failure ends up as an exception.
        [LineNumberTable(new byte[] {
            167, 43, 178, 113, 113, 255, 4, 59, 226, 71,
            225, 78, 136, 204, 98, 63, 5, 229, 23})]
        private void initPickler()
        {
            OracleTypeADT oracleTypeADT;
            try
            {
                // The type is resolved by name through a generic OracleTypeADT. cleanup returns
                // the concrete type, which is then cast to the collection type.
                oracleTypeADT = new OracleTypeADT(getName(), m_conn);
                oracleTypeADT.init((oracle.jdbc.driver.OracleConnection)m_conn);
                m_pickler = (OracleTypeCOLLECTION)oracleTypeADT.cleanup();
                // The pickler is given a reference back to this descriptor.
                m_pickler.setDescriptor(this);
            }
            catch (SQLException)
            {
                // SQL errors pass through unchanged.
                throw;
            }
            catch (System.Exception ex)
            {
                // Exceptions that do not map to a Java exception are rethrown as they are. The
                // rest are reported as an error that names the unresolved type.
                if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
                {
                    throw;
                }
                DBError.throwSqlException(60, "Unable to resolve type: \"" + getName() + "\"");
            }
        }

        // Allocates a Java array of length i1 whose element class suits type code i2. The numeric
        // codes give BigDecimal, the character codes string, the binary codes byte arrays, the
        // date and time codes Timestamp, the named and collection codes plain object, and the LOB,
        // file and reference codes their datum classes. Elements are left null for the caller to
        // fill. A code not listed raises an error.
        [LineNumberTable(new byte[] {
            164, 207, 98, 255, 160, 173, 75, 103, 165, 103,
            197, 103, 165, 103, 133, 103, 133, 103, 133, 103,
            162, 126, 130, 103, 130, 103, 226, 78, 97, 53,
            229, 78})]
        public static object[] makeJavaArray(int i1, int i2)
        {
            object[] objs = null;
            switch (i2)
            {
                case -13:
                    {
                        objs = new BFILE[i1];
                        break;
                    }
                case -7:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case -6:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case -5:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case -3:
                    {
                        objs = new byte[i1][];
                        break;
                    }
                case -2:
                    {
                        objs = new byte[i1][];
                        break;
                    }
                case 1:
                    {
                        objs = new string[i1];
                        break;
                    }
                case 2:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 3:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 4:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 5:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 6:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 7:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 8:
                    objs = new java.math.BigDecimal[i1];
                    break;
                case 12:
                    {
                        objs = new string[i1];
                        break;
                    }
                case 91:
                    {
                        objs = new java.sql.Timestamp[i1];
                        break;
                    }
                case 92:
                    {
                        objs = new java.sql.Timestamp[i1];
                        break;
                    }
                case 93:
                    {
                        objs = new java.sql.Timestamp[i1];
                        break;
                    }
                case 2002:
                    {
                        objs = new object[i1];
                        break;
                    }
                case 2003:
                    {
                        objs = new object[i1];
                        break;
                    }
                case 2004:
                    {
                        objs = new BLOB[i1];
                        break;
                    }
                case 2005:
                    {
                        objs = new CLOB[i1];
                        break;
                    }
                case 2006:
                    {
                        objs = new REF[i1];
                        break;
                    }
                case 2008:
                    {
                        objs = new object[i1];
                        break;
                    }
                default:
                    {
                        DBError.check_error(1, "makeJavaArray doesn't support type " + i2);
                        break;
                    }
            }
            return objs;
        }

        // Converts a whole Java array to datums, starting at element 1 with count -1.
        [LineNumberTable(new byte[] {
            168, 62, 235, 76})]
        public virtual Datum[] toArray(object obj)
        {
            return toOracleArray(obj, 1L, -1);
        }

        // Reads a slice of a locator-backed collection into a typed Java array. The element count
        // comes from a count query, so the slice size follows the same rule as for cached arrays.
        // Values are read from column 2 of the locator result set and converted with the type map.
        // The count query runs before the element result set is opened.
        [LineNumberTable(new byte[] {
            163, 195, 104, 100, 39, 98, 46, 130, 98,
            132, 13, 226, 70, 109, 108, 101, 50, 142,
            230, 77})]
        private object[] toArrayFromLocator(byte[] barr, long l, int i, Map map)
        {
            int length = toLengthFromLocator(barr);
            // Example: 10 elements with l = 4 and i = 3 give min(7, 3) = 3. With l = 12 the count
            // is -1 and an empty array results.
            int count = (int)((i != -1) ? java.lang.Math.min(length - l + 1L, i) : (length - l + 1L));
            object[] objs;
            if (count <= 0)
            {
                objs = makeJavaArray(0, getBaseType());
            }
            else
            {
                objs = makeJavaArray(count, getBaseType());
                ResultSet resultSet = toResultSetFromLocator(barr, l, i, map);
                int index = 0;
                while (resultSet.next())
                {
                    objs[index] = ((oracle.jdbc.OracleResultSet)resultSet).getObject(2, map);
                    index++;
                }
                resultSet.close();
            }
            return objs;
        }

        [LineNumberTable(new byte[] {
            167, 177, 110})]
        public virtual byte[] toBytes(Datum[] darr)
        {
            // Wraps the datums in a new ARRAY bound to this descriptor and connection, then
            // pickles that ARRAY.
            ARRAY array = new ARRAY(this, m_conn, darr);
            return m_pickler.linearize(array);
        }

        // Converts a one-based slice of datums into Java objects held in a typed array. A negative
        // count is clamped to 0, which gives an empty array. Struct elements are converted with
        // the type map so custom mappings apply, while other elements use toJdbc without a map.
        // Null datums stay null. Example: four datums with l = 2 and i = 10 give min(3, 10) = 3,
        // reading indices 1 to 3.
        [LineNumberTable(new byte[] {
            165, 156, 100, 40, 98, 47, 130, 102,
            141, 141, 98, 132, 110, 241, 61, 232, 61,
            226, 75, 98, 132, 106, 241, 61, 232, 81})]
        private object toJavaArray(Datum[] wds, long l, int i, Map map)
        {
            var count = (int)((i != -1) ? java.lang.Math.min(wds.Length - l + 1L, i) : (wds.Length - l + 1L));
            if (count < 0)
            {
                count = 0;
            }
            object[] objs = makeJavaArray(count, getBaseType());
            if (getBaseType() == 2002)
            {
                for (int index = 0; index < count; index++)
                {
                    var structValue = (STRUCT)wds[(int)l + index - 1];
                    objs[index] = (structValue == null) ? null : structValue.toJdbc(map);
                }
            }
            else
            {
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    objs[index] = (wd == null) ? null : wd.toJdbc();
                }
            }
            return objs;
        }


        // Counts the elements behind a locator. The locator is bound in a temporary ARRAY to a
        // count(*) query over TABLE(CAST(? AS type)), where type is this descriptor's name. Every
        // call runs the query: toLength caches the result, but the locator conversions call this
        // method directly.
        [LineNumberTable(new byte[] {
            165, 46, 110, 135, 162, 98, 130, 102,
            63, 5, 171, 104, 140, 104, 40, 226, 80,
            97, 37, 165, 102, 230, 76})]
        private int toLengthFromLocator(byte[] barr)
        {
            ARRAY array = new ARRAY(this, m_conn, null);
            array.setLocator(barr);
            int i = 0;
            var prepStmt =
                    (oracle.jdbc.OraclePreparedStatement)m_conn.prepareStatement("SELECT count(*) FROM TABLE( CAST(? AS " + getName() + ") )");
            prepStmt.setArray(1, array);
            oracle.jdbc.OracleResultSet rs = (oracle.jdbc.OracleResultSet)prepStmt.executeQuery();
            if (rs.next())
            {
                i = rs.getInt(1);
            }
            else
            {
                // A query that returns no row raises an error.
                DBError.check_error(1, "Fail to access array storage table");
            }
            rs.close();
            prepStmt.close();
            return i;
        }

        // Converts a one-based slice of datums into a primitive array chosen by type: 4 int, 5
        // double, 6 float, 7 long, 8 short. Any other type raises an error. A negative count
        // becomes 0. A null datum leaves its element at the default of zero.
        [LineNumberTable(new byte[] {
            165, 212, 130, 100, 40, 98, 47,
            130, 134, 133, 103, 132, 106, 238,
            61, 232, 69, 226, 56, 229, 74,
            133, 104, 132, 106, 240, 61, 232,
            69, 227, 56, 229, 74, 133, 104,
            132, 106, 239, 61, 232, 69, 227,
            56, 229, 74, 133, 104, 132, 106,
            239, 61, 232, 69, 227, 56, 229,
            74, 133, 104, 132, 106, 239, 61,
            232, 69, 227, 56, 226, 74, 133,
            104, 132, 106, 244, 61, 232, 69,
            227, 56, 226, 88, 231, 77})]
        private object toNumericArray(Datum[] wds, long l, int i, int type)
        {
            object x = null;
            var count = (int)((i != -1) ? java.lang.Math.min(wds.Length - l + 1L, i) : (wds.Length - l + 1L));
            if (count < 0)
            {
                count = 0;
            }
            if (type == 4)
            {
                var intArr = new int[count];
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    if (wd != null)
                    {
                        intArr[index] = wd.intValue();
                    }
                }
                x = intArr;
            }
            else if (type == 5)
            {
                var ds = new double[count];
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    if (wd != null)
                    {
                        ds[index] = wd.doubleValue();
                    }
                }
                x = ds;
            }
            else if (type == 6)
            {
                var fs = new float[count];
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    if (wd != null)
                    {
                        fs[index] = wd.floatValue();
                    }
                }
                x = fs;
            }
            else if (type == 7)
            {
                var ls = new long[count];
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    if (wd != null)
                    {
                        ls[index] = wd.longValue();
                    }
                }
                x = ls;
            }
            else if (type == 8)
            {
                var ss = new short[count];
                for (int index = 0; index < count; index++)
                {
                    Datum wd = wds[(int)l + index - 1];
                    if (wd != null)
                    {
                        // The short case casts each datum to NUMBER for shortValue, so this type
                        // needs NUMBER datums.
                        ss[index] = ((NUMBER)wd).shortValue();
                    }
                }
                x = ss;
            }
            else
            {
                DBError.throwSqlException(23);
            }
            return x;
        }

        // Reads a slice of locator-backed elements into a primitive array chosen by type, with the
        // same selectors as the datum overload. Each value is taken from column 2 of the locator
        // result set. The loops stop when the result set ends or the array is full, so any
        // elements not read stay zero.
        [LineNumberTable(new byte[] {
            166, 61, 130, 168, 42, 161, 98,
            133, 104, 98, 52, 140, 102, 227,
            58, 229, 72, 133, 104, 98, 53,
            140, 102, 227, 58, 229, 72, 133,
            104, 98, 52, 140, 102, 227, 58,
            229, 72, 133, 104, 98, 52, 140,
            102, 227, 58, 229, 72, 133, 104,
            98, 52, 140, 102, 227, 58, 226,
            72, 133, 104, 98, 52, 140, 102,
            227, 58, 226, 86, 231, 77})]
        private object toNumericArrayFromLocator(byte[] barr, long l, int i, int type)
        {
            object x = null;

            // The array is sized to the requested slice, using the same one-based count as
            // elsewhere; a start past the end gives an empty array.
            int length = toLengthFromLocator(barr);
            length = (int)java.lang.Math.max(0L, (i != -1) ? java.lang.Math.min(length - l + 1L, i) : (length - l + 1L));
            ResultSet resultSet = toResultSetFromLocator(barr, l, i, null);
            int index = 0;

            switch (type)
            {
                case 4:
                    {
                        int[] intArr = new int[length];
                        while (resultSet.next() && index < length)
                        {
                            intArr[index++] = ((oracle.jdbc.OracleResultSet)resultSet).getInt(2);
                        }
                        resultSet.close();
                        x = intArr;
                        break;
                    }
                case 5:
                    {
                        var ds = new double[length];
                        while (resultSet.next() && index < length)
                        {
                            ds[index++] = ((oracle.jdbc.OracleResultSet)resultSet).getDouble(2);
                        }
                        resultSet.close();
                        x = ds;
                        break;
                    }
                case 6:
                    {
                        var fs = new float[length];
                        while (resultSet.next() && index < length)
                        {
                            fs[index++] = ((oracle.jdbc.OracleResultSet)resultSet).getFloat(2);
                        }
                        resultSet.close();
                        x = fs;
                        break;
                    }
                case 7:
                    {
                        var ls = new long[length];
                        while (resultSet.next() && index < length)
                        {
                            ls[index++] = ((oracle.jdbc.OracleResultSet)resultSet).getLong(2);
                        }
                        resultSet.close();
                        x = ls;
                        break;
                    }
                case 8:
                    {
                        var ss = new short[length];
                        while (resultSet.next() && index < length)
                        {
                            ss[index++] = ((oracle.jdbc.OracleResultSet)resultSet).getShort(2);
                        }
                        resultSet.close();
                        x = ss;
                        break;
                    }
                default:
                    {
                        DBError.throwSqlException(23);
                        break;
                    }
            }
            return x;
        }

        // Works like toArrayFromLocator, but keeps each element as the Datum that getOracleObject
        // returns for column 2 instead of converting it to a Java object. The type map is passed
        // only to the result set.
        [LineNumberTable(new byte[] {
            163, 145, 104, 100, 39, 98, 46, 162,
            130, 132, 7, 226, 70, 103, 108, 101,
            48, 142, 230, 77})]
        private Datum[] toOracleArrayFromLocator(byte[] barr, long l, int i, Map map)
        {
            int length = toLengthFromLocator(barr);
            var count = (int)((i != -1) ? java.lang.Math.min(length - l + 1L, i) : (length - l + 1L));
            Datum[] wds;
            // A start past the end gives an empty Datum array without opening the element result
            // set.
            if (count <= 0)
            {
                wds = new Datum[0];
            }
            else
            {
                wds = new Datum[count];
                ResultSet resultSet = toResultSetFromLocator(barr, l, i, map);
                int index = 0;
                while (resultSet.next())
                {
                    wds[index] = ((oracle.jdbc.OracleResultSet)resultSet).getOracleObject(2);
                    index++;
                }
                resultSet.close();
            }
            return wds;
        }

        // Wraps the datums in an ArrayDataResultSet that starts at l. A count of -1 is replaced by
        // the full length of the datum array; any other count is passed on as given.
        [LineNumberTable(new byte[] {
            164, 91, 98, 100, 60, 162, 251, 76})]
        public virtual ResultSet toResultSet(Datum[] darr, long l, int i, Map m)
        {
            ArrayDataResultSet arrayDataResultSet;
            if (i == -1)
            {
                arrayDataResultSet = new ArrayDataResultSet((oracle.jdbc.driver.OracleConnection)m_conn, darr, l, darr.Length, m);
            }
            else
            {
                arrayDataResultSet = new ArrayDataResultSet((oracle.jdbc.driver.OracleConnection)m_conn, darr, l, i, m);
            }
            return arrayDataResultSet;
        }

        // Builds a result set that reads elements straight from the ARRAY's byte image.
        // toResultSet(ARRAY, ...) uses it only when the image is inline.
        [LineNumberTable(new byte[] { 164, 171, 101, 48, 230, 77 })]
        public virtual ResultSet toResultSetFromImage(ARRAY array, long l, int i, Map m)
        {
            return new ArrayDataResultSet((oracle.jdbc.driver.OracleConnection)m_conn, array, l, i, m);
        }

        // Builds a result set that fetches the elements behind a locator from the server; the
        // locator conversions read their values from its column 2.
        [LineNumberTable(new byte[] { 164, 138, 49, 230, 77 })]
        public virtual ResultSet toResultSetFromLocator(byte[] barr, long l, int i, Map m)
        {
            return new ArrayLocatorResultSet((oracle.jdbc.driver.OracleConnection)m_conn, this, barr, l, i, m);
        }

        // Resolves the collection type by name through initPickler once the base constructor has
        // run.
        [LineNumberTable(new byte[] { 97, 234, 77, 232, 48 })]
        public ArrayDescriptor(string str, java.sql.Connection c)
            : base(str, c)
        {
            initPickler();
        }

        // Takes the collection type as given; initPickler is not called.
        [LineNumberTable(new byte[] {
            160, 138, 234, 60})]
        public ArrayDescriptor(oracle.jdbc.oracore.OracleTypeCOLLECTION otcollection, java.sql.Connection c)
            : base(otcollection, c)
        {
        }

        // Describes this type from depth 0 into a fresh buffer and returns the text.
        [LineNumberTable(new byte[] {
            161, 129, 98, 102, 233, 76})]
        public virtual string descType()
        {
            var stringBuffer = new StringBuffer();
            return descType(stringBuffer, 0);
        }

        // Chooses how elements of the ARRAY are cached. It returns CACHE_LAST by default and
        // CACHE_ALL when auto indexing is on and the access direction is 2 or 3. CACHE_NONE is
        // never returned here.
        [LineNumberTable(new byte[] {
            168, 181, 98, 104, 105, 105, 226, 77})]
        public static int getCacheStyle(ARRAY array)
        {
            var i = 2;
            if (array.getAutoIndexing())
            {
                if (array.getAccessDirection() == 2 || array.getAccessDirection() == 3)
                {
                    i = 1;
                }
            }
            return i;
        }

        // Only varrays, whose kind equals TYPE_VARRAY, report a maximum length from the pickler.
        // Nested tables and other kinds return 0.
        [LineNumberTable(new byte[] {
            161, 95, 105, 48, 98, 34, 225, 77})]
        public virtual long getMaxLength()
        {
            return (getArrayType() != 3) ? 0L : ((OracleTypeCOLLECTION)m_pickler).getMaxLength();
        }

        // Exposes the pickler as the collection type object it was created as.
        [LineNumberTable(410)]
        public virtual oracle.jdbc.oracore.OracleTypeCOLLECTION getOracleTypeCOLLECTION()
        {
            return (oracle.jdbc.oracore.OracleTypeCOLLECTION)this.m_pickler;
        }

        // Always reports 2003, the code descType uses to recurse into an ArrayDescriptor for a
        // nested collection.
        [IKVM.Attributes.Throws(new string[] {
            "java.sql.SQLException"})]
        public override int getTypeCode()
        {
            return 2003;
        }

        // Counts the elements of a pickled image by wrapping it in a new ARRAY and calling
        // toLength, which unlinearizes the image and may query the server.
        [LineNumberTable(new byte[] {
            167, 241, 110, 232, 76})]
        public virtual int length(byte[] barr)
        {
            ARRAY array = new ARRAY(this, m_conn, barr);
            return toLength(array);
        }

        // Java serialization hook that reads nothing. Together with writeObject, it means this
        // class puts no state of its own into a Java serialization stream.
        [IKVM.Attributes.Throws(new string[] {
            "java.io.IOException",
            "java.lang.ClassNotFoundException"})]
        private void readObject(ObjectInputStream objectinputstream)
        {
        }

        // Unpickles a whole image into datums without caching them on the temporary ARRAY. A null
        // image yields null.
        [LineNumberTable(new byte[] {
            168, 21, 98, 131, 110, 236, 77})]
        public virtual Datum[] toArray(byte[] barr)
        {
            Datum[] wds = null;
            if (barr != null)
            {
                ARRAY array = new ARRAY(this, m_conn, barr);
                wds = toOracleArray(array, 1L, -1, false);
            }
            return wds;
        }

        // Converts Java objects to datums, then pickles them in a new ARRAY, so each call builds
        // fresh datums and bytes.
        [LineNumberTable(new byte[] {
            167, 206, 104, 232, 76})]
        public virtual byte[] toBytes(object[] objarr)
        {
            Datum[] wds = toArray(objarr);
            return toBytes(wds);
        }

        // Unlinearizes the image with no target ARRAY and casts the returned value to ARRAY. It
        // then builds a result set over the requested slice without caching forms. A null image
        // yields null.
        [LineNumberTable(new byte[] {
            168, 144, 98, 163, 49, 134, 237, 77})]
        public virtual ResultSet toResultSet(byte[] barr, long l, int i, Map m)
        {
            ResultSet resultSet = null;
            if (barr != null)
            {
                ARRAY array = (ARRAY)m_pickler.unlinearize(barr, 0L, null, 1, null);
                resultSet = toResultSet(array, l, i, m, false);
            }
            return resultSet;
        }

        // Behaves like the overload above for the whole collection, with a start of 1 and a count
        // of -1.
        [LineNumberTable(new byte[] {
            168, 98, 98, 163, 49, 134, 237, 77})]
        public virtual ResultSet toResultSet(byte[] barr, Map m)
        {
            ResultSet resultSet = null;
            if (barr != null)
            {
                ARRAY array = (ARRAY)m_pickler.unlinearize(barr, 0L, null, 1, null);
                resultSet = toResultSet(array, 1L, -1, m, false);
            }
            return resultSet;
        }

        // Writes nothing; see readObject.
        [IKVM.Attributes.Throws(new string[] {
            "java.io.IOException"})]
        private void writeObject(ObjectOutputStream objectoutputstream)
        {
        }

        // Constructor for .NET serialization. It only forwards to the base constructor and is
        // hidden from Java callers.
        [IKVM.Attributes.HideFromJava]
        protected ArrayDescriptor(System.Runtime.Serialization.SerializationInfo info, 
                System.Runtime.Serialization.StreamingContext context)
            : base(info, context){
        }

        // Collection kinds that getArrayType can return; getMaxLength checks for TYPE_VARRAY.
        public const int TYPE_VARRAY = 3;
        public const int TYPE_NESTED_TABLE = 2;
        // Caching styles; getCacheStyle returns only CACHE_ALL or CACHE_LAST.
        public const int CACHE_NONE = 0;
        public const int CACHE_ALL = 1;
        public const int CACHE_LAST = 2;
        // Java serialization version identifier for this class.
        internal const long serialVersionUID = 3838105394346513809L;
    }
}
