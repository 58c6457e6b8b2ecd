/*
 * Describes a database collection type (VARRAY, nested table or PL/SQL index table) and converts
 * between its pickled byte images and ARRAY values. unlinearize takes the connection lock, and
 * _unlinearize then looks at the high bit of the first byte to choose a decoder: unpickle80 for
 * the older layout or unpickle81 for the 8.1 layout. Each decoder reads a header with the locator,
 * then fills the ARRAY with all elements or with a range of them, handing each element to
 * m_elemType. Element offsets and the last decoded index are cached on the ARRAY, so later ranged
 * reads can seek instead of rescanning. pickle81 writes an image back out, and
 * readObject/writeObject serialize the three collection fields in a fixed order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using ikvm.@internal;
using java.io;
using java.lang;
using java.math;
using java.sql;
using java.util;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.@internal;
using oracle.sql;
using IKVM.Attributes;

namespace oracle.jdbc.oracore
{
	/// <summary>
	/// Collection counterpart of OracleTypeADT. It has no named attributes; its single "attribute"
	/// is the element type.
	/// </summary>
	[Implements(new string[] { "java.io.Serializable" }), System.Serializable]
	public class OracleTypeCOLLECTION : OracleTypeADT, java.io.Serializable.__Interface
	{
		internal const long serialVersionUID = -7279638692691669378L;

		// The three collection kinds that m_userCode can hold. pickle81 compares m_userCode with
		// the value of TYPE_VARRAY (3) to enforce the size limit.
		public const int TYPE_PLSQL_INDEX_TABLE = 1;

		public const int TYPE_NESTED_TABLE = 2;

		public const int TYPE_VARRAY = 3;

		// Collection kind, read as a signed byte in parseTDSrec and written and read by the
		// serialization methods.
		internal int m_userCode;

		// Maximum element count. pickle81 enforces it only when m_userCode is 3.
		internal long m_maxSize;

		// Element type. All per-element decoding, skipping and pickling is delegated to it.
		// Neither constructor sets it.
		internal OracleType m_elemType;

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual OracleType getElementType()
		{
			return m_elemType;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual long getMaxLength()
		{
			return m_maxSize;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public virtual int getUserCode()
		{
			return m_userCode;
		}

		// Tells whether the image at offset i holds collection data. If the high bit is set, the
		// image is 8.1 format: a collection image gives true, a degenerate image gives false, and
		// anything else raises error 1. Otherwise four zero bytes at i give false, and bit 0 of
		// the byte at i + 10 decides. A null array gives false.
		[LineNumberTable(new byte[]
		{
			160, 146, 133, 140, 106, 98, 106, 130, 97, 37,
			133, 194, 101, 103, 103, 105
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual bool isInlineImage(byte[] barr, int i)
		{
			if (barr == null)
			{
				return false;
			}
			if ((barr[i] & 128) > 0)
			{
				if (PickleContext.isCollectionImage_pctx(barr[i]))
				{
					return true;
				}
				if (PickleContext.isDegenerateImage_pctx(barr[i]))
				{
					return false;
				}
				DBError.throwSqlException(1, "Image is not a collection image");
				return false;
			}
			else
			{
				if (barr[i] == 0 && barr[i + 1] == 0 && barr[i + 2] == 0 && barr[i + 3] == 0)
				{
					return false;
				}
				return (barr[i + 10] & 1) == 1;
			}
		}

		// Builds the type from a parent ADT and an index, leaving kind, size and element type at
		// their defaults.
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			17, 235, 37, 103, 104, 231, 84
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeCOLLECTION(OracleTypeADT otadt, int i, oracle.jdbc.@internal.OracleConnection oc) : base(otadt, i, oc)
		{
			this.m_userCode = 0;
			this.m_maxSize = 0L;
			this.m_elemType = null;
		}

		// Reads this type's record from a type descriptor stream. The first long is not stored; it
		// is passed with this instance to addSimplePatch. Then come the max size and the kind. The
		// kind byte is cast to sbyte, so values above 127 become negative.
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			105, 167, 236, 69, 141, 234, 40
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void parseTDSrec(StreamInfo si)
		{
			long patchPosition = si.readLong();
			this.m_maxSize = si.readLong();
			this.m_userCode = (sbyte)si.readByte();
			si.addSimplePatch(patchPosition, this);
		}

		// Chooses the decoder from the high bit of barr[0]. The style argument is 1 in both calls,
		// so neither the style-3 nor the style-9 short path is used. l1 is the start offset, l2 is
		// the first index (1-based), i1 is the count (-1 means all), and i2 is the conversion
		// type. Runs synchronized on this instance.
		[LineNumberTable(new byte[]
		{
			160, 123, 133, 140, 104, 108, 37, 232,
			70, 101, 38, 37, 193, 108, 37
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual Datum _unlinearize(byte[] barr, long l1, Datum d, long l2, int i1, int i2, Map m)
		{
			if (barr == null)
			{
				return null;
			}
			if ((barr[0] & 128) > 0)
			{
				PickleContext pc = new PickleContext(barr, l1);
				return this.unpickle81(pc, (ARRAY)d, l2, i1, 1, i2, m);
			}
			// The older layout takes an int offset, so an l1 above int range would be truncated.
			UnpickleContext uc = new UnpickleContext(barr, (int)l1, null, null, big_endian);
			return this.unpickle80(uc, (ARRAY)d, l2, i1, 1, i2, m);
		}

		// Creates the ArrayDescriptor once and caches it in m_descriptor. An unnamed type whose
		// full name cannot be resolved gets a descriptor built from this type object. A named type
		// is looked up by m_fullName over m_conn.
		[LineNumberTable(new byte[]
		{
			163, 196, 136, 145, 18, 226, 70, 183
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual ArrayDescriptor createArrayDescriptor()
		{
			if (this.m_descriptor == null)
			{
				if (!this.m_hasName && this.getFullName(false) == null)
				{
					this.m_descriptor = new ArrayDescriptor(this, this.m_conn);
				}
				else
				{
					this.m_descriptor = ArrayDescriptor.createDescriptor(this.m_fullName, this.m_conn);
				}
			}
			return (ArrayDescriptor)this.m_descriptor;
		}

		// Number of elements a ranged read covers, for a 1-based beginIndex. With length 10 and
		// beginIndex 4: count -1 gives 7, and count 3 gives min(7, 3) = 3. beginIndex 11 gives 0.
		// The cap is applied only from below; a beginIndex of 0 or less is not rejected.
		[LineNumberTable(new byte[]
		{
			163, 228, 135, 132, 199
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		private long getAccessLength(long length, long beginIndex, int count)
		{
			if (beginIndex > length)
			{
				return 0L;
			}
			if (count < 0)
			{
				return length - beginIndex + 1L;
			}
			return java.lang.Math.min(length - beginIndex + 1L, count);
		}

		// Collections have no attribute names, so every call reports error 1 through DBError. The
		// return is reached only if that call returns.
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			163, 140, 102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getAttributeName(int i)
		{
			DBError.throwSqlException(1);
			return null;
		}

		// Only attribute index 1 is accepted. The full name is resolved first, because
		// initCollElemTypeName queries by m_typeName and m_schemaName. The element type name is
		// then loaded once and cached in m_attrTypeNames[0].
		[LineNumberTable(new byte[]
		{
			163, 158, 100, 135, 111, 142
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getAttributeType(int i)
		{
			if (i != 1)
			{
				DBError.throwSqlException(68);
			}
			if (!this.m_hasName)
			{
				this.getFullName();
			}
			if (this.m_attrTypeNames == null)
			{
				this.initCollElemTypeName();
			}
			return this.m_attrTypeNames[0];
		}

		// Looks up the element type in ALL_COLL_TYPES and stores it as "OWNER.NAME". If no row
		// matches, error 1 is raised. Synchronized on this instance so that concurrent callers
		// fill the cache one at a time.
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			163, 122, 108, 97, 63, 26, 166, 136,
			116, 255, 26, 61, 226, 70, 134, 102,
			232, 49
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		private void initCollElemTypeName()
		{
			PreparedStatement statement = this.m_conn.prepareStatement("SELECT ELEM_TYPE_NAME, ELEM_TYPE_OWNER FROM ALL_COLL_TYPES WHERE TYPE_NAME=? AND OWNER=?");
			statement.setString(1, this.m_typeName);
			statement.setString(2, this.m_schemaName);
			ResultSet resultSet = statement.executeQuery();
			if (resultSet.next())
			{
				if (this.m_attrTypeNames == null)
				{
					this.m_attrTypeNames = new string[1];
				}
				this.m_attrTypeNames[0] = java.lang.String.valueOf(resultSet.getString(2)) + "." + java.lang.String.valueOf(resultSet.getString(1));
			}
			else
			{
				DBError.throwSqlException(1);
			}
			resultSet.close();
			statement.close();
		}

		// Public entry point for decoding. When a connection exists, decoding runs under that
		// connection's monitor and then under this instance's monitor, taken by _unlinearize. This
		// keeps decoding serialized with other work that locks the connection. With no connection,
		// only this instance's lock is taken.
		[LineNumberTable(new byte[]
		{
			160, 79, 103, 226, 69, 131, 100, 40,
			6, 226, 71, 136, 100, 40, 19, 232,
			71
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Datum unlinearize(byte[] barr, long l1, Datum d, long l2, int i1, int i2, Map m)
		{
			oracle.jdbc.@internal.OracleConnection connection = this.getConnection();
			Datum result;
			if (connection == null)
			{
				result = this._unlinearize(barr, l1, d, l2, i1, i2, m);
			}
			else
			{
				object connectionLock = connection;
				Monitor.Enter(connectionLock);
				try
				{
					result = this._unlinearize(barr, l1, d, l2, i1, i2, m);
				}
				finally
				{
					Monitor.Exit(connectionLock);
				}
			}
			return result;
		}

		// Decodes an older-layout image. i2 is the style: 3 records where the image starts and how
		// long it is without decoding, 9 skips the image, and any other value reads the locator
		// and, if present, the data. l and i1 are the first index and the count, and i3 is the
		// conversion type. An image length of 0 returns null, even when an ARRAY was already
		// created for style 3.
		[LineNumberTable(new byte[]
		{
			160, 202, 98, 133, 131, 103, 142, 181,
			103, 133, 130, 134, 104, 130, 165, 106,
			104, 162, 131, 103, 142, 103, 104, 105,
			177, 109, 135, 176, 108, 40, 37, 194,
			106, 97, 39, 43, 194, 97, 42, 171,
			136
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual ARRAY unpickle80(UnpickleContext uc, ARRAY array, long l, int i1, int i2, int i3, Map m)
		{
			ARRAY collection = array;
			if (i2 == 3)
			{
				if (collection == null)
				{
					ArrayDescriptor descriptor = this.createArrayDescriptor();
					collection = new ARRAY(descriptor, null, this.m_conn);
				}
				// The image start must be captured before read_long moves the context.
				collection.setImage(uc.image(), uc.absolute_offset(), 0L);
			}
			long length = uc.read_long();
			if (length == 0L)
			{
				return null;
			}
			if (i2 == 9)
			{
				uc.skip_bytes((int)length);
				return collection;
			}
			if (i2 == 3)
			{
				// Stores the read length plus 4, then skips the body, so the caller gets an ARRAY
				// that points into the image without holding decoded elements.
				collection.setImageLength(length + 4L);
				uc.skip_bytes((int)length);
				return collection;
			}
			if (collection == null)
			{
				ArrayDescriptor descriptor = this.createArrayDescriptor();
				collection = new ARRAY(descriptor, null, this.m_conn);
			}
			// Skips 2 bytes, then reads the locator length and a flags byte. The locator itself is
			// the next locatorLength - 1 bytes.
			uc.skip_bytes(2);
			long locatorLength = uc.read_long();
			int flags = (sbyte)uc.read_byte();
			collection.setLocator(uc.read_bytes((int)locatorLength - 1));
			bool hasData = (flags & 1) == 1;
			if (hasData)
			{
				// The data length is measured from the position after its own length field. A
				// separate context starts there, so after the elements are decoded the outer
				// context can jump to the end of the data segment however much of it was read.
				long endOffset = uc.read_long() + uc.offset();
				UnpickleContext elemContext = new UnpickleContext(uc.image(), uc.absolute_offset(), null, null, big_endian);
				// The full read (first index 1, count -1) uses the simpler overload. Any other
				// range uses the seeking one.
				if (l == 1L && i1 == -1)
				{
					collection = (ARRAY)this.unpickle80rec(elemContext, collection, i3, m);
				}
				else
				{
					collection = (ARRAY)this.unpickle80rec(elemContext, collection, l, i1, i3, m);
				}
				uc.skip_to(endOffset);
			}
			return collection;
		}

		// Full older-layout element decode. It reads the element count into the ARRAY's length,
		// and with type 0 it stops there. The collection flag must be 0 or 2 and is mapped to
		// element format 2 or 3 respectively. Otherwise error 23 is raised.
		[LineNumberTable(new byte[]
		{
			161, 37, 98, 131, 103, 206, 104, 103,
			197, 104, 103, 98, 53, 133, 169, 144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		private object unpickle80rec(UnpickleContext context, ARRAY target, int type, Map map)
		{
			ARRAY array = target;
			if (array == null)
			{
				ArrayDescriptor descriptor = this.createArrayDescriptor();
				array = new ARRAY(descriptor, null, this.m_conn);
			}
			int length = (int)context.read_long();
			array.setLength(length);
			if (type == 0)
			{
				return array;
			}
			int collectionFlag = (sbyte)context.read_byte();
			if (collectionFlag != 0 && collectionFlag != 2)
			{
				DBError.throwSqlException(23, "collection flag = " + collectionFlag);
			}
			int format = (collectionFlag != 0) ? 3 : 2;
			this.unpickle80rec_elems(context, array, 1, length, type, map, format);
			return array;
		}

		// Ranged older-layout decode. Before it decodes accessLength elements from beginIndex, it
		// moves the context to the start of element beginIndex. Unlike the full overload, it does
		// not stop early for type 0. A beginIndex of 1, or an empty range, needs no seeking.
		[LineNumberTable(new byte[]
		{
			161, 76, 98, 131, 103, 174, 103, 168,
			104, 103, 98, 53, 133, 169, 141, 45,
			194, 144, 109, 109, 173, 179, 109, 133,
			109, 133, 230, 50, 229, 84, 136, 136,
			102, 44, 162, 132, 132, 134, 111, 242,
			61, 12, 229, 74, 102, 50, 236, 47,
			229, 85, 136, 105, 134, 8, 229, 70,
			132, 134, 111, 242, 61, 12, 226, 74,
			101, 50, 236, 45, 226, 89, 140, 238,
			69, 103, 38, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		private object unpickle80rec(UnpickleContext context, ARRAY target, long beginIndex, int count, int type, Map map)
		{
			ARRAY array = target;
			if (array == null)
			{
				ArrayDescriptor descriptor = this.createArrayDescriptor();
				array = new ARRAY(descriptor, null, this.m_conn);
			}
			long length = context.read_long();
			array.setLength((int)length);
			int collectionFlag = (sbyte)context.read_byte();
			if (collectionFlag != 0 && collectionFlag != 2)
			{
				DBError.throwSqlException(23, "collection flag = " + collectionFlag);
			}
			int format;
			if (collectionFlag != 0)
			{
				format = 3;
			}
			else
			{
				format = 2;
			}
			long accessLength = this.getAccessLength(length, beginIndex, count);
			bool cacheOffsets = ArrayDescriptor.getCacheStyle(array) == 1;
			if (beginIndex > 1L && accessLength > 0L)
			{
				// Numeric element types use a fixed size per element, so they are skipped in one
				// step. For format 2 and beginIndex 4 this skips 23 * 3 = 69 bytes. A format other
				// than 2 or 3 raises error 1.
				if (this.m_elemType is OracleTypeNUMBER || this.m_elemType is OracleTypeFLOAT || this.m_elemType is OracleTypeSINT32)
				{
					switch (format)
					{
					case 2:
						context.skip_bytes(23 * ((int)beginIndex - 1));
						break;
					case 3:
						context.skip_bytes(22 * ((int)beginIndex - 1));
						break;
					default:
						DBError.throwSqlException(1);
						break;
					}
				}
				else
				{
					// Other element types use the ARRAY's cached position. lastIndex is the index
					// whose start offset was saved by the previous decode, and 0 means none is
					// saved.
					long lastIndex = array.getLastIndex();
					if (lastIndex < beginIndex)
					{
						// When a position is saved, the context resumes from it. When none is
						// saved, the context is assumed to be at element 1 already. Skipped
						// elements are decoded with type 9 and no map only to move forward; their
						// results are discarded.
						if (lastIndex > 0L)
						{
							context.skip_to(array.getLastOffset());
						}
						else
						{
							lastIndex = 1L;
						}
						if (cacheOffsets)
						{
							for (long index = lastIndex; index < beginIndex; index += 1L)
							{
								array.setIndexOffset(index, context.offset());
								this.m_elemType.unpickle80rec(context, format, 9, null);
							}
						}
						else
						{
							for (long index = lastIndex; index < beginIndex; index += 1L)
							{
								this.m_elemType.unpickle80rec(context, format, 9, null);
							}
						}
					}
					else if (lastIndex > beginIndex)
					{
						// When seeking backwards, the per-index offset is used if one was cached
						// (anything other than -1). Otherwise the context rescans from element 1,
						// because it is assumed to be at element 1.
						long offset = array.getOffset(beginIndex);
						if (offset != -1L)
						{
							context.skip_to(offset);
						}
						else if (cacheOffsets)
						{
							for (long index = 1L; index < beginIndex; index += 1L)
							{
								array.setIndexOffset(index, context.offset());
								this.m_elemType.unpickle80rec(context, format, 9, null);
							}
						}
						else
						{
							for (int i = 1; i < beginIndex; i++)
							{
								this.m_elemType.unpickle80rec(context, format, 9, null);
							}
						}
					}
					else
					{
						// beginIndex equals the saved index, so its offset is known exactly.
						context.skip_to(array.getLastOffset());
					}
					// Saves the reached position as the new last index and offset before the
					// elements are decoded.
					array.setLastIndexOffset(beginIndex, context.offset());
				}
			}
			this.unpickle80rec_elems(context, array, (int)beginIndex, (int)accessLength, type, map, format);
			return array;
		}

		// Decodes count elements into target. Type 1 gives a Datum array, and type 2 gives a Java
		// array typed by the element type code. Types 4 to 8 give a native numeric array, allowed
		// only for NUMBER or FLOAT elements; other element types raise error 23. Any other type
		// raises error 1. When the cache style is 1, each element's start offset is saved under
		// its 1-based index.
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(new byte[]
		{
			161, 196, 45, 193, 255, 15, 69, 136,
			131, 132, 113, 104, 39, 235, 61, 9,
			226, 75, 132, 104, 39, 11, 233, 70,
			135, 229, 69, 50, 129, 131, 132, 113,
			104, 39, 230, 61, 9, 226, 75, 100,
			104, 39, 38, 201, 135, 226, 72, 109,
			141, 97, 41, 234, 61, 226, 71, 135,
			162, 134, 146
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private object unpickle80rec_elems(UnpickleContext context, ARRAY target, int startIndex, int count, int type, Map map, int format)
		{
			bool cacheOffsets = ArrayDescriptor.getCacheStyle(target) == 1;
			Datum[] datums;
			if (type != 1)
			{
				if (type != 2)
				{
					switch (type)
					{
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
						if (this.m_elemType is OracleTypeNUMBER || this.m_elemType is OracleTypeFLOAT)
						{
							// The native path takes its own offset 1 and count. It does not record
							// per-index offsets.
							target.setObjArray(OracleTypeNUMBER.unpickle80_nativeArray(context, 1L, count, type, format));
						}
						else
						{
							DBError.throwSqlException(23);
						}
						break;
					default:
						DBError.throwSqlException(1);
						break;
					}
				}
				else
				{
					object[] objects = ArrayDescriptor.makeJavaArray(count, this.m_elemType.getTypeCode());
					int index;
					if (cacheOffsets)
					{
						for (index = 0; index < count; index++)
						{
							target.setIndexOffset(startIndex + index, context.offset());
							objects[index] = this.m_elemType.unpickle80rec(context, format, type, map);
						}
					}
					else
					{
						for (index = 0; index < count; index++)
						{
							objects[index] = this.m_elemType.unpickle80rec(context, format, type, map);
						}
					}
					target.setObjArray(objects);
				}
			}
			else
			{
				datums = new Datum[count];
				int index;
				if (cacheOffsets)
				{
					for (index = 0; index < count; index++)
					{
						target.setIndexOffset(startIndex + index, context.offset());
						datums[index] = (Datum)this.m_elemType.unpickle80rec(context, format, type, map);
					}
				}
				else
				{
					for (index = 0; index < count; index++)
					{
						datums[index] = (Datum)this.m_elemType.unpickle80rec(context, format, type, map);
					}
				}
				target.setDatumArray(datums);
			}
			// Saves the index just past the decoded range with the current offset. With startIndex
			// 4 and count 3, index 7 is saved at the start of element 7, so a later read from 7 or
			// beyond can resume there.
			target.setLastIndexOffset(startIndex + count, context.offset());
			return target;
		}

		// Decodes an 8.1-format image. A body is read only when the header reports a collection
		// image with a locator, and not for styles 3 or 9 or for degenerate images. The full range
		// (first index 1, count -1) uses the simpler body decoder.
		[LineNumberTable(new byte[]
		{
			162, 107, 98, 131, 103, 174, 142, 106,
			44, 162, 102, 36, 165
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		internal virtual ARRAY unpickle81(PickleContext context, ARRAY target, long beginIndex, int count, int style, int type, Map map)
		{
			ARRAY array = target;
			if (array == null)
			{
				ArrayDescriptor descriptor = this.createArrayDescriptor();
				array = new ARRAY(descriptor, null, this.m_conn);
			}
			if (this.unpickle81_imgHeader(context, array, style, type))
			{
				if (beginIndex == 1L && count == -1)
				{
					this.unpickle81_imgBody(context, array, type, map);
				}
				else
				{
					this.unpickle81_imgBody(context, array, beginIndex, count, type, map);
				}
			}
			return array;
		}

		// Full 8.1 body decode. It skips one byte, reads the element count into the ARRAY's
		// length, and stops for type 0. Otherwise it decodes every element starting at index 1.
		[LineNumberTable(new byte[]
		{
			163, 21, 168, 103, 103, 164, 101, 35,
			231, 49
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void unpickle81_imgBody(PickleContext context, ARRAY target, int type, Map map)
		{
			context.readByte_pctx();
			int length = context.readLength_pctx();
			target.setLength(length);
			if (type == 0)
			{
				return;
			}
			this.unpickle81_imgBody_elems(context, target, 1, length, type, map);
		}

		// Ranged 8.1 body decode. It seeks to element beginIndex with the same cached-offset rules
		// as the older-layout ranged decoder, except that there is no fixed-size shortcut for
		// numeric elements. Skipped elements are decoded with type 9 and no map, and their results
		// are discarded.
		[LineNumberTable(new byte[]
		{
			162, 196, 168, 103, 103, 165, 141, 45,
			225, 69, 143, 103, 135, 101, 44, 162,
			131, 131, 133, 111, 240, 61, 12, 229,
			74, 101, 48, 236, 47, 229, 85, 135,
			105, 134, 8, 229, 70, 131, 133, 112,
			240, 61, 12, 226, 74, 101, 48, 236,
			45, 226, 89, 140, 206, 101, 37, 231,
			159, 178
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		internal virtual void unpickle81_imgBody(PickleContext context, ARRAY target, long beginIndex, int count, int type, Map map)
		{
			context.readByte_pctx();
			int length = context.readLength_pctx();
			target.setLength(length);
			if (type == 0)
			{
				return;
			}
			int accessLength = (int)this.getAccessLength(length, beginIndex, count);
			bool cacheOffsets = ArrayDescriptor.getCacheStyle(target) == 1;
			if (beginIndex > 1L && accessLength > 0)
			{
				// lastIndex 0 means no position is saved, so scanning starts at element 1 from the
				// current offset.
				long lastIndex = target.getLastIndex();
				if (lastIndex < beginIndex)
				{
					if (lastIndex > 0L)
					{
						context.skip_to(target.getLastOffset());
					}
					else
					{
						lastIndex = 1L;
					}
					if (cacheOffsets)
					{
						for (long index = lastIndex; index < beginIndex; index += 1L)
						{
							target.setIndexOffset(index, context.offset());
							this.m_elemType.unpickle81rec(context, 9, null);
						}
					}
					else
					{
						for (long index = lastIndex; index < beginIndex; index += 1L)
						{
							this.m_elemType.unpickle81rec(context, 9, null);
						}
					}
				}
				else if (lastIndex > beginIndex)
				{
					// A cached offset of -1 means element beginIndex was never recorded, so the
					// context rescans from element 1.
					long offset = target.getOffset(beginIndex);
					if (offset != -1L)
					{
						context.skip_to(offset);
					}
					else if (cacheOffsets)
					{
						for (int i = 1; i < beginIndex; i++)
						{
							target.setIndexOffset(i, context.offset());
							this.m_elemType.unpickle81rec(context, 9, null);
						}
					}
					else
					{
						for (int i = 1; i < beginIndex; i++)
						{
							this.m_elemType.unpickle81rec(context, 9, null);
						}
					}
				}
				else
				{
					context.skip_to(target.getLastOffset());
				}
				// Saves beginIndex and its offset as the ARRAY's last position before the elements
				// are decoded.
				target.setLastIndexOffset(beginIndex, context.offset());
			}
			this.unpickle81_imgBody_elems(context, target, (int)beginIndex, accessLength, type, map);
		}

		// 8.1 counterpart of the element decoder. Type 1 gives Datums, type 2 gives a Java array,
		// types 4 to 8 give a native numeric array for NUMBER or FLOAT only, and any other type
		// raises error 68. Offsets are saved per index when the cache style is 1, and the index
		// past the range is always saved at the end.
		[LineNumberTable(new byte[]
		{
			163, 42, 45, 193, 223, 15, 104, 131,
			132, 113, 98, 53, 225, 61, 9, 226,
			75, 100, 98, 53, 33, 201, 135, 229,
			69, 50, 161, 131, 132, 113, 243, 61,
			9, 226, 74, 100, 51, 169, 135, 226,
			72, 109, 141, 97, 39, 234, 61, 226,
			71, 98, 37, 165, 162, 98, 58, 165,
			244, 159, 176
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void unpickle81_imgBody_elems(PickleContext context, ARRAY target, int startIndex, int count, int type, Map map)
		{
			bool cacheOffsets = ArrayDescriptor.getCacheStyle(target) == 1;
			Datum[] datums;
			if (type != 1)
			{
				if (type != 2)
				{
					switch (type)
					{
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
						if (this.m_elemType is OracleTypeNUMBER || this.m_elemType is OracleTypeFLOAT)
						{
							target.setObjArray(OracleTypeNUMBER.unpickle81_nativeArray(context, 1L, count, type));
						}
						else
						{
							DBError.throwSqlException(23, "This feature is limited to numeric collection");
						}
						break;
					default:
						DBError.throwSqlException(68, "Invalid conversion type " + this.m_elemType);
						break;
					}
				}
				else
				{
					object[] objects = ArrayDescriptor.makeJavaArray(count, this.m_elemType.getTypeCode());
					int index;
					if (cacheOffsets)
					{
						for (index = 0; index < count; index++)
						{
							target.setIndexOffset(startIndex + index, context.offset());
							objects[index] = this.m_elemType.unpickle81rec(context, type, map);
						}
					}
					else
					{
						for (index = 0; index < count; index++)
						{
							objects[index] = this.m_elemType.unpickle81rec(context, type, map);
						}
					}
					target.setObjArray(objects);
				}
			}
			else
			{
				datums = new Datum[count];
				int index;
				if (cacheOffsets)
				{
					for (index = 0; index < count; index++)
					{
						target.setIndexOffset(startIndex + index, context.offset());
						datums[index] = (Datum)this.m_elemType.unpickle81rec(context, type, map);
					}
				}
				else
				{
					for (index = 0; index < count; index++)
					{
						datums[index] = (Datum)this.m_elemType.unpickle81rec(context, type, map);
					}
				}
				target.setDatumArray(datums);
			}
			target.setLastIndexOffset(startIndex + count, context.offset());
		}

		// Reads and checks the 8.1 image header and returns whether a body follows. The image must
		// be in 8.1 format and have a prefix, otherwise error 1 is raised. A collection image
		// gives true, a degenerate image gives false, and any other kind raises error 1. For style
		// 3 the image offset is recorded first, because setImage takes the current position.
		[LineNumberTable(new byte[]
		{
			162, 131, 130, 132, 181, 136, 104, 97,
			37, 165, 104, 97, 37, 165, 104, 34,
			130, 104, 34, 162, 97, 37, 165, 168,
			133, 111, 130, 132, 104, 103, 110, 162,
			166, 167, 168, 143
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		internal virtual bool unpickle81_imgHeader(PickleContext context, ARRAY target, int style, int type)
		{
			int isCollection = 1;
			if (style == 3)
			{
				target.setImage(context.image(), context.absolute_offset(), 0L);
			}
			int flags = (sbyte)context.readByte_pctx();
			if (!PickleContext.is81format_pctx((byte)flags))
			{
				DBError.throwSqlException(1, "Image is not in 8.1 format");
			}
			if (!PickleContext.hasPrefix_pctx((byte)flags))
			{
				DBError.throwSqlException(1, "Image has no prefix segment");
			}
			if (PickleContext.isCollectionImage_pctx((byte)flags))
			{
				isCollection = 1;
			}
			else if (PickleContext.isDegenerateImage_pctx((byte)flags))
			{
				isCollection = 0;
			}
			else
			{
				DBError.throwSqlException(1, "Image is not a collection image");
			}
			context.readByte_pctx();
			// Style 9 skips the image using a length read with true, minus 2, and returns false so
			// that no body is decoded.
			if (style == 9)
			{
				context.skip_bytes(context.readLength_pctx(true) - 2);
				return false;
			}
			if (style == 3)
			{
				// Style 3 stores the image length and moves to the recorded image offset plus that
				// length. The ARRAY then points into the image without holding decoded elements.
				long imageLength = context.readLength_pctx();
				target.setImageLength(imageLength);
				context.skip_to(target.getImageOffset() + imageLength);
				return false;
			}
			// Skips the prefix length, reads the locator length, skips one byte, and stores the
			// remaining locatorLength - 1 bytes as the locator.
			context.skipLength_pctx();
			int locatorLength = context.readLength_pctx();
			context.readByte_pctx();
			target.setLocator(context.readDataValue_pctx(locatorLength - 1));
			return isCollection != 0;
		}

		// Builds the type from a type name string and connection, leaving kind, size and element
		// type at their defaults.
		[LineNumberTable(new byte[]
		{
			1, 234, 53, 103, 104, 231, 70
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OracleTypeCOLLECTION(string str, oracle.jdbc.@internal.OracleConnection oc) : base(str, oc)
		{
			this.m_userCode = 0;
			this.m_maxSize = 0L;
			this.m_elemType = null;
		}

		// Collections expose no attribute types by index.
		[Throws(new string[] { "java.sql.SQLException" })]
		public override OracleType getAttrTypeAt(int i)
		{
			return null;
		}

		// The flag is ignored, so this reports error 1 like the one-argument form.
		[LineNumberTable(1029)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getAttributeName(int i, bool b)
		{
			return this.getAttributeName(i);
		}

		// With b true, this resolves and queries lazily through getAttributeType(int). With b
		// false, it returns only an already cached element type name, or null, and never queries.
		// Index 1 is the only valid index in both cases.
		[LineNumberTable(new byte[]
		{
			158, 135, 66, 99, 170, 100, 135, 112,
			137
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getAttributeType(int i, bool b)
		{
			if (b)
			{
				return this.getAttributeType(i);
			}
			if (i != 1)
			{
				DBError.throwSqlException(68);
			}
			if (this.m_hasName && this.m_attrTypeNames != null)
			{
				return this.m_attrTypeNames[0];
			}
			return null;
		}

		// Collections report no attributes.
		[Throws(new string[] { "java.sql.SQLException" })]
		public override int getNumAttrs()
		{
			return 0;
		}

		// Returns 2003, the value of java.sql.Types.ARRAY.
		public override int getTypeCode()
		{
			return 2003;
		}

		// A collection is never part of an object type hierarchy.
		[Throws(new string[] { "java.sql.SQLException" })]
		public override bool isInHierarchyOf(OracleType ot)
		{
			return false;
		}

		[Throws(new string[] { "java.sql.SQLException" })]
		public override bool isInHierarchyOf(StructDescriptor sd)
		{
			return false;
		}

		public override bool isObjectType()
		{
			return false;
		}

		// Writes an ARRAY as an 8.1 collection image and returns the number of bytes written.
		// lengthOffset is taken before the header is written, so patchImageLen_pctx can fill in
		// the image length once the full size is known. An ARRAY with a data segment writes an
		// element count and then each element, with null entries written as null markers. An ARRAY
		// without a data segment writes only its locator.
		[LineNumberTable(new byte[]
		{
			162, 34, 135, 103, 98, 137, 134, 168,
			137, 108, 136, 140, 133, 103, 41, 162,
			244, 59, 237, 52, 226, 96, 143, 136
		})]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override int pickle81(PickleContext pc, Datum d)
		{
			ARRAY array = (ARRAY)d;
			bool hasDataSeg = array.hasDataSeg();
			int written = 0;
			int lengthOffset = pc.offset() + 2;
			if (hasDataSeg)
			{
				Datum[] oracleArray = array.getOracleArray();
				// For kind 3, more elements than m_maxSize raise error 71 before anything is
				// written.
				if (this.m_userCode == 3 && oracleArray.Length > this.m_maxSize)
				{
					DBError.check_error(71, null);
				}
				written += pc.writeCollImageHeader_pctx(oracleArray.Length);
				for (int i = 0; i < oracleArray.Length; i++)
				{
					if (oracleArray[i] == null)
					{
						written += pc.writeEltNull_pctx();
					}
					else
					{
						written += this.m_elemType.pickle81(pc, oracleArray[i]);
					}
				}
			}
			else
			{
				written += pc.writeCollImageHeader_pctx(array.getLocator());
			}
			pc.patchImageLen_pctx(lengthOffset, written);
			return written;
		}

		// Reads the three fields in the same order that writeObject writes them: int kind, long
		// max size, then the element type object. Changing one method without the other corrupts
		// serialized instances.
		[Throws(new string[] { "java.io.IOException", "java.lang.ClassNotFoundException" })]
		[LineNumberTable(new byte[]
		{
			164, 14, 108, 108, 241, 51
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void readObject(ObjectInputStream inputstream)
		{
			this.m_userCode = inputstream.readInt();
			this.m_maxSize = inputstream.readLong();
			this.m_elemType = (OracleType)inputstream.readObject();
		}

		// Sets the connection on this type and on its element type, so that element decoding and
		// descriptor lookups use the same connection.
		[LineNumberTable(new byte[]
		{
			164, 21, 103, 238, 61
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public override void setConnection(oracle.jdbc.@internal.OracleConnection oc)
		{
			this.m_conn = oc;
			this.m_elemType.setConnection(oc);
		}

		// Null maps to null, and an ARRAY is returned as is. Any other object is wrapped in a new
		// ARRAY built with this type's cached descriptor and m_conn, not with the oc argument.
		[LineNumberTable(new byte[]
		{
			48, 131, 104, 167, 103, 176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public override Datum toDatum(object obj, oracle.jdbc.@internal.OracleConnection oc)
		{
			Datum result;
			if (obj != null)
			{
				if (obj is ARRAY)
				{
					result = (ARRAY)obj;
				}
				else
				{
					ArrayDescriptor descriptor = this.createArrayDescriptor();
					result = new ARRAY(descriptor, this.m_conn, obj);
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		// Decodes the whole collection (first index 1, count -1). It holds this instance's lock
		// while the seven-argument overload takes the connection lock.
		[LineNumberTable(new byte[]
		{
			179
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[Throws(new string[] { "java.sql.SQLException" })]
		public override Datum unlinearize(byte[] barr, long l, Datum d, int i, Map m)
		{
			return this.unlinearize(barr, l, d, 1L, -1, i, m);
		}

		// Full-range older-layout decode with style i1 and conversion type i2.
		[LineNumberTable(294)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		protected internal virtual ARRAY unpickle80(UnpickleContext uc, ARRAY array, int i1, int i2, Map m)
		{
			return this.unpickle80(uc, array, 1L, -1, i1, i2, m);
		}

		// Used when this collection is itself an element of another type. i1 is ignored, i2 is the
		// conversion type, and a new ARRAY is always created.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[LineNumberTable(395)]
		protected internal override object unpickle80rec(UnpickleContext uc, int i1, int i2, Map m)
		{
			return this.unpickle80rec(uc, null, i2, m);
		}

		// Full-range 8.1 decode: first index 1, count -1.
		[LineNumberTable(716)]
		[Throws(new string[] { "java.sql.SQLException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual ARRAY unpickle81(PickleContext context, ARRAY target, int style, int type, Map map)
		{
			return this.unpickle81(context, target, 1L, -1, style, type, map);
		}

		// Writes the collection fields in the order readObject expects.
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[]
		{
			163, 254, 108, 108, 238, 52
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeObject(ObjectOutputStream outputstream)
		{
			outputstream.writeInt(this.m_userCode);
			outputstream.writeLong(this.m_maxSize);
			outputstream.writeObject(this.m_elemType);
		}

		// .NET serialization constructor. It only passes its arguments to the base class and sets
		// no collection fields.
		[HideFromJava]
		protected OracleTypeCOLLECTION(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
