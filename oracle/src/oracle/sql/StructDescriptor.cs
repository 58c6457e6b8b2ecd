/*
 * Describes one database object (struct) type and converts its values between three forms: the
 * packed byte image, an array of Datum values and an array of plain Java objects. Descriptors are
 * cached per connection by type name, and each one owns an OracleTypeADT pickler that knows the
 * attribute types and does the packing and unpacking. Type facts such as instantiability,
 * supertype, local attribute count, subtypes and Java attribute names are read from dictionary
 * views on first use and kept in non-serialized fields. The STRUCT passed to the conversion
 * methods caches whichever forms have been built, and the boolean flag on the internal converters
 * decides whether those cached forms are kept or cleared.
 */
using java.io;
using java.lang;
using java.sql;
using java.util;
using oracle.jdbc.driver;
using oracle.jdbc.oracore;
using oracle.jdbc.dbaccess;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
namespace oracle.sql
{
	[Implements(new string[] { "java.io.Serializable" })]
	[System.Serializable]
    public partial class StructDescriptor : TypeDescriptor, java.io.Serializable.__Interface
	{
        // Compile-time constants; DEBUG is false and guards nothing shown here.
        internal const bool DEBUG = false;
        internal const long serialVersionUID = 1013921343538311063L;
        [System.NonSerialized]
        internal Boolean m_isInstanciable;
        [System.NonSerialized]
        internal string m_supertype;
        [System.NonSerialized]
        internal int m_numLocalAttrs;
        [System.NonSerialized]
        internal string[] m_subtypes;
        [System.NonSerialized]
        internal string[] m_attrJavaNames;
        [LineNumberTable(new byte[] 
        { 160, 104, 235, 159, 121, 103, 103, 103, 103, 231, 160, 126})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructDescriptor(SQLName sqln, OracleTypeADT otadt, Connection c)
            : base(sqln, otadt, c)
        {
            // All five caches start in their not-loaded state, so each getter fetches its metadata
            // lazily on first call.
            this.m_isInstanciable = null;
            this.m_supertype = null;
            this.m_numLocalAttrs = -1;
            this.m_subtypes = null;
            this.m_attrJavaNames = null;
        }
        [LineNumberTable(new byte[] 
        { 61, 238,  78, 172, 109, 199,  49, 193, 
        131, 104, 237,  77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StructDescriptor createDescriptor(string str, Connection c)
        {
            // A null or empty name, or a null connection, is rejected with error 60 before any
            // lookup.
            if (
                (((str == null) || java.lang.String.instancehelper_length(str) == 0)) || (c == null)
                )
            {
                DBError.check_error(60, "Invalid arguments");
            }
            SQLName sQLName = new SQLName(str, (oracle.jdbc.OracleConnection)c);
            string name = sQLName.getName();
            // The connection's descriptor cache is keyed by the resolved name from SQLName, so
            // different spellings of one type share a single descriptor.
            StructDescriptor structDescriptor = (StructDescriptor)((oracle.jdbc.OracleConnection)c).getDescriptor(name);
            // if descriptor does not exist
            if (structDescriptor == null)
            {
                // create and cache it.
                structDescriptor = new StructDescriptor(sQLName, c);
                ((oracle.jdbc.OracleConnection)c).putDescriptor(name, structDescriptor);
            }
            // Every later call with the same resolved name on this connection returns this same
            // cached instance.
            return structDescriptor;
        }
        [LineNumberTable(new byte[] 
        { 165, 187, 102, 127,  13, 159,   1, 104, 
        109, 108, 104, 127,   7, 127,   7, 127,   7, 
        140, 103, 104, 136, 140, 105, 169, 106,  38, 
        37, 194, 236,  57, 229,  73, 169, 106,  38,  
        37, 194, 236,  58, 226,  72, 169, 106,  38,  
        37, 194, 236,  58, 226,  74, 104, 113, 236,  
        31, 239, 100, 232,  76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual string descType(StringBuffer stringBuffer, int i)
        {
            // Indentation is two spaces per nesting level. For example, i = 2 gives a 4-space
            // prefix for the type line and 6 spaces for its plain attributes.
            string str1 = "";
            for (int index = 0; index < i; ++index)
                str1 = new StringBuffer().append(str1).append("  ").toString();
            // str2 indents this type's leaf attributes one level deeper than its own header.
            string str2 = new StringBuffer().append(str1).append("  ").toString();
            stringBuffer.append(str1);
            stringBuffer.append(this.getTypeName());
            stringBuffer.append("\n");
            stringBuffer.append(str1);
            stringBuffer.append(new StringBuffer().append("Subtype=").append(this.getOracleTypeADT().isSubType()).toString());
            stringBuffer.append(new StringBuffer().append(" JavaObject=").append(this.getOracleTypeADT().isJavaObject()).toString());
            stringBuffer.append(new StringBuffer().append(" FinalType=").append(this.getOracleTypeADT().isFinalType()).toString());
            stringBuffer.append("\n");
            // Attributes are walked through StructMetaData using 1-based column indexes, the
            // reason for index + 1 below.
            ResultSetMetaData resultSetMetaData = this.getMetaData();
            int i1 = resultSetMetaData.getColumnCount();
            for (int index = 0; index < i1; ++index)
            {
                int i2 = resultSetMetaData.getColumnType(index + 1);
                // Codes 2002 and 2008 are both handled by nesting a StructDescriptor, 2003 an
                // ArrayDescriptor and 2007 an OpaqueDescriptor. Each nested type is described
                // recursively into the same buffer at depth i + 1.
                if (i2 == 2002 || i2 == 2008)
                {
                    StructDescriptor structDescriptor = StructDescriptor.createDescriptor(resultSetMetaData.getColumnTypeName(index + 1), this.m_conn);
                    // The string returned by the nested call is ignored, because the text goes
                    // into the shared buffer.
                    structDescriptor.descType(stringBuffer, i + 1);
                }
                else if (i2 == 2003)
                {
                    ArrayDescriptor arrayDescriptor = ArrayDescriptor.createDescriptor(resultSetMetaData.getColumnTypeName(index + 1), this.m_conn);
                    arrayDescriptor.descType(stringBuffer, i + 1);
                }
                else if (i2 == 2007)
                {
                    OpaqueDescriptor opaqueDescriptor = OpaqueDescriptor.createDescriptor(resultSetMetaData.getColumnTypeName(index + 1), this.m_conn);
                    opaqueDescriptor.descType(stringBuffer, i + 1);
                }
                else
                {
                    // Any other type code prints just the attribute's type name, indented one
                    // level.
                    stringBuffer.append(str2);
                    stringBuffer.append(resultSetMetaData.getColumnTypeName(index + 1));
                    stringBuffer.append("\n");
                }
            }
            // Returns everything in the buffer, which includes any text the caller had placed
            // there before.
            return stringBuffer.toString();
        }
        [LineNumberTable(new byte[] 
        { 160,  77, 234, 159, 148, 103, 103, 103, 
        103, 231, 160, 117, 232,  48})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructDescriptor(SQLName sqln, Connection c)
            : base(sqln, c)
        {
            this.m_isInstanciable = null;
            this.m_supertype = null;
            this.m_numLocalAttrs = -1;
            this.m_subtypes = null;
            this.m_attrJavaNames = null;
            // Constructors that start from a name must build and initialise the pickler
            // themselves. The ones that receive an OracleTypeADT do not call initPickler.
            this.initPickler();
        }

        [LineNumberTable(new byte[] { 162, 67, 241, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private OracleType[] getFieldTypes()
        {
            // The attribute types come straight from the pickler. Their order and count define the
            // layout that toOracleArray and getLength rely on.
            return ((OracleTypeADT)this.m_pickler).getAttrTypes();
        }

        [LineNumberTable(new byte[] { 165, 50, 243, 76 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getJavaObjectClassName(Connection c, StructDescriptor sd)
        {
            // Looks up the class using the descriptor's schema and type name.
            return StructDescriptor.getJavaObjectClassName(c, sd.getSchemaName(), sd.getTypeName());
        }

        [LineNumberTable(new byte[] { 162, 243, 231, 76 })]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResultSetMetaData getMetaData()
        {
            // A new metadata view is created on every call, with nothing cached.
            return new StructMetaData(this);
        }

        [LineNumberTable(new byte[] { 162, 46, 108 })]
        public virtual OracleTypeADT getOracleTypeADT()
        {
            // The cast assumes m_pickler is an OracleTypeADT, which initPickler ensures for the
            // name-based constructors.
            return (OracleTypeADT)this.m_pickler;
        }

        [LineNumberTable(new byte[] { 163, 215, 98, 136, 110, 231, 78})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getSupertypeName()
        {
            string str = null;
            // A type that is not a subtype returns null without touching the dictionary.
            // isInHierarchyOf uses that null to stop climbing.
            if (this.isSubtype())
            {
                // A null cache triggers the load. A "" left by a load means the load ran and is
                // returned as is.
                if (this.m_supertype == null)
                {
                    this.initMetaData1();
                }
                str = this.m_supertype;
            }
            return str;
        }

        [LineNumberTable(new byte[] 
        { 166, 130, 108, 104,  38, 162, 232,  47})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initMetaData1()
        {
            // Versions of 9000 and above read the dictionary. Lower versions get fixed defaults
            // with no query.
            int i = this.m_conn.getVersionNumber();
            if (i >= 9000)
            {
                this.initMetaData1_9_0();
            }
            else
            {
                this.initMetaData1_pre_9_0();
            }
        }

        [LineNumberTable(new byte[] { 
        166, 230, 108, 107, 231,  49})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        private void initMetaData1_pre_9_0()
        {
            // Fixed defaults for older servers: instantiable, no supertype ("") and 0 local
            // attributes. These also satisfy the not-loaded checks, so no reload happens.
            this.m_isInstanciable = new Boolean(true);
            this.m_supertype = "";
            this.m_numLocalAttrs = 0;
        }

        [LineNumberTable(new byte[] 
        { 166, 253, 108, 104,  38, 162, 232,  47})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initMetaData2()
        {
            // Same version split as initMetaData1, but for the subtype list.
            int i = this.m_conn.getVersionNumber();
            if (i >= 9000)
            {
                this.initMetaData2_9_0();
            }
            else
            {
                this.initMetaData2_pre_9_0();
            }
        }

        [LineNumberTable(new byte[] { 
        167,  86, 236,  51})]
        [Throws(new string[] { "java.sql.SQLException" })]
        private void initMetaData2_pre_9_0()
        {
            // Older servers report no subtypes. The empty array, unlike null, marks the cache as
            // loaded.
            this.m_subtypes = new string[0];
        }

        /// <summary>Reads from the dictionary whether the type is instantiable, its supertype and its local attribute count.</summary>
        private void initMetaData1_9_0()
        {
            // The query matches on type name and owner. If no row is found, all three fields keep
            // their not-loaded values.
            PreparedStatement ps = this.m_conn.prepareStatement("select instantiable, supertype_owner, supertype_name, local_attributes from all_types where type_name = ? and owner = ?");
            try
            {
                ps.setString(1, this.getTypeName());
                ps.setString(2, this.getSchemaName());
                ResultSet rs = ps.executeQuery();
                if (rs.next())
                {
                    // The flag is built from the text of the instantiable column.
                    this.m_isInstanciable = new Boolean(rs.getString(1));
                    string owner = rs.getString(2);
                    string name = rs.getString(3);
                    // A null supertype name is stored as "" rather than null, so the lazy check in
                    // getSupertypeName does not query again.
                    this.m_supertype = name == null ? "" : owner + "." + name;
                    this.m_numLocalAttrs = rs.getInt(4);
                }
                rs.close();
            }
            finally
            {
                // The statement is closed in finally even when the query fails. The result set is
                // closed only on the success path.
                ps.close();
            }
        }

        /// <summary>Reads the names of the type's direct subtypes from the dictionary.</summary>
        private void initMetaData2_9_0()
        {
            // Only direct subtypes are found, because rows are matched on their supertype columns
            // against this type's name and schema.
            PreparedStatement ps = this.m_conn.prepareStatement("select owner, type_name from all_types where supertype_name = ? and supertype_owner = ?");
            try
            {
                ps.setString(1, this.getTypeName());
                ps.setString(2, this.getSchemaName());
                ResultSet rs = ps.executeQuery();
                // The names are collected in a Vector first because the row count is not known in
                // advance, then copied into an exactly sized array.
                java.util.Vector names = new java.util.Vector();
                while (rs.next())
                    names.addElement(rs.getString(1) + "." + rs.getString(2));
                rs.close();
                string[] subtypes = new string[names.size()];
                for (int k = 0; k < subtypes.Length; k++)
                    subtypes[k] = (string)names.elementAt(k);
                // The field is assigned only after the array is complete, so a failed query leaves
                // the cache null and a later call tries again.
                this.m_subtypes = subtypes;
            }
            finally
            {
                ps.close();
            }
        }

        /// <summary>Reads the Java field names of a Java object type's attributes, in attribute order.</summary>
        private void initMetaData3()
        {
            // The owner is bound first here, unlike in the other dictionary queries. Ordering by
            // attr_no keeps the names in attribute position order, so index i lines up with
            // attribute i.
            PreparedStatement ps = this.m_conn.prepareStatement("select external_attr_name from all_sqlj_type_attrs where owner = ? and type_name = ? order by attr_no");
            try
            {
                ps.setString(1, this.getSchemaName());
                ps.setString(2, this.getTypeName());
                ResultSet rs = ps.executeQuery();
                java.util.Vector names = new java.util.Vector();
                while (rs.next())
                    names.addElement(rs.getString(1));
                rs.close();
                string[] javaNames = new string[names.size()];
                for (int k = 0; k < javaNames.Length; k++)
                    javaNames[k] = (string)names.elementAt(k);
                this.m_attrJavaNames = javaNames;
            }
            finally
            {
                ps.close();
            }
        }

        /// <summary>The Java class the dictionary names for a Java object type, or null.</summary>
        public static string getJavaObjectClassName(Connection c, string schema, string typeName)
        {
            // Static helper usable without a descriptor. It takes the first matching row's
            // external_name, or returns null when no row matches.
            PreparedStatement ps = c.prepareStatement("select external_name from all_sqlj_types where owner = ? and type_name = ?");
            try
            {
                ps.setString(1, schema);
                ps.setString(2, typeName);
                ResultSet rs = ps.executeQuery();
                string name = rs.next() ? rs.getString(1) : null;
                rs.close();
                return name;
            }
            finally
            {
                ps.close();
            }
        }

        [LineNumberTable(new byte[] 
        { 160, 132, 183, 187, 255,   4,  58, 226,  
         72, 225,  78, 104, 172,  98,  63,   5, 229,  25})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initPickler()
        {
            try
            {
                // Creates the pickler from the resolved name, initialises it on this connection
                // and links it back to this descriptor.
                this.m_pickler = new OracleTypeADT(this.getName(), this.m_conn);
                ((OracleTypeADT)this.m_pickler).init((oracle.jdbc.driver.OracleConnection)this.m_conn);
                this.m_pickler.setDescriptor(this);
            }
            catch (System.Exception ex)
            {
                // Java exceptions are mapped from the raw .NET exception. If nothing maps, the
                // original exception is rethrown unchanged.
                java.lang.Exception e = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                // SQLExceptions pass through as they are. Any other Java exception becomes error
                // 60 with an "Unable to resolve type" message naming the type.
                if (e is SQLException)
                {
                    throw (SQLException)e;
                }
                DBError.throwSqlException(60, new StringBuffer().append("Unable to resolve type \"").append(this.getName()).append("\"").toString());
            }
        }


        [LineNumberTable(new byte[] { 163, 181, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isJavaObject()
        {
            // The answer comes from the pickler's type info, with no dictionary query.
            return this.getOracleTypeADT().isJavaObject();
        }

        [LineNumberTable(new byte[] { 163, 53, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isSubtype()
        {
            // Read from the pickler. Several lazy getters use this to decide whether a dictionary
            // query is needed at all.
            return this.getOracleTypeADT().isSubType();
        }

        [LineNumberTable(new byte[] { 166,  57, 110, 103})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [System.Obsolete]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] toBytes(Datum[] darr)
        {
            // Wraps the datums in a temporary STRUCT with no byte image so the pickler can pack
            // them. The length of darr is not checked here against the attribute count.
            STRUCT struct1 = new STRUCT(this, null, this.m_conn);
            struct1.setDatumArray(darr);
            return this.m_pickler.linearize(struct1);
        }
        [LineNumberTable(new byte[] 
        { 159,  23,  98, 103, 130, 134, 136,  13, 197, 136, 
        113, 178, 150, 123, 103, 234,  54, 226,  89, 230,  
        69, 131, 103, 236,  61, 226,  71, 226,  77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual Datum[] toOracleArray(STRUCT struct1, bool flag)
        {
            // Flag true means keep the decoded datums cached on the STRUCT and hand back a copy.
            // False means return the array directly and do not leave freshly decoded datums on the
            // STRUCT.
            int i = flag ? 1 : 0;
            // An already cached Datum array is preferred over rebuilding from Java objects or
            // bytes.
            Datum[] datumArray = struct1.m_datumArray;
            if (datumArray == null)
            {
                // Java objects are converted one by one through the attribute types, as in
                // toOracleArray(object[]).
                if (struct1.m_objArray != null)
                    datumArray = this.toOracleArray(struct1.m_objArray);
                else if (struct1.shareBytes() != null)
                {
                    // When the first image byte is below 128 and the pickler is an embedded ADT,
                    // this descriptor's pickler is replaced by a shallow clone. The replacement
                    // lasts for all later calls on this descriptor.
                    if (struct1.shareBytes()[0] < 128 && ((OracleTypeADT)this.m_pickler).isEmbeddedADT())
                    {
                        this.m_pickler = OracleTypeADT.shallow_clone((OracleTypeADT)this.m_pickler);
                    }
                    // With mode 1 the pickler fills struct1.m_datumArray from the image starting
                    // at m_imgOffset. The array is read back right after the call.
                    this.m_pickler.unlinearize(struct1.shareBytes(), struct1.m_imgOffset, struct1, 1, null);
                    datumArray = struct1.m_datumArray;
                    // Without the flag, the decoded datums are removed from the STRUCT again so it
                    // keeps only its byte image.
                    if (i == 0)
                        struct1.m_datumArray = null;
                }
                else
                    DBError.throwSqlException(1);
            }
            Datum[] adatum;
            if (i != 0)
            {
                // Stores the array on the STRUCT and returns a clone. Callers can then change
                // their copy without altering the cached values.
                struct1.m_datumArray = datumArray;
                adatum = (Datum[])datumArray.Clone();
            }
            else
                adatum = datumArray;
            return adatum;
        }
        [LineNumberTable(new byte[] 
        { 162, 176, 130, 131, 103, 163, 229,  77, 200, 135, 
        100,  57, 232,  78})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Datum[] toOracleArray(object[] objarr)
        {
            Datum[] datumArray = null;
            // Null input gives a null result, not an empty array.
            if (objarr != null)
            {
                OracleType[] oracleTypeArray = this.getFieldTypes();
                int length = oracleTypeArray.Length;
                // The object count must equal the attribute count. For example, 2 objects for a
                // 3-attribute type raise error 49.
                if (objarr.Length != length)
                    DBError.check_error(49, null);
                datumArray = new Datum[length];
                for (int index = 0; index < length; ++index)
                    datumArray[index] = oracleTypeArray[index].toDatum(objarr[index], (oracle.jdbc.driver.OracleConnection)this.m_conn);
            }
            return datumArray;
        }

        [LineNumberTable(new byte[] { 115, 234, 159, 174, 103, 103, 103, 103, 231, 160,  91, 232,  48})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructDescriptor(string str, Connection c)
            : base(str, c)
        {
            this.m_isInstanciable = null;
            this.m_supertype = null;
            this.m_numLocalAttrs = -1;
            this.m_subtypes = null;
            this.m_attrJavaNames = null;
            // Same not-loaded state as the other constructors, then the pickler is resolved from
            // the name.
            this.initPickler();
        }

        [LineNumberTable(new byte[] { 160, 185, 234, 159,  40, 103, 103, 103, 103, 231, 160, 209})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructDescriptor(OracleTypeADT otadt, Connection c)
            : base(otadt, c)
        {
            this.m_isInstanciable = null;
            this.m_supertype = null;
            this.m_numLocalAttrs = -1;
            this.m_subtypes = null;
            // Like the SQLName and OracleTypeADT constructor, this leaves out initPickler.
            this.m_attrJavaNames = null;
        }

        [LineNumberTable(new byte[] { 165, 170, 102})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string descType()
        {
            StringBuffer stringBuffer = new StringBuffer();
            // Starts at depth 0 with a fresh buffer, so the result holds only this type's
            // description.
            return this.descType(stringBuffer, 0);
        }

        [LineNumberTable(new byte[] 
        { 164, 112,  98, 136, 110, 233,  77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getAttributeJavaName(int i)
        {
            string str = null;
            // Non-Java object types always give null, whatever the index.
            if (this.isJavaObject())
            {
                if (this.m_attrJavaNames == null)
                    this.initMetaData3();
                // i is a zero-based attribute position and must be less than the number of names
                // loaded.
                str = this.m_attrJavaNames[i];
            }
            return str;
        }

        [LineNumberTable(new byte[] 
        { 164, 151, 130, 136, 110, 231,  61, 226,  71, 231,  77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string[] getAttributeJavaNames()
        {
            string[] strArray;
            // SQL types get a new empty array. Java object types get the cached array itself, so
            // changing it alters the cache.
            if (this.isJavaObject())
            {
                if (this.m_attrJavaNames == null)
                    this.initMetaData3();
                strArray = this.m_attrJavaNames;
            }
            else
                strArray = new string[0];
            return strArray;
        }
        [LineNumberTable(new byte[] 
        { 164, 233, 167, 141, 103, 135, 131, 115, 173, 
        138, 131, 115, 191,  12, 131, 191,  48, 131, 191,  
        28, 131, 255,  38,  78})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Class getClass(Map m)
        {
            // Tries a series of map keys in turn and returns the first Class found, or null. For
            // schema APP and type POINT it tries getName(), then "POINT" if the connection user is
            // APP.
            string name = this.getName();
            Class @class = (Class)m.get(name);
            string schemaName1 = this.getSchemaName();
            string typeName = this.getTypeName();
            if (@class == null && java.lang.String.instancehelper_equals(this.m_conn.getUserName(), schemaName1))
                @class = (Class)m.get(typeName);
            // With s_parseAllFormat set, quoted spellings are tried too: "\"POINT\"" (own schema
            // only), then "\"APP\".\"POINT\"", "\"APP\".POINT" and APP."POINT".
            if (SQLName.s_parseAllFormat)
            {
                if (@class == null && java.lang.String.instancehelper_equals(this.m_conn.getUserName(), schemaName1))
                    @class = (Class)m.get(new StringBuffer().append("\"").append(typeName).append("\"").toString());
                if (@class == null)
                    @class = (Class)m.get(new StringBuffer().append("\"").append(schemaName1).append("\"").append(".").append("\"").append(typeName).append("\"").toString());
                if (@class == null)
                    @class = (Class)m.get(new StringBuffer().append("\"").append(schemaName1).append("\"").append(".").append(typeName).toString());
                if (@class == null)
                {
                    @class = (Class)m.get(new StringBuffer().append(schemaName1).append(".").append("\"").append(typeName).append("\"").toString());
                }
            }
            return @class;
        }

        [LineNumberTable(new byte[] { 164, 75, 98, 104, 237, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getJavaClassName()
        {
            string str = null;
            // Only Java object types query all_sqlj_types. SQL types return null without a round
            // trip.
            if (this.isJavaObject())
                str = StructDescriptor.getJavaObjectClassName(this.m_conn, this);
            return str;
        }

        [LineNumberTable(new byte[] { 164, 193, 98, 104,  38, 162, 230, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getLanguage()
        {
            string str;
            // Chosen only from the pickler's Java-object flag.
            if (this.isJavaObject())
                str = "JAVA";
            else
                str = "SQL";
            return str;
        }

        [LineNumberTable(new byte[] { 162,  14, 232, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getLength()
        {
            // Counts every attribute type the pickler reports.
            return this.getFieldTypes().Length;
        }

        [LineNumberTable(new byte[] { 164,   0, 104,  45, 194, 111, 231, 78})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getLocalAttributeCount()
        {
            int i;
            // For a type that is not a subtype, every attribute is local, so the pickler's count
            // is used with no query.
            if (!this.isSubtype())
            {
                i = this.getOracleTypeADT().getAttrTypes().Length;
            }
            else
            {
                // Subtypes need the dictionary count of attributes declared on the type itself. On
                // servers below version 9000 this comes out as 0.
                if (this.m_numLocalAttrs == -1)
                    this.initMetaData1();
                i = this.m_numLocalAttrs;
            }
            return i;
        }

        [LineNumberTable(new byte[] { 164,  41, 238, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string[] getSubtypeNames()
        {
            // The subtype list is loaded once and the cached array itself is returned to every
            // caller.
            if (this.m_subtypes == null)
                this.initMetaData2();
            return this.m_subtypes;
        }

        [LineNumberTable(new byte[] { 160, 213, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int getTypeCode()
        {
            // Type code and version come from the pickler's resolved type info.
            return this.m_pickler.getTypeCode();
        }

        [LineNumberTable(new byte[] { 160, 241, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int getTypeVersion()
        {
            return this.m_pickler.getTypeVersion();
        }

        [LineNumberTable(new byte[] { 163,  20, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isFinalType()
        {
            // Read from the pickler, like isSubtype and isJavaObject.
            return this.getOracleTypeADT().isFinalType();
        }

        [LineNumberTable(new byte[] 
        { 163,  88,  98, 103, 130, 105,  34, 226,  70, 103, 131,  98, 130, 137, 
         98, 162,  44, 225,  51, 226,  92})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isInHierarchyOf(string str)
        {
            // Climbs the supertype chain one descriptor at a time until a name equals str or a
            // type reports no supertype. Names are compared exactly and case-sensitively.
            StructDescriptor structDescriptor = this;
            string name = structDescriptor.getName();
            bool found;
            if (java.lang.String.instancehelper_equals(str, name))
            {
                found = true;
            }
            else
            {
                while (true)
                {
                    // getSupertypeName returns null for a type that is not a subtype, which ends
                    // the climb with false.
                    name = structDescriptor.getSupertypeName();
                    if (name == null)
                    {
                        found = false;
                        break;
                    }
                    if (java.lang.String.instancehelper_equals(str, name))
                    {
                        found = true;
                        break;
                    }
                    // Each step loads or reuses the cached descriptor for the supertype through
                    // the connection cache.
                    structDescriptor = StructDescriptor.createDescriptor(name, this.m_conn);
                }
            }
            return found;
        }

        [LineNumberTable(new byte[] { 163, 145, 110, 236, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool isInstantiable()
        {
            // The first call runs initMetaData1. Later calls reuse the stored flag.
            if (this.m_isInstanciable == null)
            {
                this.initMetaData1();
            }
            return this.m_isInstanciable.booleanValue();
        }

        // The serialization hooks have empty bodies.
        [Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
        private void readObject(ObjectInputStream objectinputstream)
        {
        }

        [LineNumberTable(new byte[] 
        { 161, 185, 130, 139, 139, 109, 132, 138, 111,  54, 162, 240,  57, 238,  61, 
        229,  78, 136, 113, 178, 150, 123, 167, 231,  52, 226,  91, 230,  21, 226, 112, 
        241,  77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual object[] toArray(STRUCT struct1, Map map, bool flag)
        {
            // Produces Java objects for the attributes, preferring cached objects, then cached
            // datums, then decoding the byte image.
            object[] objArray = null;
            if (struct1.m_objArray == null)
            {
                if (struct1.m_datumArray != null)
                {
                    // Nested STRUCT values are converted with the type map so custom classes can
                    // apply. Other datums use their default toJdbc, and null entries stay null.
                    objArray = new object[struct1.m_datumArray.Length];
                    for (int index = 0; index < struct1.m_datumArray.Length; ++index)
                    {
                        if (struct1.m_datumArray[index] != null)
                        {
                            if (struct1.m_datumArray[index] is STRUCT)
                                objArray[index] = ((STRUCT)struct1.m_datumArray[index]).toJdbc(map);
                            else
                                objArray[index] = struct1.m_datumArray[index].toJdbc();
                        }
                    }
                }
                else if (struct1.shareBytes() != null)
                {
                    // Same embedded-ADT shallow-clone rule as in toOracleArray(STRUCT, bool).
                    if (struct1.shareBytes()[0] < 128 && ((OracleTypeADT)this.m_pickler).isEmbeddedADT())
                    {
                        this.m_pickler = OracleTypeADT.shallow_clone((OracleTypeADT)this.m_pickler);
                    }
                    // Mode 2 with the map makes the pickler fill struct1.m_objArray. The objects
                    // are taken and then cleared from the STRUCT so it does not keep them.
                    this.m_pickler.unlinearize(struct1.shareBytes(), struct1.m_imgOffset, struct1, 2, map);
                    objArray = struct1.m_objArray;
                    struct1.m_objArray = null;
                }
                else
                    DBError.throwSqlException(1);
            }
            else
                objArray = (object[])struct1.m_objArray.Clone();
            return objArray;
        }

        [LineNumberTable(new byte[] { 166, 109, 110})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Datum[] toArray(byte[] barr)
        {
            // Wraps the bytes in a temporary STRUCT and decodes without caching, returning the
            // decoded array directly.
            STRUCT struct1 = new STRUCT(this, barr, this.m_conn);
            return this.toOracleArray(struct1, false);
        }

        [LineNumberTable(1735)]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Datum[] toArray(object[] objarr)
        {
            // Same conversion as toOracleArray(object[]), with the same count check and null
            // handling.
            return this.toOracleArray(objarr);
        }

        [LineNumberTable(new byte[] 
        { 159,  42,  66, 135, 134, 136, 109, 237,  61, 229,  69, 136, 114, 109,
      134, 103, 231,  57, 226,  87, 230,  34, 226,  98, 138, 106, 139, 109, 104, 41, 133, 107, 226,  78})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual byte[] toBytes(STRUCT struct1, bool flag)
        {
            // Produces the byte image. Flag false means images built here are not left cached on
            // the STRUCT.
            int i = flag ? 1 : 0;
            byte[] barr = struct1.shareBytes();
            if (barr == null)
            {
                // Cached datums are packed directly. Without the flag, the bytes are dropped from
                // the STRUCT afterwards.
                if (struct1.m_datumArray != null)
                {
                    barr = this.m_pickler.linearize(struct1);
                    if (i == 0)
                        struct1.setShareBytes(null);
                }
                else if (struct1.m_objArray != null)
                {
                    // Java objects are first turned into datums because the pickler packs from
                    // m_datumArray. Without the flag, both intermediate forms are cleared again.
                    struct1.m_datumArray = this.toOracleArray(struct1.m_objArray);
                    barr = this.m_pickler.linearize(struct1);
                    if (i == 0)
                    {
                        struct1.m_datumArray = null;
                        struct1.setShareBytes(null);
                    }
                }
                else
                    DBError.throwSqlException(1);
            }
            else if (struct1.m_imgLength != 0L && (struct1.m_imgOffset != 0L || struct1.m_imgLength != barr.Length))
            {
                byte[] numArray = new byte[(int)struct1.m_imgLength];
                ByteCodeHelper.arraycopy_primitive_1(barr, (int)struct1.m_imgOffset, numArray, 0, (int)struct1.m_imgLength);
                struct1.setImage(numArray, 0L, 0L);
                barr = numArray;
            }
            // A zero image length, or a slice that already spans the whole buffer from offset 0,
            // returns the shared buffer itself, not a copy.
            return barr;
        }

        [LineNumberTable(new byte[] { 166,  26, 104})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] toBytes(object[] objarr)
        {
            // Objects go to datums through the attribute types, then to bytes through the obsolete
            // Datum path.
            Datum[] datumArray = this.toOracleArray(objarr);
            return this.toBytes(datumArray);
        }

        [LineNumberTable(new byte[] { 162, 104, 245, 77})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.sql.SQLInput toJdbc2SQLInput(STRUCT @struct, Map m)
        {
            // Decodes without caching datums on the STRUCT, and hands them, the type map and the
            // connection to the SQLInput reader.
            return new OracleJdbc2SQLInput(this.toOracleArray(@struct, false), m, this.m_conn);
        }

        [LineNumberTable(new byte[] { 162, 139, 237, 76})]
        [Throws(new string[] { "java.sql.SQLException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.sql.SQLOutput toJdbc2SQLOutput()
        {
            // Each call returns a new writer bound to this descriptor and its connection.
            return new OracleSQLOutput(this, this.m_conn);
        }

        [Throws(new string[] { "java.io.IOException" })]
        private void writeObject(ObjectOutputStream objectoutputstream)
        {
        }
    }
}
