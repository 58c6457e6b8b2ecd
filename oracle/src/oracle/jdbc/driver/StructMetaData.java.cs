/*
 * Presents the attributes of a structured object type through the JDBC result-set metadata
 * interface, so each attribute looks like a column. The constructor takes a struct descriptor,
 * gets its object type from it, and copies that type's attribute type array; everything later
 * reads from those three fields. Most per-column methods first turn the caller's 1-based number
 * into a 0-based array index through getValidColumnIndex, then ask the matching attribute type,
 * the object type or the descriptor. The name and class-name methods start from getColumnType, so
 * a bad column number fails there before any mapping runs. Several flag methods return fixed
 * answers for any number, without checking it.
 */
using System;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;
using oracle.jdbc.oracore;
using System.Runtime.CompilerServices;

namespace oracle.jdbc.driver
{
    /// <summary>
    /// Describes the attributes of a structured object type as if they were result-set columns.
    /// Public column indexes are 1-based; the attribute type array is 0-based.
    /// </summary>
    [Implements(new string[]
	{
		"oracle.jdbc.internal.StructMetaData"
	})]
    public class StructMetaData : java.lang.Object, oracle.jdbc.@internal.StructMetaData, oracle.jdbc.StructMetaData, oracle.jdbc.OracleResultSetMetaData, java.sql.ResultSetMetaData, java.sql.Wrapper
    {
        // The descriptor this metadata was built from; it supplies the local attribute count and
        // the Java attribute names.
        internal oracle.sql.StructDescriptor m_desc;

        // The object type taken from the descriptor; it supplies attribute names and the attribute
        // type array.
        internal OracleTypeADT m_otype;

        // One type entry per attribute, in attribute order; its length is the column count and the
        // upper bound for every index check.
        internal OracleType[] m_types;

        // The assignments must run in this order, because the attribute array comes from the
        // object type and the object type comes from the descriptor.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 164, 232, 78, 99, 97, 37, 165, 
			103, 108, 241, 44
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public StructMetaData(oracle.sql.StructDescriptor sd)
        {
            // check_error is expected to throw here; if it returns, the next line dereferences
            // null.
            if (sd == null)
            {
                // Error 1 carries a message naming the null descriptor.
                DBError.check_error(1, "illegal operation: descriptor is null");
            }
            this.m_desc = sd;
            // The object type is read once here and kept, so each later name lookup goes to this
            // same object.
            this.m_otype = sd.getOracleTypeADT();
            // The attribute types are captured once; later changes to the type are not seen by
            // this object.
            this.m_types = this.m_otype.getAttrTypes();
        }

        [LineNumberTable(64)]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getColumnCount()
        {
            // The count includes inherited attributes as well as local ones; isInherited relies on
            // this when it subtracts the local count.
            return this.m_types.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 129, 104
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getColumnName(int i)
        {
            // The converted index is thrown away; the call is made only so an out-of-range number
            // raises error 3.
            this.getValidColumnIndex(i);
            // Passes the caller's 1-based index unchanged after validation, unlike the other
            // accessors, which pass the 0-based index.
            return this.m_otype.getAttributeName(i);
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 246, 104
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getColumnType(int i)
        {
            int column = this.getValidColumnIndex(i);
            // Column 1 reads the type code of m_types[0], column 2 reads m_types[1], and so on.
            return this.m_types[column].getTypeCode();
        }

        [LineNumberTable(722), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getLocalColumnCount()
        {
            // The local count comes from the descriptor, not from m_types, so it can differ from
            // getColumnCount; isInherited compares the two.
            return this.m_desc.getLocalAttributeCount();
        }

        // Turns a 1-based column number into a 0-based array index; 0, negatives and values past
        // the attribute count raise error 3.
        [LineNumberTable(new byte[]
		{
			162, 190, 100, 110, 97, 37, 229, 79
		})]
        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        private int getValidColumnIndex(int index)
        {
            // With three attributes, column 1 becomes index 0 and column 3 becomes index 2, which
            // is in range; column 4 becomes 3 and column 0 becomes -1, and both fail the check
            // below.
            int column = index - 1;
            if (column < 0 || column >= this.m_types.Length)
            {
                // Error 3 is tagged with this method's name so the failing check can be told apart
                // from other error 3 sources.
                DBError.check_error(3, "getValidColumnIndex");
            }
            return column;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162, 148, 232, 79
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getAttributeJavaName(int i)
        {
            // The descriptor receives the 0-based index.
            int column = this.getValidColumnIndex(i);
            // Unlike getColumnName, which passes the 1-based number, this passes the converted
            // 0-based index.
            return this.m_desc.getAttributeJavaName(column);
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getCatalogName(int i)
        {
            // Attributes belong to no catalog, so this is null for any number, valid or not, with
            // no index check.
            return null;
        }

        // Maps the JDBC type code to the class name a value of that column is read as; codes not
        // listed, including 1111 and -104, give null.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161, 160, 232, 79, 223, 160, 144, 166, 
			230, 70, 166, 166, 230, 73, 134, 134, 
			166, 166, 166, 198, 166, 166, 166, 198
		}), Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getColumnClassName(int i)
        {
            // getColumnType checks the index first, so an invalid column raises error 3 before any
            // code is mapped.
            int columnType = this.getColumnType(i);
            int typeCode = columnType;
            string result;
            // Each nested test handles one code. For example, -103 fails this first test and gives
            // oracle.sql.INTERVALYM, while -101 passes two tests and gives oracle.sql.TIMESTAMPTZ.
            if (typeCode != -103)
            {
                if (typeCode != -102)
                {
                    if (typeCode != -101)
                    {
                        if (typeCode != -13)
                        {
                            // Only -2 reaches here after the switch falls past; that code maps to
                            // byte[].
                            if (typeCode != -2)
                            {
                                // The switch groups codes: 1 and 12 are both read as strings, and
                                // 2, 3, 6 and 8 are all read as BigDecimal.
                                switch (typeCode)
                                {
                                    case 1:
                                    case 12:
                                        result = "java.lang.String";
                                        return result;
                                    case 2:
                                    case 3:
                                    case 6:
                                    case 8:
                                        result = "java.math.BigDecimal";
                                        return result;
                                    default:
                                        // Codes not caught by the switch cases are tested one by
                                        // one here; for example 2004 passes the 91, 93, 1111, 2002
                                        // and 2003 tests and gives oracle.sql.BLOB.
                                        if (typeCode != 91)
                                        {
                                            if (typeCode != 93)
                                            {
                                                // Code 1111 is tested on its own but still gives
                                                // null, the same as an unlisted code.
                                                if (typeCode != 1111)
                                                {
                                                    if (typeCode != 2002)
                                                    {
                                                        if (typeCode != 2003)
                                                        {
                                                            if (typeCode != 2004)
                                                            {
                                                                if (typeCode != 2005)
                                                                {
                                                                    if (typeCode != 2006)
                                                                    {
                                                                        if (typeCode != 2007)
                                                                        {
                                                                            // Both 2008 and 2002 end up as oracle.sql.STRUCT, so
                                                                            // this method cannot tell them apart.
                                                                            if (typeCode != 2008)
                                                                            {
                                                                                result = null;
                                                                            }
                                                                            else
                                                                            {
                                                                                result = "oracle.sql.STRUCT";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            result = "oracle.sql.OPAQUE";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        result = "oracle.sql.REF";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    result = "oracle.sql.CLOB";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                result = "oracle.sql.BLOB";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result = "oracle.sql.ARRAY";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        result = "oracle.sql.STRUCT";
                                                    }
                                                }
                                                else
                                                {
                                                    result = null;
                                                }
                                            }
                                            else
                                            {
                                                result = "oracle.sql.TIMESTAMP";
                                            }
                                        }
                                        else
                                        {
                                            result = "java.sql.Timestamp";
                                        }
                                        // Every code handled inside the switch returns here; only
                                        // -2 leaves the switch and reaches the byte[] assignment
                                        // below.
                                        return result;
                                }
                            }
                            result = "byte[]";
                        }
                        else
                        {
                            result = "oracle.sql.BFILE";
                        }
                    }
                    else
                    {
                        result = "oracle.sql.TIMESTAMPTZ";
                    }
                }
                else
                {
                    result = "oracle.sql.TIMESTAMPLTZ";
                }
            }
            else
            {
                result = "oracle.sql.INTERVALYM";
            }
            // Returns the value set in the outer branches, which cover -103, -102, -101, -13 and
            // -2.
            return result;
        }

        // Only character and raw attributes have a length; every other type reports 0.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 82, 136, 111, 117, 111, 117
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getColumnDisplaySize(int i)
        {
            // A character attribute declared with length 20 reports 20, and so does a raw
            // attribute of length 20; a number attribute reports 0.
            int column = this.getValidColumnIndex(i);
            int result;
            // The CHAR test comes first, so an attribute type that passed both tests would report
            // the CHAR length.
            if (this.m_types[column] is OracleTypeCHAR)
            {
                result = ((OracleTypeCHAR)this.m_types[column]).getLength();
            }
            else
            {
                if (this.m_types[column] is OracleTypeRAW)
                {
                    result = ((OracleTypeRAW)this.m_types[column]).getLength();
                }
                else
                {
                    // Zero means no fixed length is reported; it does not mean the attribute is
                    // empty.
                    result = 0;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(219), Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getColumnLabel(int i)
        {
            // The label is always the attribute name, so it has the same index handling and errors
            // as getColumnName.
            return this.getColumnName(i);
        }

        // Object, collection, opaque and 2008 types use the attribute type's full name; ref types
        // prefix it with "REF ". Those casts assume the attribute object matches its code.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161, 16, 104, 232, 79, 191, 160, 167, 
			166, 166, 166, 166, 166, 166, 166, 166, 
			166, 166, 134, 134, 166, 166, 166, 230, 
			70, 181, 223, 10
		}), Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getColumnTypeName(int i)
        {
            // getColumnType has already checked the number; the second check gives the 0-based
            // index the casts below need.
            int columnType = this.getColumnType(i);
            int index = this.getValidColumnIndex(i);
            switch (columnType)
            {
                // Unlike getColumnClassName, code -104 gets a name here, INTERVALDS.
                case -104:
                    return "INTERVALDS";
                case -103:
                    return "INTERVALYM";
                case -102:
                    return "TIMESTAMPLTZ";
                case -101:
                    return "TIMESTAMPTZ";
                case -13:
                    return "BFILE";
                case -2:
                    return "RAW";
                case 1:
                    return "CHAR";
                case 2:
                    return "NUMBER";
                case 3:
                    return "DECIMAL";
                case 6:
                    return "FLOAT";
                case 8:
                    return "DOUBLE";
                // Code 12 is kept apart as VARCHAR here, while getOracleColumnClassName reports it
                // as CHAR.
                case 12:
                    return "VARCHAR";
                case 91:
                    return "DATE";
                case 93:
                    return "TIMESTAMP";
                case 2002:
                case 2003:
                case 2007:
                case 2008:
                    // These four codes use the attribute type's full name, so two attributes of
                    // different object types give different names.
                    return ((OracleTypeADT)this.m_types[index]).getFullName();
                case 2004:
                    return "BLOB";
                case 2005:
                    return "CLOB";
                case 2006:
                    // An attribute whose target type has full name T gives "REF T".
                    return new java.lang.StringBuffer("REF ").append(((OracleTypeREF)this.m_types[index]).getFullName()).toString();
                default:
                    // Code 1111 and any other unlisted code give null.
                    return null;
            }
        }

        // Like getColumnClassName, but gives the driver's type label; character codes collapse to
        // CHAR and numeric ones to NUMBER, and -104 is handled here.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162, 0, 232, 79, 223, 160, 161, 166, 
			230, 70, 166, 166, 134, 166, 134, 134, 
			166, 166, 166, 166, 166, 166, 166, 166, 
			198
		}), Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getOracleColumnClassName(int i)
        {
            // As in getColumnClassName, the index is checked through getColumnType before any
            // mapping.
            int columnType = this.getColumnType(i);
            int typeCode = columnType;
            string result;
            // -104 is the first test here, so interval day-to-second attributes get INTERVALDS
            // instead of null.
            if (typeCode != -104)
            {
                if (typeCode != -103)
                {
                    if (typeCode != -102)
                    {
                        if (typeCode != -101)
                        {
                            if (typeCode != -13)
                            {
                                if (typeCode != -2)
                                {
                                    switch (typeCode)
                                    {
                                        case 1:
                                        case 12:
                                            // Code 12 collapses to CHAR, unlike getColumnTypeName,
                                            // which keeps VARCHAR.
                                            result = "CHAR";
                                            return result;
                                        case 2:
                                        case 3:
                                        case 6:
                                        case 8:
                                            // DECIMAL, FLOAT and DOUBLE codes are all reported as
                                            // NUMBER.
                                            result = "NUMBER";
                                            return result;
                                        default:
                                            if (typeCode != 91)
                                            {
                                                if (typeCode != 93)
                                                {
                                                    // Code 1111 is tested but still gives null, like an
                                                    // unknown code.
                                                    if (typeCode != 1111)
                                                    {
                                                        if (typeCode != 2002)
                                                        {
                                                            if (typeCode != 2003)
                                                            {
                                                                if (typeCode != 2004)
                                                                {
                                                                    if (typeCode != 2005)
                                                                    {
                                                                        if (typeCode != 2006)
                                                                        {
                                                                            if (typeCode != 2007)
                                                                            {
                                                                                if (typeCode != 2008)
                                                                                {
                                                                                    result = null;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Code 2008 gets its own label, JAVA_STRUCT, while
                                                                                    // 2002 gives STRUCT.
                                                                                    result = "JAVA_STRUCT";
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                result = "OPAQUE";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            result = "REF";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        result = "CLOB";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    result = "BLOB";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                result = "ARRAY";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result = "STRUCT";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        result = null;
                                                    }
                                                }
                                                else
                                                {
                                                    result = "TIMESTAMP";
                                                }
                                            }
                                            else
                                            {
                                                result = "DATE";
                                            }
                                            return result;
                                    }
                                }
                                // Only code -2 gets here, after the switch falls out for it.
                                result = "RAW";
                            }
                            else
                            {
                                result = "BFILE";
                            }
                        }
                        else
                        {
                            result = "TIMESTAMPTZ";
                        }
                    }
                    else
                    {
                        result = "TIMESTAMPLTZ";
                    }
                }
                else
                {
                    result = "INTERVALYM";
                }
            }
            else
            {
                result = "INTERVALDS";
            }
            // Returns the label chosen in the outer branches, which cover -104, -103, -102, -101,
            // -13 and -2.
            return result;
        }

        [LineNumberTable(new byte[]
		{
			160, 174, 136
		})]
        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getPrecision(int i)
        {
            int column = this.getValidColumnIndex(i);
            // Precision comes from the attribute's own type object, after the index check.
            return this.m_types[column].getPrecision();
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 193, 136
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int getScale(int i)
        {
            int column = this.getValidColumnIndex(i);
            // Scale is read the same way, from the attribute type at the 0-based index.
            return this.m_types[column].getScale();
        }

        [LineNumberTable(new byte[]
		{
			160, 154, 104, 111, 117
		})]
        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getSchemaName(int i)
        {
            int column = this.getValidColumnIndex(i);
            string result;
            // Only object-type attributes have a schema, taken from their type object.
            if (this.m_types[column] is OracleTypeADT)
            {
                result = ((OracleTypeADT)this.m_types[column]).getSchemaName();
            }
            else
            {
                // Non-object attributes report an empty schema rather than null.
                result = "";
            }
            return result;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual string getTableName(int i)
        {
            // Attributes have no table, so this is null for any number, with no index check.
            return null;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isAutoIncrement(int i)
        {
            // Fixed false for any number; the index is not checked.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			89, 104
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isCaseSensitive(int i)
        {
            int column = this.getValidColumnIndex(i);
            // Only character attributes count as case sensitive; raw, number and object attributes
            // give false.
            return this.m_types[column] is OracleTypeCHAR;
        }

        // Reports true for every NUMBER or FLOAT attribute, not just money values.
        [LineNumberTable(new byte[]
		{
			69, 104, 111, 47
		})]
        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isCurrency(int i)
        {
            int column = this.getValidColumnIndex(i);
            int isNumber;
            // The result is true when the attribute type is either the number type or the float
            // type; every other type gives false.
            if (!(this.m_types[column] is OracleTypeNUMBER) && !(this.m_types[column] is OracleTypeFLOAT))
            {
                isNumber = 0;
                return isNumber != 0;
            }
            isNumber = 1;
            return isNumber != 0;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isDefinitelyWritable(int i)
        {
            // Fixed false, and an out-of-range number also gets false rather than an error.
            return false;
        }

        // Inherited attributes come first: with 5 attributes, 2 of them local, indexes 1..3 are
        // inherited and 4..5 are not. The index is not validated, so 0 or negatives count as
        // inherited.
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(748)]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isInherited(int i)
        {
            int inherited;
            // Both counts are read on each call, the local one from the descriptor, so this
            // depends on the descriptor and the captured array agreeing.
            if (i > this.getColumnCount() - this.getLocalColumnCount())
            {
                inherited = 0;
            }
            else
            {
                inherited = 1;
            }
            return inherited != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			162, 225, 104
		})]
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isNCHAR(int i)
        {
            int column = this.getValidColumnIndex(i);
            // The national-character flag comes from the attribute type after the index check.
            return this.m_types[column].isNCHAR();
        }

        // Always reports 1, so every attribute is treated as nullable.
        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual int isNullable(int i)
        {
            return 1;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isReadOnly(int i)
        {
            // Fixed false for any number, with no index check.
            return false;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isSearchable(int i)
        {
            // Fixed false; attributes are never reported as searchable, and the number is not
            // checked.
            return false;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isSigned(int i)
        {
            // Fixed true for every column, including character and object attributes, and for
            // out-of-range numbers too.
            return true;
        }

        [Throws(new string[] { "java.sql.SQLException" })]
        public virtual bool isWritable(int i)
        {
            // Fixed false; this and isDefinitelyWritable agree, and both are consistent with
            // isReadOnly also returning false only in that none of them checks the index.
            return false;
        }

        // Wrapper calls throw AbstractMethodError on this type.
        [HideFromJava]
        object java.sql.Wrapper.unwrap(java.lang.Class iface)
        {
            throw new java.lang.AbstractMethodError("oracle.jdbc.driver.StructMetaData.unwrap(Ljava.lang.Class;)Ljava.lang.Object;");
        }

        [HideFromJava]
        bool java.sql.Wrapper.isWrapperFor(java.lang.Class iface)
        {
            // The error message names the member and its signature, which shows which wrapper call
            // reached this type.
            throw new java.lang.AbstractMethodError("oracle.jdbc.driver.StructMetaData.isWrapperFor(Ljava.lang.Class;)Z");
        }
    }
}
