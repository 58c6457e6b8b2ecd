/*
 * Keeps an ordered set of DBItem entries in one of two modes fixed at construction: a growable
 * vector or a fixed-size array, with the unused store left null. Every accessor branches on
 * m_dynamic to pick the store. Calls that suit only one mode raise SQLException 89 through DBError
 * in the other, and bad fixed-mode indices raise 46.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.sql;
using java.util;

namespace oracle.jdbc.dbaccess
{
	public class DBData : object
	{
		/// <summary>
		/// True means items live in m_vector and m_items stays null; false means the reverse.
		/// </summary>
		private bool m_dynamic;

		private DBItem[] m_items;

		private java.util.Vector m_vector;

		/// <summary>
		/// Creates an empty growable store; entries are appended with addItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			66, 232, 159, 174, 103, 103, 231, 160,
			92, 103, 235, 51
		})]
		public DBData()
		{
			this.m_dynamic = false;
			this.m_items = null;
			this.m_vector = null;
			this.m_dynamic = true;
			this.m_vector = new java.util.Vector();
		}

		/// <summary>
		/// Creates i slots, all null until setItem fills them; getNItems reports i however many are
		/// filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			1, 232, 47, 103, 103, 231, 93, 103,
			236, 49
		})]
		public DBData(int i)
		{
			this.m_dynamic = false;
			this.m_items = null;
			this.m_vector = null;
			this.m_dynamic = false;
			this.m_items = new DBItem[i];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			110, 137, 135, 108
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual int addItem(DBItem dbi)
		{
			// Only the growable store can be appended to; the returned count is the new size, so a
			// first add returns 1 and a second returns 2.
			if (!this.m_dynamic)
			{
				DBError.throwSqlException(89);
			}
			this.m_vector.addElement(dbi);
			return this.m_vector.size();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 166, 102, 103, 231, 50
		})]
		public void cleanup()
		{
			this.clearItems();
			this.m_vector = null;
			this.m_items = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 56, 158, 172, 114, 97, 233, 38
		})]
		public virtual void clearItem(int i)
		{
			// Dynamic mode removes the entry so later items shift down one index; fixed mode only
			// empties the slot and keeps the count.
			if (this.m_dynamic && this.m_vector != null && i < this.m_vector.size())
			{
				this.m_vector.removeElementAt(i);
			}
			if (this.m_items == null || i >= this.m_items.Length)
			{
				return;
			}
			this.m_items[i] = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 129, 136, 136, 235, 60, 226, 73,
			136, 100, 41, 238, 35
		})]
		public void clearItems()
		{
			if (this.m_dynamic)
			{
				if (this.m_vector != null)
				{
					this.m_vector.removeAllElements();
				}
			}
			else
			{
				if (this.m_items == null)
				{
					return;
				}
				for (int i = 0; i < this.m_items.Length; i++)
				{
					this.m_items[i] = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 220, 130, 136, 100, 39, 130, 105,
			34, 162, 242, 57, 226, 75, 103, 233,
			77
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual DBItem getItem(int i)
		{
			DBItem result = null;
			// Dynamic mode returns null for reads past the end: with two items, getItem(5) gives
			// null, while a fixed store of three throws on getItem(3).
			if (this.m_dynamic)
			{
				if (i < 0)
				{
					DBError.throwSqlException(46);
				}
				else if (i >= this.getNItems())
				{
					result = null;
				}
				else
				{
					result = (DBItem)this.m_vector.elementAt(i);
				}
			}
			else
			{
				this.checkItemNumber(i);
				result = this.m_items[i];
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(300)]
		public virtual int getNItems()
		{
			return (!this.m_dynamic) ? this.m_items.Length : this.m_vector.size();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 75, 137, 167, 238, 41
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void removeFirstItem()
		{
			if (!this.m_dynamic)
			{
				DBError.throwSqlException(89);
			}
			// Later items shift down one index; on an empty vector Vector.removeElementAt throws.
			this.m_vector.removeElementAt(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			48, 136, 135, 103, 233, 38
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		public virtual void setItem(int i, DBItem dbi)
		{
			// The array never grows, so the index must already lie inside it.
			if (this.m_dynamic)
			{
				DBError.throwSqlException(89);
			}
			this.checkItemNumber(i);
			this.m_items[i] = dbi;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 15, 237, 77, 233, 36
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		private void checkItemNumber(int i)
		{
			// Valid indices run from 0 to getNItems() minus one.
			if (i < 0 || i >= this.getNItems())
			{
				DBError.throwSqlException(46);
			}
		}

		public bool isDynamic()
		{
			return this.m_dynamic;
		}
	}
}
