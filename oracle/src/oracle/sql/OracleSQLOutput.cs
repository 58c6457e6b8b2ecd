/*
 * Collects the attribute values of a structured object type, in order, into an array sized from a
 * StructDescriptor, and then packs them into a STRUCT with getSTRUCT. Each write method stores one
 * value in the next slot and advances a shared index. Primitives are boxed as Java wrapper
 * objects, with byte and short stored as Integer. Character and byte streams are drained into a
 * single String. A SQLData value is serialized recursively: a fresh output built from the
 * descriptor of that value's own SQL type collects its attributes, and the resulting STRUCT
 * becomes one attribute here. Callers write every attribute in descriptor order and then call
 * getSTRUCT.
 */
using System;
using java.sql;
using IKVM.Attributes;
using oracle.jdbc.dbaccess;

namespace oracle.sql
{
    using System.Runtime.CompilerServices;

    [Implements(new string[]
    {
        "java.sql.SQLOutput"
    })]
    public class OracleSQLOutput : java.lang.Object, SQLOutput
    {
        // Fixes how many attributes can be written, and is reused as the type of the STRUCT built
        // by getSTRUCT.
        private StructDescriptor descriptor;

        // One slot per attribute, filled in write order. Slots that are never written stay null.
        private object[] attributes;

        // Next slot to fill. Every write method post-increments it, apart from writeURL and the
        // interface stubs.
        private int index;

        private oracle.jdbc.OracleConnection conn;

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 24, 232, 78, 103, 113, 103, 231, 47 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleSQLOutput(StructDescriptor sd, oracle.jdbc.OracleConnection oc)
        {
            // The array length comes from sd.getLength(). For example, a type with 3 attributes
            // gets slots 0 to 2, and a fourth write throws IndexOutOfRangeException.
            OracleSQLOutput oracleSQLOutput = this;
            oracleSQLOutput.descriptor = sd;
            oracleSQLOutput.attributes = new object[sd.getLength()];
            oracleSQLOutput.conn = oc;
            oracleSQLOutput.index = 0;
        }

        [LineNumberTable(122)]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual STRUCT getSTRUCT()
        {
            // Built from whatever has been written so far, so calling this before all attributes
            // are written leaves the remaining ones null.
            return new STRUCT(this.descriptor, this.conn, this.attributes);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[]
        {
            161, 128, 134, 104, 104, 130, 194, 100, 39, 169, 235, 59,
            31, 2, 226, 74, 226, 78, 135, 232, 76, 255, 2, 6
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeAsciiStream(java.io.InputStream @is)
        {
            // The stream is read in chunks of up to 100 bytes. Each read may return fewer, and
            // count limits the copy.
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            byte[] buffer = new byte[100];
            char[] chars = new char[100];
            try
            {
                int count;
                while ((count = @is.read(buffer)) != -1)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Each byte is widened without sign extension. For example, 0x41 becomes
                        // 'A', and 0xE9 becomes U+00E9. Only the first count entries of the buffer
                        // are appended.
                        chars[i] = (char)buffer[i];
                    }
                    stringBuffer.append(chars, 0, count);
                }
            }
            catch (java.io.IOException ex)
            {
                // The failure goes to DBError.check_error. The slot is assigned after the catch,
                // so unless check_error throws, the text read before the failure is still stored.
                DBError.check_error(ex);
            }
            string str = stringBuffer.toString();
            // The whole stream becomes one String attribute, and an empty stream stores an empty
            // string.
            this.attributes[this.index++] = str;
        }

        [LineNumberTable(new byte[]
        {
            161, 240, 130, 163, 49, 161, 135, 135,
            140, 233, 38
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeObject(SQLData sqld)
        {
            // A null SQLData still occupies a slot, because writeStruct(null) runs with
            // structValue left null.
            STRUCT structValue = null;

            if (sqld != null)
            {
                // The descriptor is looked up from the object's SQL type name on this output's
                // connection. The cast below requires toJdbc2SQLOutput to return an
                // OracleSQLOutput, otherwise it throws InvalidCastException.
                StructDescriptor structDescriptor = StructDescriptor.createDescriptor(sqld.getSQLTypeName(), this.conn);
                SQLOutput output = structDescriptor.toJdbc2SQLOutput();
                // The object writes its own attributes into the nested output, and getSTRUCT then
                // packs them. Nested SQLData attributes repeat this recursively.
                sqld.writeSQL(output);
                structValue = ((OracleSQLOutput)output).getSTRUCT();
            }
            this.writeStruct(structValue);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 33, 251, 51 })]
        public virtual void writeStruct(STRUCT @struct)
        {
            // Stored unchanged. This writer makes no check against the descriptor's attribute
            // type.
            this.attributes[this.index++] = @struct;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 151, 251, 51 })]
        public virtual void writeArray(java.sql.Array a)
        {
            // Like most writers in this class, stores the reference as given, without conversion.
            this.attributes[this.index++] = a;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 56, 251, 51 })]
        public virtual void writeArray(ARRAY array)
        {
            this.attributes[this.index++] = array;
        }

        [LineNumberTable(new byte[] { 162, 243, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeBfile(BFILE bfile)
        {
            this.attributes[this.index++] = bfile;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 160, 204, 251, 51 })]
        public virtual void writeBigDecimal(java.math.BigDecimal bd)
        {
            this.attributes[this.index++] = bd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 161, 206, 233, 50 })]
        public virtual void writeBinaryStream(java.io.InputStream @is)
        {
            // Treated exactly like an ASCII stream: each byte becomes one char and the attribute
            // is stored as a String, not as a byte array.
            this.writeAsciiStream(@is);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 88, 251, 51 })]
        public virtual void writeBlob(java.sql.Blob b)
        {
            this.attributes[this.index++] = b;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 220, 251, 51 })]
        public virtual void writeBlob(BLOB blob)
        {
            this.attributes[this.index++] = blob;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 159, 100, 130, 255, 1, 51 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeBoolean(bool b)
        {
            // Boxed as java.lang.Boolean.
            this.attributes[this.index++] = new java.lang.Boolean(b);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 159, 94, 67, 255, 1, 50 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeByte(byte b)
        {
            // C# byte is unsigned, so the cast to sbyte restores the signed Java value. For
            // example, 0xFF becomes -1 and is stored as Integer -1, while 0x7F stays 127.
            int value = (sbyte)b;
            this.attributes[this.index++] = new java.lang.Integer(value);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 160, 225, 251, 51 })]
        public virtual void writeBytes(byte[] barr)
        {
            // The array reference is stored, not a copy, so later changes by the caller are
            // visible in the STRUCT.
            this.attributes[this.index++] = barr;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 102, 251, 51 })]
        public virtual void writeCHAR(CHAR @char)
        {
            this.attributes[this.index++] = @char;
        }

        [LineNumberTable(new byte[]
        {
            161, 54, 134, 104, 130, 226, 69, 10,
            254, 61, 226, 72, 226, 78, 135, 232, 76, 255,
            2, 9
        })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeCharacterStream(java.io.Reader r)
        {
            // The reader is drained in chunks of up to 100 chars, and only count chars are
            // appended per read.
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            char[] cbuf = new char[100];
            try
            {
                int count;
                while ((count = r.read(cbuf)) != -1)
                {
                    stringBuffer.append(cbuf, 0, count);
                }
            }
            catch (java.io.IOException ex)
            {
                // As in writeAsciiStream, the slot is filled after the catch.
                DBError.check_error(ex);
            }
            string str = stringBuffer.toString();
            this.attributes[this.index++] = str;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 109, 251, 51 })]
        public virtual void writeClob(java.sql.Clob c)
        {
            this.attributes[this.index++] = c;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 10, 251, 51 })]
        public virtual void writeClob(CLOB clob)
        {
            this.attributes[this.index++] = clob;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 125, 251, 51 })]
        public virtual void writeDATE(DATE date)
        {
            this.attributes[this.index++] = date;
        }

        [LineNumberTable(new byte[] { 160, 246, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeDate(java.sql.Date d)
        {
            this.attributes[this.index++] = d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 160, 183, 255, 2, 51 })]
        public virtual void writeDouble(double d)
        {
            // Boxed as java.lang.Double.
            this.attributes[this.index++] = new java.lang.Double(d);
        }

        [LineNumberTable(new byte[] { 160, 162, 255, 2, 51 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeFloat(float f)
        {
            // Boxed as java.lang.Float.
            this.attributes[this.index++] = new java.lang.Float(f);
        }

        [LineNumberTable(new byte[] { 160, 120, 255, 1, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeInt(int i)
        {
            // Boxed as java.lang.Integer.
            this.attributes[this.index++] = new java.lang.Integer(i);
        }

        [LineNumberTable(new byte[] { 160, 141, 255, 1, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeLong(long l)
        {
            // Boxed as java.lang.Long.
            this.attributes[this.index++] = new java.lang.Long(l);
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 79, 251, 51 })]
        public virtual void writeNUMBER(NUMBER number)
        {
            this.attributes[this.index++] = number;
        }

        [LineNumberTable(new byte[] { 162, 31, 107, 44, 162, 251, 48 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeObject(object obj)
        {
            // A SQLData value goes through the typed overload so it is stored as a STRUCT. Null
            // and every other object are stored raw.
            if (obj != null && obj is SQLData)
            {
                this.writeObject((SQLData)obj);
                // This return keeps the slot from being filled a second time, since the overload
                // has already advanced index.
                return;
            }
            this.attributes[this.index++] = obj;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 174, 251, 51 })]
        public virtual void writeOracleObject(Datum d)
        {
            this.attributes[this.index++] = d;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 148, 251, 51 })]
        public virtual void writeRAW(RAW raw)
        {
            this.attributes[this.index++] = raw;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 163, 171, 251, 51 })]
        public virtual void writeROWID(ROWID rowid)
        {
            this.attributes[this.index++] = rowid;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 162, 67, 251, 51 })]
        public virtual void writeRef(java.sql.Ref r)
        {
            this.attributes[this.index++] = r;
        }

        [LineNumberTable(new byte[] { 162, 197, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeRef(REF @ref)
        {
            this.attributes[this.index++] = @ref;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 159, 89, 98, 255, 1, 51 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void writeShort(short s)
        {
            // The short is widened and boxed as Integer rather than Short. For example, -5 is
            // stored as Integer -5.
            int value = s;
            this.attributes[this.index++] = new java.lang.Integer(value);
        }

        [LineNumberTable(new byte[] { 99, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeString(string str)
        {
            this.attributes[this.index++] = str;
        }

        [LineNumberTable(new byte[] { 162, 130, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeStruct(java.sql.Struct s)
        {
            this.attributes[this.index++] = s;
        }

        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        [LineNumberTable(new byte[] { 161, 11, 251, 51 })]
        public virtual void writeTime(java.sql.Time t)
        {
            this.attributes[this.index++] = t;
        }

        [LineNumberTable(new byte[] { 161, 32, 251, 51 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeTimestamp(java.sql.Timestamp t)
        {
            this.attributes[this.index++] = t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 163, 191, 231, 61 })]
        [ThrowsAttribute(new string[]
        {
            "java.sql.SQLException"
        })]
        public virtual void writeURL(java.net.URL url)
        {
            // No slot is consumed, so index is unchanged.
            DBError.throwUnsupportedFeatureSqlException();
        }

        [HideFromJava]
        void java.sql.SQLOutput.writeNString(string a)
        {
            // The NString, NClob, RowId and SQLXML writers of the SQLOutput interface have no
            // implementation here and throw AbstractMethodError when called through the interface.
            throw new java.lang.AbstractMethodError("oracle.sql.OracleSQLOutput.writeNString(Ljava.lang.String;)V");
        }

        [HideFromJava]
        void java.sql.SQLOutput.writeNClob(java.sql.NClob a)
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleSQLOutput.writeNClob(Ljava.sql.NClob;)V");
        }

        [HideFromJava]
        void java.sql.SQLOutput.writeRowId(java.sql.RowId a)
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleSQLOutput.writeRowId(Ljava.sql.RowId;)V");
        }

        [HideFromJava]
        void java.sql.SQLOutput.writeSQLXML(java.sql.SQLXML a)
        {
            throw new java.lang.AbstractMethodError("oracle.sql.OracleSQLOutput.writeSQLXML(Ljava.sql.SQLXML;)V");
        }
    }
}
