/*
 * Holds the attributes of a database object value in up to three forms: a pickled STRUCT, an array
 * of Datum values and an array of converted objects. Each form is filled lazily from the others on
 * first read. Every setter clears the other form of the slot it writes and clears pickledCorrect.
 * toDatum then rebuilds the STRUCT from the Datum form. Which of the two factory arrays is set
 * depends on the constructor, and every per-index branch checks old_factories first.
 */
using System;
using oracle.sql;
using java.sql;
using System.Runtime.CompilerServices;
namespace oracle.jpub.runtime
{
	public class MutableStruct : java.lang.Object
	{
		/// <summary>
		/// Attribute count, taken from the factory array's length; every lazily created array gets
		/// this size.
		/// </summary>
		internal int length;

		internal STRUCT pickled;

		internal Datum[] datums;

		internal object[] attributes;

		internal oracle.sql.CustomDatumFactory[] old_factories;

		internal oracle.sql.ORADataFactory[] factories;

		internal int[] sqlTypes;

		/// <summary>
		/// True while pickled matches every current value; toDatum rebuilds the STRUCT only when
		/// this is false.
		/// </summary>
		internal bool pickledCorrect;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getAttribute(int index)
		{
			// A null slot counts as not yet converted, so an attribute whose value is SQL null is
			// converted again on every call.
			object result = getLazyAttributes()[index];
			if (result == null)
			{
				Datum datum = getLazyDatums()[index];
				if (old_factories == null)
				{
					result = Util.convertToObject(datum, sqlTypes[index], factories[index]);
					attributes[index] = result;
					// A mutable value (a LOB, or a STRUCT, ARRAY or OPAQUE with a factory) may be
					// changed by the caller after it is returned, so its Datum slot is dropped and
					// later rebuilt from the object.
					if (Util.isMutable(datum, factories[index]))
					{
						resetDatum(index);
					}
				}
				else
				{
					result = Util.convertToObject(datum, sqlTypes[index], old_factories[index]);
					attributes[index] = result;
					if (Util.isMutable(datum, old_factories[index]))
					{
						resetDatum(index);
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual Datum getDatumAttribute(int index, java.sql.Connection connection)
		{
			// An empty Datum slot is filled by converting the object form through
			// Util.convertToOracle and cached; getOracleAttribute passes a null connection here.
			Datum result = getLazyDatums()[index];
			if (result == null)
			{
				object attribute = getLazyAttributes()[index];
				result = Util.convertToOracle(attribute, connection);
				datums[index] = result;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual Datum[] getDatumAttributes(java.sql.Connection connection)
		{
			for (int index = 0; index < length; index++)
			{
				getDatumAttribute(index, connection);
			}
			// Returns a shallow copy, so callers cannot replace slots in the cached array.
			return (Datum[])datums.Clone();
		}

		internal virtual object[] getLazyAttributes()
		{
			if (attributes == null)
			{
				attributes = new object[length];
			}
			return attributes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual Datum[] getLazyDatums()
		{
			if (datums == null)
			{
				// On first use the Datum array is unpickled from the STRUCT. A slot whose object
				// form is already set is cleared, because that object takes precedence and must be
				// converted again; this also marks the STRUCT stale.
				if (pickled != null)
				{
					datums = pickled.getOracleAttributes();
					pickledCorrect = true;
					if (attributes != null)
					{
						for (int index = 0; index < length; index++)
						{
							if (attributes[index] != null)
							{
								datums[index] = null;
								pickledCorrect = false;
							}
						}
					}
				}
				else
				{
					datums = new Datum[length];
				}
			}
			return datums;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getOracleAttribute(int index)
		{
			object result;
			// Attributes without a factory are handed out in Datum form; if that Datum is mutable
			// the caller may change it in place, so the STRUCT is marked stale. Attributes with a
			// factory go through getAttribute.
			if (old_factories == null)
			{
				if (factories[index] == null)
				{
					result = getDatumAttribute(index, null);
					Datum datum = getLazyDatums()[index];
					if (Util.isMutable(datum, factories[index]))
					{
						pickledCorrect = false;
					}
				}
				else
				{
					result = getAttribute(index);
				}
			}
			else if (old_factories[index] == null)
			{
				result = getDatumAttribute(index, null);
				Datum datum = getLazyDatums()[index];
				if (Util.isMutable(datum, old_factories[index]))
				{
					pickledCorrect = false;
				}
			}
			else
			{
				result = getAttribute(index);
			}
			return result;
		}

		internal virtual void resetAttribute(int index)
		{
			if (attributes != null)
			{
				attributes[index] = null;
			}
		}

		internal virtual void resetDatum(int index)
		{
			if (datums != null)
			{
				datums[index] = null;
			}
			pickledCorrect = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setAttribute(int index, object value)
		{
			// For a null value the Datums are unpickled first, so resetDatum can clear this slot.
			// Otherwise a later unpickling would keep the old Datum, because it clears only slots
			// with a non-null object.
			if (value == null)
			{
				getLazyDatums();
			}
			resetDatum(index);
			getLazyAttributes()[index] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void setDatumAttribute(int index, Datum datum)
		{
			// Drops the object form so getAttribute converts the new Datum again.
			resetAttribute(index);
			getLazyDatums()[index] = datum;
			pickledCorrect = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Datum toDatum(java.sql.Connection connection, string typeName)
		{
			// A stale STRUCT is rebuilt from the Datum form of all attributes; objects are
			// converted with this connection.
			if (!pickledCorrect)
			{
				StructDescriptor structDescriptor = StructDescriptor.createDescriptor(typeName, connection);
				object[] datumAttributes = getDatumAttributes(connection);
				pickled = new STRUCT(structDescriptor, connection, datumAttributes);
				pickledCorrect = true;
			}
			return pickled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MutableStruct(STRUCT structValue, int[] types, CustomDatumFactory[] customFactories)
		{
			// Starting from a STRUCT, all forms agree, and attributes are unpickled only when
			// read.
			length = customFactories.Length;
			pickled = structValue;
			old_factories = customFactories;
			sqlTypes = types;
			pickledCorrect = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MutableStruct(STRUCT structValue, int[] types, oracle.sql.ORADataFactory[] oraDataFactories)
		{
			length = oraDataFactories.Length;
			pickled = structValue;
			factories = oraDataFactories;
			sqlTypes = types;
			pickledCorrect = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MutableStruct(object[] values, int[] types, CustomDatumFactory[] customFactories)
		{
			// Starting from objects, no STRUCT exists yet, so the first toDatum must build one.
			length = customFactories.Length;
			attributes = values;
			old_factories = customFactories;
			sqlTypes = types;
			pickledCorrect = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MutableStruct(object[] values, int[] types, oracle.sql.ORADataFactory[] oraDataFactories)
		{
			length = oraDataFactories.Length;
			attributes = values;
			factories = oraDataFactories;
			sqlTypes = types;
			pickledCorrect = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getAttributes()
		{
			// Converts every slot, then returns the internal array itself rather than a copy.
			for (int index = 0; index < length; index++)
			{
				getAttribute(index);
			}
			return attributes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getOracleAttributes()
		{
			object[] oracleAttributes = new object[length];
			for (int index = 0; index < length; index++)
			{
				oracleAttributes[index] = getOracleAttribute(index);
			}
			return oracleAttributes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setDoubleAttribute(int index, double value)
		{
			// Boxed into a java.lang wrapper, which Util.convertToOracle turns into a NUMBER.
			setAttribute(index, new java.lang.Double(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setFloatAttribute(int index, float value)
		{
			setAttribute(index, new java.lang.Float(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setIntAttribute(int index, int value)
		{
			setAttribute(index, new java.lang.Integer(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setOracleAttribute(int index, object value)
		{
			// Slots without a factory take the value cast to Datum; the others store it as an
			// object.
			if (old_factories == null)
			{
				if (factories[index] == null)
				{
					setDatumAttribute(index, (Datum)value);
				}
				else
				{
					setAttribute(index, value);
				}
			}
			else if (old_factories[index] == null)
			{
				setDatumAttribute(index, (Datum)value);
			}
			else
			{
				setAttribute(index, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Datum toDatum(oracle.jdbc.OracleConnection connection, string typeName)
		{
			// Both connection overloads forward to the java.sql.Connection version.
			return toDatum((java.sql.Connection)connection, typeName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public virtual Datum toDatum(oracle.jdbc.driver.OracleConnection connection, string typeName)
		{
			return toDatum((java.sql.Connection)connection, typeName);
		}
	}
}
