/*
 * Holds the per-column type descriptors and per-row value items for one statement, in either a
 * fixed layout of m_arrayDepth rows per column or a dynamic layout where each column's items are
 * appended one by one. Bind-side sets (m_dataSetType other than 0) keep first-row types and items
 * in temporary arrays while m_noOfArgs is still growing; rowCompleted then moves them into types,
 * data and m_last_bind_values, and later rows reuse or recreate items in place. Define-side sets
 * (m_dataSetType 0) get column types through setType and setNoOfDefineCol, and build every row at
 * once when rowCompleted runs. The check methods compare this set with another DBDataSetImpl, and
 * the cleanup methods return the object to its first-row state for reuse.
 */
using System;
using System.Linq;
using System.Text;
namespace oracle.jdbc.dbaccess{
public class DBDataSetImpl : DBDataSet {
    private const bool DEBUG = false;
    protected internal oracle.jdbc.driver.OracleConnection m_connection;
    protected internal oracle.jdbc.driver.OracleStatement m_statement;
    /// <summary>
    /// When true, each column's DBData grows by addItem and m_arrayDepth is 0; when false, each
    /// column holds exactly m_arrayDepth rows addressed by index.
    /// </summary>
    private bool m_dynamic = false;
    private int m_arrayDepth = 0;
    /// <summary>
    /// Set after column data has been dropped or cleared, so the next _bindsRowCompleted knows it
    /// must allocate the columns again before storing values.
    /// </summary>
    private bool m_cleanedData = false;
    /// <summary>
    /// Read once from the statement and kept with m_sql_kind_cached, so _createOrGetBindDBType does
    /// not ask the statement again for every bind.
    /// </summary>
    private sbyte m_sql_kind;
    private bool m_sql_kind_cached;
    /// <summary>
    /// Number of columns in use; on the first bind row it grows to the highest index seen plus one.
    /// </summary>
    private int m_noOfArgs;
    /// <summary>
    /// 0 selects the define path in rowCompleted and setType; any other value selects the bind
    /// path, and 1 and 2 change how items and buffers are allocated there.
    /// </summary>
    protected internal int m_dataSetType;
    protected internal DBData[] data;
    protected internal DBType[] types;
    /// <summary>
    /// Per column, the item most recently bound; for m_dataSetType 1 these are copied into the
    /// current row when a row is completed.
    /// </summary>
    private DBItem[] m_last_bind_values = null;
    private bool newDBType = false;
    /// <summary>
    /// First-row staging area, indexed by column and grown on demand, because data and types are
    /// only sized once the first row is complete.
    /// </summary>
    private DBItem[] m_tmp_first_row_items = null;
    private DBType[] m_tmp_first_row_types = null;
    protected internal bool m_first_row;
    /// <summary>
    /// Form of use per column, 0-based; unset or zero entries read back as 1 through getFormOfUse.
    /// </summary>
    private short[] form_of_use;
    private static int _MIN_ARG_COUNT = 1;

    
    /// <summary>
    /// The first int is the row count per column and the second the data set kind; init only resets
    /// the other fields, so these are kept.
    /// </summary>
    public DBDataSetImpl (oracle.jdbc.driver.OracleConnection oc, oracle.jdbc.driver.OracleStatement os, int i1, int i2)
      {
	init ();

	m_connection = oc;
	m_statement = os;
	m_arrayDepth = i1;
	m_dataSetType = i2;
      }


    
    /// <summary>
    /// Creates the column's DBData only if it is missing: an unsized one in dynamic mode, one with
    /// m_arrayDepth rows otherwise.
    /// </summary>
    private void _allocData (int a)
      {
	if (data[a] != null)
	  {
	    return;
	  }

	data[a] = m_dynamic ? new DBData () : new DBData (m_arrayDepth);
      }

    
    /// <summary>
    /// Fixed layout only; in dynamic mode it throws error 89 before allocating anything.
    /// </summary>
    private void _allocDataAndItems (int a) //  throws SQLException
    {
      if (m_dynamic) {
        /* Dynamic recordsets cannot have multiple rows */
        DBError.throwSqlException (89);
      }
      _allocData (a);
      _allocItemsAndBuffers (a);
    }


    
    /// <summary>
    /// Replaces every item of the column with a fresh one for its type, and gives it a buffer
    /// unless the type is a stream or has code 109 or 111, which stay unbuffered here.
    /// </summary>
    private void _allocItemsAndBuffers (int a) //  throws SQLException
    {
      bool var2 = true;
      int var3 = data [a].getNItems ();
      DBType var4 = types [a];

      for (int var5 = 0; var5 < var3; ++var5) {
        data [a].setItem (var5, this.m_connection . db_access . createDBItem (var4));
        if (var4.is_stream != var2 && var4.type != 109 && var4.type != 111) {
          data [a].getItem (var5).allocBuffer ();
        }
      }
    }

    
    /// <summary>
    /// Makes sure the staging arrays can hold index a, and allocates the item array only when b is
    /// true. The first allocation is max(a + 1, 1) long; growth doubles the larger of a + 1 and the
    /// old length, e.g. old length 3 and a = 5 gives max(6, 3) = 6 and new arrays of 12.
    /// </summary>
    private void _alloc_tmp_binds (int a, bool b)
      {
	int c = b ? 1 : 0;

	if (m_tmp_first_row_types == null)
	  {
	    int d = java.lang.Math.max (a + 1, _MIN_ARG_COUNT);
	    if (c != 0)
	      {
		m_tmp_first_row_items = new DBItem[d];
	      }
	    m_tmp_first_row_types = new DBType[d];
	  }
	else if (a >= m_tmp_first_row_types.Length)
	  {
	    int d = m_tmp_first_row_types.Length;
	    d = java.lang.Math.max (a + 1, d);
	    if (c != 0)
	      {
		DBItem[] e = new DBItem[2 * d];
		Array.Copy(m_tmp_first_row_items,0, e, 0,
		      m_tmp_first_row_items.Length);
		m_tmp_first_row_items = e;
	      }
	    DBType[] f = new DBType[2 * d];
	    Array.Copy(m_tmp_first_row_types,0, f, 0, m_tmp_first_row_types.Length);
	    m_tmp_first_row_types = f;
	  }
      }

    
    /// <summary>
    /// Finishes row a of a bind set. A row index of -1 first switches the set to the dynamic
    /// layout. On the first row it sizes data, types and m_last_bind_values to m_noOfArgs and moves
    /// the staged entries across. After that it reallocates cleaned columns, and for kind 1 stores
    /// the last bound items as row a.
    /// </summary>
    private void _bindsRowCompleted (int a) //  throws SQLException
    {
      int var3;
      if (a == -1 && !m_dynamic) {
        _transformToDynamic ();
      }

      if (m_first_row != false) {
        m_first_row = false;
        // Only slots that received a type while staging get data below; columns never bound stay
        // null in data and types.
        data = new DBData [m_noOfArgs];
        types = new DBType [m_noOfArgs];
        m_last_bind_values = new DBItem [m_noOfArgs];

        for (var3 = 0; var3 < m_noOfArgs; ++var3) {
          if (m_tmp_first_row_types != null && m_tmp_first_row_types [var3] != null) {
            types [var3] = m_tmp_first_row_types [var3];
            // Kind 1 keeps the staged item as the last bind value and allocates only an empty
            // DBData, because the item itself is stored into the row further down; other kinds get
            // fresh items and buffers for every row.
            if (m_dataSetType == 1) {
              m_last_bind_values [var3] = m_tmp_first_row_items [var3];
              _allocData (var3);
            } else {
              _allocDataAndItems (var3);
            }
          }
        }

        // The staging arrays are emptied and dropped once copied, so any further _getBindDBType
        // call reads from types instead.
        if (m_tmp_first_row_types != null) {
          for (var3 = 0; var3 < m_tmp_first_row_types.Length; ++var3) {
            m_tmp_first_row_types [var3] = null;
            m_tmp_first_row_items [var3] = null;
          }

          m_tmp_first_row_items = null;
          m_tmp_first_row_types = null;
        }
      }

      // After a clear, columns with a known type get their data again; for kinds other than 1 this
      // recreates every item of the column through _allocItemsAndBuffers.
      if (m_cleanedData) {
        for (var3 = 0; var3 < m_noOfArgs; ++var3) {
          if (types != null && types [var3] != null) {
            if (m_dataSetType == 1) {
              _allocData (var3);
            } else {
              _allocDataAndItems (var3);
            }
          }
        }

        m_cleanedData = false;
      }

      // Dynamic sets append the value, fixed sets write it at row a; _setDBItem throws error 44 if
      // the column has no data.
      if (m_dataSetType == 1) {
        for (var3 = 0; var3 < types.Length; ++var3) {
          if (m_last_bind_values [var3] != null) {
            _setDBItem (m_last_bind_values [var3], var3, a);
          }
        }
      }
    }

    
    /// <summary>
    /// Calls cleanup on each column's DBData and nulls it, but keeps the data array itself so its
    /// length still gives the column count.
    /// </summary>
    public void _cleanData ()
      {
	if (data != null)
	  {
	    int a = data.Length;

	    for (int b = 0; b < a; b++)
	      {
		if (data[b] != null)
		  {
		    (data[b]).cleanup ();
		    data[b] = null;
		  }
	      }

	    m_cleanedData = true;
	  }
      }

    
    /// <summary>
    /// Returns the current type of column i1, or a new one when there is none or its type code
    /// differs from i2. newDBType records which case happened; setBytesBindItem reads it right
    /// after.
    /// </summary>
    protected internal virtual DBType _createOrGetBindDBType (int i1,
					       int i2)
      //  throws SQLException
    {
      DBType var3 = _getBindDBType (i1);
      if (var3 == null || var3.type != i2) {
        newDBType = true;
        if (!m_sql_kind_cached) {
          m_sql_kind = (sbyte) m_statement.getSqlKind ();
          m_sql_kind_cached = true;
        }

        // For SQL kind 1 the second flag depends on whether this is a kind 1 set and the third is
        // true; every other kind passes true and the column's form of use instead.
        if (m_sql_kind == 1) {
          var3 = this.m_connection.db_access.createDBType (i2,
                m_dataSetType == 1 ? true : false,
              true);
        } else {
          var3 = this.m_connection.db_access.createDBType (i2, true,
              this.getFormOfUse (i1));
        }
      } else {
        newDBType = false;
      }

      return var3;
    }

    
    /// <summary>
    /// On the first row it always returns a new item. Later it reuses row i2's item unless that
    /// item is missing or equals the item of the row before; for row 0 the row before is the
    /// column's last item. Reused items are reinitialized to the type's max_length.
    /// </summary>
    protected internal virtual DBItem _createOrGetDBItem (int i1, DBType dbt,
						int i2)
      //  throws SQLException
    {
      DBItem var4;
      if (m_first_row) {
        var4 = this.m_connection.db_access.createDBItem (dbt);
      } else {
        var4 = _getDBItem (i1, i2);
        DBItem var5;
        if (i2 == 0) {
          var5 = _getLastDBItem (i1);
        } else {
          var5 = _getDBItem (i1, i2 - 1);
        }

        if (var4 == null || var5 != null &&
            var5.Equals (var4)) {
          var4 = this.m_connection.db_access.createDBItem (dbt);
        } else {
          var4.reinitialize (dbt.max_length);
        }
      }

      return var4;
    }

    
    /// <summary>
    /// Ends the first define row. A fixed set must have at least one column type, otherwise error
    /// 21; it then gets a DBData of m_arrayDepth rows per column. One item is built per column and
    /// copied into every row by _setRowItems.
    /// </summary>
    private void _definesRowCompleted () //  throws SQLException
    {
      m_first_row = false;
      if (!m_dynamic) {
        if (types == null) {
          DBError.throwSqlException (21);
        }
        if (types.Length == 0) {
          DBError.throwSqlException (21);
        }

        int var2 = types.Length;
        data = new DBData [var2];
        for (int var3 = 0; var3 < var2; ++var3) {
          data [var3] = new DBData (m_arrayDepth);
        }
      }

      for (int var4 = 0; var4 < m_noOfArgs; ++var4) {
        DBType var5 = types [var4];
        DBItem var6 = this.m_connection.db_access.createDBItem (var5);
        // Buffers are allocated as in _allocItemsAndBuffers: never for stream types or for codes
        // 109 and 111.
        if (var5.type != 109 && var5.type != 111 && var5.is_stream != true) {
          var6.allocBuffer ();
        }
        _setRowItems (var4, var6);
      }
    }

    
    /// <summary>
    /// On the first row this also raises m_noOfArgs to cover index i and grows the staging arrays,
    /// so merely asking for a type extends the column count. Later rows read types and return null
    /// for indexes out of range.
    /// </summary>
    protected internal virtual DBType _getBindDBType (int i) //  throws SQLException
    {
      DBType var2;
      if (m_first_row) {
        if (i + 1 > m_noOfArgs) {
          m_noOfArgs = i + 1;
        }
        _alloc_tmp_binds (i, true);
        var2 = m_tmp_first_row_types [i];
      } else {
        var2 = _getDBType (i);
      }

      return var2;
    }

    public sealed override DBItem _getDBItem (int i1, int i2) {
      return data == null || data [i1] == null ? null : data [i1].getItem (i2);
    }

    private DBType _getDBType (int a) {
      return types != null && a >= 0 && a < types.Length ? types [a] : null;
    }

    /// <summary>
    /// Dynamic sets return the item added last, or null when the column is empty; fixed sets return
    /// the item at row m_arrayDepth - 1.
    /// </summary>
    private DBItem _getLastDBItem (int a) {
      if (data != null && data [a] != null) {
        if (m_dynamic) {
          int var2 = data [a].getNItems ();
          return var2 == 0 ? null : data [a].getItem (var2 - 1);
        } else {
          return data [a].getItem (m_arrayDepth - 1);
        }
      } else {
        return null;
      }
    }

    
    /// <summary>
    /// First-row items go to the staging array, later ones to m_last_bind_values; neither path
    /// checks the index against the array length.
    /// </summary>
    protected internal virtual void _setBindDBItem (int i, DBItem dbi)
      {
	if (m_first_row)
	  {
	    m_tmp_first_row_items[i] = dbi;
	  }
	else
	  {
	    m_last_bind_values[i] = dbi;
	  }
      }

    
    /// <summary>
    /// Sets the type's form of use from form_of_use and picks the national or database character
    /// set to match. While the first row is staged only the first type given for a slot is kept;
    /// later types for that slot are not stored there.
    /// </summary>
    protected internal virtual void _setBindDBType (int i,
					 DBType dbt)
      //  throws SQLException
    {
      dbt.FormOfUse = getFormOfUse (i);

      if (dbt.isNType ())
	{
	  dbt.ncs = m_connection.conversion.getNCharSet ();
	}
      else
	{
	  dbt.ncs = m_connection.conversion.getDbCharSet ();
	}

      if (m_first_row)
	{
	  if (m_tmp_first_row_types[i] == null)
	    {
	      m_tmp_first_row_types[i] = dbt;
	    }
	}
      else
	{
	  _setDBType (i, dbt);
	}
    }

    
    /// <summary>
    /// The row index c is used only in the fixed layout; dynamic sets append, so items end up in
    /// call order.
    /// </summary>
    private void _setDBItem (DBItem a, int b, int c) //  throws SQLException
    {
      if (data [b] == null) {
        DBError.throwSqlException (44);
      }

      if (m_dynamic) {
        data [b].addItem (a);
      } else {
        data [b].setItem (c, a);
      }
    }

    /// <summary>
    /// Indexes outside the types array are ignored without error.
    /// </summary>
    private void _setDBType (int a, DBType b) {
      if (types != null && a >= 0 && a < types.Length) {
        types [a] = b;
      }
    }

    
    /// <summary>
    /// Row 0 gets b itself and each further row gets a clone for the column's type, e.g. a depth of
    /// 3 gives b, clone, clone. Dynamic sets throw error 89.
    /// </summary>
    private void _setRowItems (int a, DBItem b) //  throws SQLException
    {
      if (m_dynamic) {
        /* Dynamic recordsets cannot have multiple rows */
        DBError.throwSqlException (89);
      }

      data [a].setItem (0, b);

      for (int var3 = 1; var3 < this.m_arrayDepth; ++var3) {
        DBItem var4 = b.clone (this.types [a], this.m_connection.db_access);
        this.data [a].setItem (var3, var4);
      }
    }

    
    /// <summary>
    /// Switches to the appending layout. If the first row is already done, all existing column data
    /// is dropped and every column with a types slot gets a new empty DBData; m_cleanedData stays
    /// set from _cleanData.
    /// </summary>
    private void _transformToDynamic ()
      {
	m_dynamic = true;
	m_arrayDepth = 0;


	if (!m_first_row)
	  {
	    _cleanData ();

	    for (int a=0; a<types.Length; a++)
	      {
		_allocData(a);
	      }
	  }
      }

    /// <summary>
    /// Forgets the last bound items before dropping column data, so a later _bindsRowCompleted has
    /// no old values to copy in.
    /// </summary>
    public sealed override void cleanData ()
      {
	if (m_last_bind_values != null)
	  {
	    int a = m_last_bind_values.Length;

	    for (int b = 0; b < a; b++)
	      {
		if (m_last_bind_values[b] != null)
		  {
		    m_last_bind_values[b] = null;
		  }
	      }
	  }

	_cleanData ();
      }

    /// <summary>
    /// Resetting m_noOfArgs to 0 lets the next first row or setNoOfDefineCol rebuild the column
    /// count from scratch.
    /// </summary>
    public sealed override void cleanTypes()
      {
	if (types != null)
	  {
	    for (int a = 0; a < types.Length; a++)
	      {
		types[a] = null;
	      }
	  }

	types = null;
	m_noOfArgs = 0;
      }


    /// <summary>
    /// Returns 1 when no entry exists, e.g. form_of_use of length 2 and i = 5, or when the stored
    /// entry is 0.
    /// </summary>
    public override short getFormOfUse (int i)
      {
	if (form_of_use == null)
	  {
	    return 1;
	  }

	if (form_of_use.Length <= i)
	  {
	    return 1;
	  }

	if (form_of_use[i] == 0)
	  {
	    return 1;
	  }

	return form_of_use[i];
      }


    /// <summary>
    /// m_arrayDepth, m_dataSetType, the connection, the statement and the cached SQL kind are not
    /// reset here.
    /// </summary>
    private void init ()
      {
	m_dynamic = false;
	m_first_row = true;
	m_noOfArgs = 0;
	data = null;
	types = null;
	m_cleanedData = false;
      }


    public override void setFirstRow (bool b)
      {
	bool var2 = b ? true : false;
	this.m_first_row = var2;
      }

    /// <summary>
    /// Only fixed define sets resize; the new types array keeps the first min(old, new) entries.
    /// Old length 3 and i = 5 keeps three types and adds two null slots; old 5 and i = 2 keeps two.
    /// </summary>
    public override void setNoOfDefineCol (int i) {
      if (!m_dynamic && this.m_dataSetType == 0) {
        m_noOfArgs = i;
        DBType[] var2 = this.types;
        this.types = new DBType [this.m_noOfArgs];
        if (var2 != null) {
          int var3 = this.m_noOfArgs >= var2.Length
              ? var2.Length
              : this.m_noOfArgs;

          for (int var4 = 0; var4 < var3; ++var4) {
            this.types [var4] = var2 [var4];
          }
        }
      }
    }

    /// <summary>
    /// Arguments are column index, type code, external type, maximum size and form of use.
    /// </summary>
    public override void setType (int i1, int i2, int i3, int i4, short s) {
      int a = s;
      DBType var6;
      if (m_dataSetType == 0) {
        if (i1 + 1 > m_noOfArgs) {
          setNoOfDefineCol (i1 + 1);
        }
        var6 = this.m_connection.db_access.createDBType (i2, false);
        // For codes 96, 1 and 999 a positive size goes through setMaxSize; for other codes it can
        // only lower max_length, e.g. 10 below 22 becomes 10 while 40 leaves 22 as it is.
        if (i2 == 96 || i2 == 1 || i2 == 999) {
          if (i4 > 0) {
            var6.setMaxSize (i4);
          }
        } else if (i4 > 0 && i4 < var6.max_length) {
          var6.max_length = i4;
        }

        var6.FormOfUse = (short) a;
        if (var6.isNType ()) {
          var6.ncs = this.m_connection.conversion.getNCharSet ();
        } else {
          var6.ncs = this.m_connection.conversion.getDbCharSet ();
        }

        this._setDBType (i1, var6);
      } else {
        // The bind path reuses or creates the type, with the same rule that a size only lowers
        // max_length, and then registers it through the first-row or later-row route.
        var6 = _createOrGetBindDBType (i1, i2);
        if (i4 > 0 && i4 < var6.max_length) {
          var6.max_length = i4;
        }

        _setBindDBType (i1, var6);
        // Kind 2 sets past their first row get the column's data and items right away, since no
        // rowCompleted will allocate it for this type.
        if (this.m_dataSetType == 2 &&
            !this.m_first_row) {
          _allocDataAndItems (i1);
        }
      }

      var6.setExternalType (i3);
    }

    private void _createArrayFromTypes (int a) // throws SQLException
    {
    }

    /// <summary>
    /// Returns 0 on the first row or when the types fit, and -1 when this set's type differs in
    /// code, has max_length 0 while the statement does not mark the 1-based column as set to null,
    /// or has an object type outside sd's hierarchy. A type mismatch with dbds throws error 12
    /// unless the pair is 96 and 1 in either order.
    /// </summary>
    public override int checkBindObjectTypes (DBDataSet dbds, int i1, int i2,
            oracle.sql.StructDescriptor sd)
      //  throws SQLException
    {
      if (i1 < 0) {
        DBError.throwSqlException (3);
      }
      if (m_first_row) {
        return 0;
      }

      DBType var6;
      if (types != null && types.Length > i1) {
        var6 = _getDBType (i1);
        if (var6 != null) {
          if (
            var6.type != i2 || (var6.max_length == 0 &&
                              m_statement.isColumnSetNull (i1 + 1) != true ||
                              var6.otype.isInHierarchyOf (sd) != true)) {
            return -1;
          }
        }
      }

      DBDataSetImpl var8 = (DBDataSetImpl) dbds;
      if (var8 != null && var8.types != null && var8.types.Length > i1) {
        DBType var7 = var8._getDBType (i1);
        if (var7 != null && var7.type != i2) {
          if (var7.type != 96 || i2 != 1) {
            if (var7.type != 1 || i2 != 96) {
              DBError.throwSqlException (12);
            }
          }
        }
      }

      return 0;
    }

    /// <summary>
    /// Same check as checkBindObjectTypes without the object type test: -1 asks for a type change,
    /// error 12 reports a type clash with dbds, and 0 means the types fit.
    /// </summary>
    public override int checkBindTypes (DBDataSet dbds, int i1, int i2)
      //  throws SQLException
    {
      if (i1 < 0) {
        DBError.throwSqlException (3);
      }
      if (m_first_row) {
        return 0;
      }

      DBType var4;
      if (types != null && types.Length > i1) {
        var4 = _getDBType (i1);
        if (var4 != null) {
          if (
            var4.type != i2 || (var4.max_length == 0 &&
                              m_statement.isColumnSetNull (i1 + 1) != true)) {
            return -1;
          }
        }
      }

      DBDataSetImpl var6 = (DBDataSetImpl) dbds;
      if (var6 != null && var6.types != null && var6.types.Length > i1) {
        DBType var5 = var6._getDBType (i1);
        if (var5 != null && var5.type != i2) {
          if (var5.type != 96 || i2 != 1) {
            if (var5.type != 1 || i2 != 96) {
              DBError.throwSqlException (12);
            }
          }
        }
      }

      return 0;
    }

    /// <summary>
    /// Scans as many columns as the longer of the two types arrays and returns the first column
    /// where neither this set nor dbds holds an item at row i. For example, if column 0 has an item
    /// only in dbds and column 1 has none in either, it returns 1; if every column has one
    /// somewhere, -1.
    /// </summary>
    public override int checkBindsInAndOut (DBDataSet dbds, int i) // throws SQLException
    {
      DBDataSetImpl var3 = (DBDataSetImpl) dbds;
      int var4 = 0;
      if (types != null) {
        var4 = types.Length;
      }

      if (var3 != null && var3.types != null && var3.types.Length > var4) {
        var4 = var3.types.Length;
      }

      for (int var5 = 0; var5 < var4; ++var5) {
        if (
          data == null || var5 >= data.Length || data [var5] == null ||
          data [var5].getItem (i) == null) {
          if (
            var3 == null || var3.data == null || var5 >= var3.data.Length ||
            var3.data [var5] == null || var3.data [var5].getItem (i) == null) {
            return var5;
          }
        }
      }

      return -1;
    }

    /// <summary>
    /// Drops types, data, bind values and staging arrays, then init puts the set back into its
    /// first-row state.
    /// </summary>
    public sealed override void cleanup ()
      {
	cleanTypes ();
	cleanData ();
	data = null;
	m_last_bind_values = null;

	if (m_tmp_first_row_items != null)
	  {
	    int a = m_tmp_first_row_items.Length;

	    for (int b = 0; b < a; b++)
	      {
		m_tmp_first_row_items[b] = null;
	      }

	    m_tmp_first_row_items = null;
	  }

	if (m_tmp_first_row_types != null)
	  {
	    int a = m_tmp_first_row_types.Length;

	    for (int b = 0; b < a; b++)
	      {
		m_tmp_first_row_types[b] = null;
	      }

	    m_tmp_first_row_types = null;
	  }

	init ();
      }

    /// <summary>
    /// With b false during a staged first row, only the staged items are cleared. Otherwise b false
    /// also forgets all last bind values, and row i is cleared in each column until the first
    /// column whose data is null. m_cleanedData makes the next row completion allocate again.
    /// </summary>
    public override void clearItem (int i, bool b)
      {
	int a = b ? 1 : 0;

	/*
	* First row items used as temporary binds are handled separately
	*/

	if (a == 0 && m_first_row && m_tmp_first_row_items != null)
	  {
	    for (int j = 0; j < m_noOfArgs; j++)
	      {
		m_tmp_first_row_items[j] = null;
	      }

	    return;
	  }

	if (data == null)
	  {
	    return;
	  }

	if (a == 0)
	  {
	    for (int k = 0; k < m_last_bind_values.Length; k++)
	      {
		m_last_bind_values[k] = null;
	      }
	  }

	for(int j = 0; j < data.Length && data [j] != null; j++ )
	  {
	    data [j].clearItem (i);
	  }

	m_cleanedData = true;
      }

    /// <summary>
    /// Clears staged items while the first row is open; otherwise clears the last bind values and
    /// every item of every allocated column, and marks the data as cleaned.
    /// </summary>
    public sealed override void clearItems () {
      int i;
      if (this.m_first_row && this.m_tmp_first_row_items != null) {
        for (i = 0; i < this.m_noOfArgs; ++i) {
          this.m_tmp_first_row_items [i] = null;
        }
      } else {
        for (i = 0; i < this.m_noOfArgs; ++i) {
          this.m_last_bind_values [i] = null;
        }

        if (data == null) {
          return;
        }

        for (i = 0; i < this.data.Length; ++i) {
          if (this.data [i] != null) {
            this.data [i].clearItems ();
          }
        }

        this.m_cleanedData = true;
      }
    }

    public override bool dataAllocated (int i) {
      return data != null && i < data.Length && data [i] != null;
    }

    /// <summary>
    /// Bind sets drop their data and go back to first-row staging; define sets drop their types
    /// only when the statement's columns were defined by the user.
    /// </summary>
    public override void enterCache () //  throws SQLException
    {
      if (m_dataSetType != 0) {
        cleanData ();
        setFirstRow (true);
      } else if (m_statement.columns_defined_by_user) {
        cleanTypes ();
      }
    }

    /// <summary>
    /// Expects data to be set and the item at row i2 to exist; only a column index past the end
    /// returns null.
    /// </summary>
    public sealed override byte[] getBytes (int i1, int i2) // throws SQLException
      {
	if (data.Length <= i1)
	  {
	    return null;
	  }

	return (data[i1].getItem (i2)).getBytes ();
      }

    /// <summary>
    /// Returns a new array holding the first data_size bytes of the item, or null when the column,
    /// the item or its value is missing or null.
    /// </summary>
    public sealed override byte[] getBytesItem (int i1, int i2) // throws SQLException
      {
	byte[] barr = null;

	if (data != null && data[i1] != null)
	  {
	    DBItem item = data[i1].getItem (i2);

	    if (item != null && !item.is_null)
	      {
		barr = new byte[item.data_size];

		Array.Copy(item.byte_value, 0, barr, 0,
		      item.data_size);
	      }
	  }

	return barr;
      }

    /// <summary>
    /// Converts the item's characters with form of use s and returns the item's own char_value
    /// array, not a copy; the character count goes out in iarr[0].
    /// </summary>
    public sealed override char[] getCharsItem (int i1, int i2,
						int[] iarr, short s) // throws SQLException
      {
	int var4 = s;
	char[] var5 = null;

	if (data != null && data[i1] != null)
	  {
	    DBItem var6 = data[i1].getItem (i2);

	    if (var6 != null && var6.is_null != true)
	      {
		var6.getChars ((short) var4);
		var5 = var6.char_value;
		iarr [0] = var6.char_size;
	      }
	  }

	return var5;
      }

    /// <summary>
    /// As getCharsItem, but always converts with form of use 1.
    /// </summary>
    public sealed override char[] getCharsStreamItem (int i1, int i2,
	    int[] iarr) //  throws SQLException
      {
	if (data == null || data [i1] == null) {
	  return null;
	} else {
	  DBItem var4 = data [i1].getItem (i2);
	  if (var4 != null && var4.is_null != true) {
	    char[] chars = var4.getChars (1);
	    iarr [0] = var4.char_size;
	    return chars;
	  } else {
	    return null;
	  }
	}
      }

    public virtual DBData[] getDBData ()
      {
	return data;
      }

    public virtual DBType[] getDBTypes ()
      {
	return types;
      }

    /// <summary>
    /// Returns -1 when the types array, the index or the type is missing.
    /// </summary>
    public sealed override int getExternalType (int i)
      {
	if (types == null || i < 0 || types.Length <= i || types[i] == null)
	  {
	    return -1;
	  }

	return types[i].external_type;
      }

    /// <summary>
    /// Builds a text dump of the layout, every column type and every item's byte content, followed
    /// by the sizes of the bind and staging arrays.
    /// </summary>
    public sealed override string getInfoString ()
      {
	StringBuilder var1 = new StringBuilder("");
	var1.Append(new StringBuilder().Append(this.ToString()).Append("\n").Append("  DBDataSetImpl.m_dynamic=").Append(m_dynamic ? "true" : "false").Append("\n").Append("  DBDataSetImpl.m_arrayDepth=").Append(m_arrayDepth).Append(" (valid only when m_dynamic=false)\n").ToString());
	var1.Append(new StringBuilder().Append("  DBDataSetImpl.m_dataSetType=").Append(m_dataSetType).Append("\n").ToString());
	var1.Append(new StringBuilder().Append("  DBDataSetImpl.m_noOfArgs=").Append(m_noOfArgs).Append("\n").ToString());
	int var2;
	if (types == null)
	  {
	    var1.Append("  DBDataSetImpl.types is null");
	  }
	else
	  {
	    var1.Append(new StringBuilder().Append("  DBDataSetImpl.types.length=").Append(
					   types.Length).ToString());
	    for (var2 = 0; var2 < types.Length; var2++)
	      {
		if (types[var2] == null)
		  {
		    var1.Append(new StringBuilder().Append("\n    types[").Append(var2).Append(
					"]=null").ToString());
		  }
		else
		  {
		    var1.Append(new StringBuilder().Append("\n    types[").Append(var2).Append(
					"].type=").Append(DBType.getStringType (types[var2].type)).Append(
					" (max_length=").Append(
					types[var2].max_length).Append(")").ToString());
		  }
	      }
	  }

	var1.Append("\n");

	if (data == null)
	  {
	    var1.Append("  DBDataSetImpl.data is null");
	  }
	else
	  {
	    var1.Append(new StringBuilder().Append("  DBDataSetImpl.data.length=").Append(
					   data.Length).ToString());
	    for (var2 = 0; var2 < data.Length; var2++)
	      {
		if (data[var2] == null)
		  {
		    var1.Append(new StringBuilder().Append("\n    data[").Append(
						var2).Append("]=null").ToString());
		  }
		else
		  {
		    for (int i = 0; i < data[var2].getNItems (); i++)
		      {
			DBItem var3 = data[var2].getItem (i);
			if (var3 == null)
			  {
			    var1.Append(new StringBuilder().Append("\n    data[").Append(
						    var2).Append("].items[").Append(
						    i).Append("]=null").ToString());
			  }
			else
			  {
			    var1.Append(new StringBuilder().Append("\n    data[").Append(
						    var2).Append("].items[").Append(
						    i).Append("] has ").Append(
						    var3.data_size).Append(" bytes:\n").ToString());

			    if (var3.byte_value != null)
			      {
				var1.Append(
				      new StringBuilder().Append("\n    data[").Append(
					      var2).Append("].items[").Append(
					      i).Append("] has ").Append(
					      var3.byte_value.Length).Append(
					      " bytes allocated\n").ToString());

				var1.Append(oracle.jdbc.driver.OracleLog.bytesToFormattedStr(var3.byte_value,
					    var3.data_size, "    "));
			      }
			  }
		      }
		  }
	      }
	  }

	if (m_last_bind_values == null)
	  {
	    var1.Append("  DBDataSetImpl.m_last_bind_values is null\n");
	  }
	else
	  {
	    var1.Append(new StringBuilder().Append("  DBDataSetImpl.m_last_bind_values has size of ").Append(
					   m_last_bind_values.Length).Append("\n").ToString());
	  }

	if (m_tmp_first_row_items == null)
	  {
	    var1.Append("  DBDataSetImpl.m_tmp_first_row_items is null\n");
	  }
	else
	  {
	    var1.Append(new StringBuilder().Append("  DBDataSetImpl.m_tmp_first_row_items has size of ").Append(
					   m_tmp_first_row_items.Length).Append("\n").ToString());
	  }

	if (m_tmp_first_row_types == null)
	  {
	    var1.Append("  DBDataSetImpl.m_tmp_first_row_types is null\n");
	  }
	else
	  {
	    var1.Append(new StringBuilder().Append("  DBDataSetImpl.m_tmp_first_row_types has size of ").Append(
					   m_tmp_first_row_types.Length).Append("\n").ToString());
	  }

	return var1.ToString();
      }

    /// <summary>
    /// Returns the first column index without a type, or -1 when all are set; types must not be
    /// null.
    /// </summary>
    public override int getMissingType () // throws SQLException
      {
	for (int a = 0; a < types.Length; a++)
	  {
	    if (types[a] == null)
	      {
		return a;
	      }
	  }

	return -1;
      }

    public override int getNoOfArgs ()
      {
	return m_noOfArgs;
      }

    public sealed override oracle.jdbc.oracore.OracleType getOtype (int i)
      {
	if (types == null || types.Length <= i || types[i] == null)
	  {
	    return null;
	  }

	return types[i].otype;
      }

    /// <summary>
    /// Returns the item's stream, or null when there is no item or its value is null. A closed
    /// stream throws error 27; a stream that needs no more bytes marks the item null and returns
    /// null; an IOException is passed on through DBError.
    /// </summary>
    public sealed override java.io.InputStream getStreamItem (int i1, int i2) // throws SQLException
      {
	if (data == null || data [i1] == null)
	  {
	    return null;
	  }

	DBItem var3 = data[i1].getItem (i2);

	if (var3 == null || var3.is_null)
	  {
	    return null;
	  }

	try
	  {
	    if (((oracle.jdbc.driver.OracleInputStream) var3.stream_value).isClosed ())
	      {
		DBError.throwSqlException (27);
	      }

	    if (!((oracle.jdbc.driver.OracleInputStream)var3.stream_value).needBytes ())
	      {
		var3.setNull ();
		return null;
	      }

	    return var3.stream_value;
	  }
	catch (java.io.IOException e)
	  {
	    DBError.throwSqlException (e);

	    return null;
	  }
      }

    public sealed override int getType (int i)
      {
	if (types == null || i < 0 || types.Length <= i || types[i] == null)
	  {
	    return -1;
	  }

	return types[i].type;
      }

    public override bool hasStreamType ()
      {
	if (types != null)
	  {
	    for (int a = 0; a < types.Length; a++)
	      {
		if (types[a] != null && types[a].is_stream)
		  {
		    return true;
		  }
	      }
	  }

	return false;
      }

    public sealed override bool isDynamic ()
      {
	return m_dynamic;
      }

    public sealed override bool isNull (int i1, int i2) // throws SQLException
      {
	return (data[i1].getItem (i2)).is_null;
      }

    public override bool isStreamType (int i)
      {
	return types != null && i < types.Length && types[i] != null && types[i].is_stream;
      }

    /// <summary>
    /// Adds a column of type code 104 in front and shifts the others right, e.g. types [A, B]
    /// become [104, A, B]; data is not touched here.
    /// </summary>
    public override void prependRowidColumn () //  throws SQLException
      {
	m_noOfArgs++;
	DBType[] var1 = new DBType[this.m_noOfArgs];
	var1 [0] = this.m_connection.db_access.createDBType (104, false);
	Array.Copy(this.types, 0, var1, 1, this.types.Length);
	this.types = var1;
      }

    public override void reactivate () // throws SQLException
      {
      }

    /// <summary>
    /// Calls removeFirstItem on every column, so every entry in data must be non-null.
    /// </summary>
    public override void removeFirstRow () //  throws SQLException
      {
	if (data != null)
	  {
	    int a = data.Length;

	    for (int b = 0; b < a; b++)
	      {
		(data[b]).removeFirstItem ();
	      }
	  }
      }

    /// <summary>
    /// Undoes prependRowidColumn by dropping the first type and shifting the rest left, e.g. [104,
    /// A, B] back to [A, B].
    /// </summary>
    public override void removeRowidColumn () //  throws SQLException
      {
	m_noOfArgs--;
	DBType[] var1 = new DBType[this.m_noOfArgs];
	Array.Copy(this.types, 1, var1, 0, this.types.Length - 1);
	this.types = var1;
      }

    public override void rowCompleted (int i) // throws SQLException
      {
	if (m_dataSetType == 0)
	  {
	    _definesRowCompleted ();
	  }
	else
	  {
	    _bindsRowCompleted (i);
	  }
      }

    /// <summary>
    /// Registers an object type with max_length 0 and a null bind item, so the column carries type
    /// information but no value yet.
    /// </summary>
    public override void setADTBindType (int i1, int i2, int i3,
					  oracle.jdbc.oracore.OracleType ot)
      //  throws SQLException
    {
      DBType var5 = _createOrGetBindDBType (i1, i3);
      _createOrGetDBItem (i1, var5, i2);
      ((oracle.jdbc.oracore.OracleTypeADT) ot).getTOID ();
      var5.max_length = 0;
      var5.otype = ot;
      this._setBindDBType (i1, var5);
      this._setBindDBItem (i1, null);
    }

    /// <summary>
    /// Stores barr as the value and sets max_length to its length. The return value is true only
    /// when ot is outside the hierarchy of the current object type and has replaced it; newDBType
    /// is not considered.
    /// </summary>
    public override bool setADTBindItem (int i1, int i2, int i3,
            byte[] barr,
            oracle.jdbc.oracore.OracleType ot) //  throws SQLException
    {
      int var6 = 0;
      DBType var7 = _createOrGetBindDBType (i1, i3);
      DBItem var8 = this._createOrGetDBItem (i1, var7, i2);
      ((oracle.jdbc.oracore.OracleTypeADT) ot).getTOID ();
      var7.max_length = barr.Length;
      if (!ot.isInHierarchyOf (var7.otype)) {
        var6 = 1;
        var7.otype = ot;
      }

      var8.setArrayData (false, barr);
      this._setBindDBType (i1, var7);
      this._setBindDBItem (i1, var8);
      return var6 != 0;
    }

    /// <summary>
    /// Returns true when the type was newly created or max_length grew to fit the encoded bytes,
    /// e.g. max_length 10 and a 14-byte encoding raise it to 14. A null string makes the item null
    /// and leaves max_length as it is.
    /// </summary>
    public override bool setBytesBindItem (int i1, int i2, int i3, string str) {
      DBType var5 = _createOrGetBindDBType (i1, i3);
      DBItem var6 = this._createOrGetDBItem (i1, var5, i2);
      int var7 = this.newDBType ? 1 : 0;
      if (str == null) {
        var6.setNull ();
      } else {
        var6.setArrayData (false, str, this.getFormOfUse (i1));
        if (var5.max_length < var6.byte_value.Length) {
          var5.max_length = var6.byte_value.Length;
          var7 = 1;
        }
      }

      this._setBindDBType (i1, var5);
      this._setBindDBItem (i1, var6);
      return var7 != 0;
    }

    /// <summary>
    /// Byte array version of the rule above: true for a new type or a longer array; null makes the
    /// item null.
    /// </summary>
    public override bool setBytesBindItem (int i1, int i2, int i3, byte[] barr)
      //  throws SQLException
    {
      DBType var5 = _createOrGetBindDBType (i1, i3);
      DBItem var6 = _createOrGetDBItem (i1, var5, i2);
      int var7 = this.newDBType ? 1 : 0;
      if (barr == null) {
        var6.setNull ();
      } else {
        if (var5.max_length < barr.Length) {
          var5.max_length = barr.Length;
          var7 = 1;
        }

        var6.setArrayData (false, barr);
      }

      this._setBindDBType (i1, var5);
      this._setBindDBItem (i1, var6);
      return var7 != 0;
    }

    /// <summary>
    /// Only a fixed set whose first row is done has its data rebuilt; otherwise just m_arrayDepth
    /// changes. Each column is rebuilt with the new depth, keeping its first min(old count, new)
    /// items.
    /// </summary>
    public override void setBatchSize (int i)
      //  throws SQLException
    {
      if (i != m_arrayDepth) {
        m_arrayDepth = i;
        if (!m_first_row && !m_dynamic && data != null && types != null) {
          int var2 = data.Length;

          for (int var3 = 0; var3 < var2; ++var3) {
            DBType var4 = types [var3];
            if (data [var3] == null) {
              data [var3] = new DBData (m_arrayDepth);
            } else {
              DBData var5 = data [var3];
              int var6 = var5.getNItems ();
              int var7 = var6 >= i ? i : var6;
              data [var3] = new DBData (i);

              int var8;
              for (var8 = 0; var8 < var7; ++var8) {
                data [var3].setItem (var8, var5.getItem (var8));
              }

              // New rows copy the buffer length of row 0, or get the type's default buffer when
              // row 0 has none; e.g. 4 old items, depth 6 and a 30-byte row 0 buffer add two items
              // with 30-byte buffers.
              int var9 = -1;
              DBItem var10 = var5.getItem (0);
              if (var10 != null && var10.byte_value != null) {
                var9 = var10.byte_value.Length;
              }

              for (var8 = var7; var8 < i; ++var8) {
                DBItem var11 = this.m_connection.db_access
                    .createDBItem (var4);
                if (var9 == -1) {
                  var11.allocBuffer ();
                } else {
                  var11.allocBuffer (var9);
                }

                data [var3].setItem (var8, var11);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// i is 1-based and is stored at i - 1. The array grows like the staging arrays: length 2 and i
    /// = 5 give max(5, 2) = 5, doubled to 10.
    /// </summary>
    public override void setFormOfUse (int i, short s)
      {
	int var3 = s;
	int var4 = i - 1;

	int var6;
	if (form_of_use == null)
	  {
	    var6 = java.lang.Math.max (var4 + 1, _MIN_ARG_COUNT);
	    form_of_use = new short[var6];
	  }
	else if (var4 >= form_of_use.Length)
	  {
	    var6 = form_of_use.Length;
	    var6 = java.lang.Math.max (var4 + 1, var6);
	    short[] var7 = new short[2 * var6];
	    Array.Copy(form_of_use,0, var7, 0,
		  form_of_use.Length);
	    form_of_use = var7;
	  }

	form_of_use[var4] = (short) var3;

	// Kind 2 sets re-register the column's type so its FormOfUse and character set follow the new
	// value; during the first row the lookup also extends m_noOfArgs to cover this column.
	if (m_dataSetType == 2)
	  {
	    DBType var5 = _getBindDBType (var4);

	    if (var5 != null)
	      {
		_setBindDBType (var4, var5);
	      }
	  }
      }

    /// <summary>
    /// The item at row i2 of column i1 must already exist.
    /// </summary>
    public sealed override void setNull (int i1, int i2) // throws SQLException
      {
	(data[i1].getItem (i2)).setNull ();
      }

    /// <summary>
    /// Makes the item null and sets max_length to 0; returns true only when ot replaced an object
    /// type outside its hierarchy.
    /// </summary>
    public override bool setNullADTBindItem (int i1, int i2,
            int i3,
            oracle.jdbc.oracore.OracleType ot) //  throws SQLException
    {
      int var5 = 0;
      DBType var6 = _createOrGetBindDBType (i1, i3);
      DBItem var7 = this._createOrGetDBItem (i1, var6, i2);
      ((oracle.jdbc.oracore.OracleTypeADT) ot).getTOID ();
      if (!ot.isInHierarchyOf (var6.otype)) {
        var5 = 1;
        var6.otype = ot;
      }

      var6.max_length = 0;
      var7.setNull ();
      this._setBindDBType (i1, var6);
      this._setBindDBItem (i1, var7);
      return var5 != 0;
    }

    public override void setNullBindItem (int i1, int i2, int i3)
      //  throws SQLException
    {
      DBType var4 = _createOrGetBindDBType (i1, i3);
      DBItem var5 = _createOrGetDBItem (i1, var4, i2);
      var5.setNull ();
      _setBindDBType (i1, var4);
      _setBindDBItem (i1, var5);
    }

    /// <summary>
    /// i4 is passed to setStreamData together with the stream; the item is then registered like any
    /// other bind.
    /// </summary>
    public override void setStreamBindItem (int i1, int i2, int i3,
					    java.io.InputStream @is, int i4) // throws SQLException
      {
	DBType var5 = _createOrGetBindDBType (i1, i3);
	DBItem var6 = this._createOrGetDBItem (i1, var5, i2);
	var6.setStreamData (false, i4, @is);
	_setBindDBType (i1, var5);
	_setBindDBItem (i1, var6);
      }
    /// <summary>
    /// Replaces the stream of an existing item; does nothing when the column has no data, but the
    /// item itself must exist.
    /// </summary>
    public sealed override void setStreamItem (int i1, int i2,
	    java.io.InputStream @is) //  throws SQLException
      {
	if (data == null || data [i1] == null) {
	  return;
	} else {
	  DBItem var4 = data [i1].getItem (i2);
	  var4.stream_value = @is;
	}
      }

    /// <summary>
    /// Shorter form of setType that passes 0 as the external type.
    /// </summary>
    public sealed override void setType (int i1, int i2, int i3, short s)
      // throws SQLException
      {
	int var4 = s;
	this.setType (i1, i2, 0, i3,
	    (short) var4);
      }

    /// <summary>
    /// Define sets create a new type for the column and extend the column count if needed; bind
    /// sets reuse or create one. Either way the object type is attached, and the size and form of
    /// use are left unchanged.
    /// </summary>
    public sealed override void setType (int i1, int i2, oracle.jdbc.oracore.OracleType ot) // throws SQLException
      {
	DBType var4;
	if (m_dataSetType == 0) {
	  if (i1 + 1 > m_noOfArgs) {
	    setNoOfDefineCol (i1 + 1);
	  }

	  var4 = this.m_connection.db_access.createDBType (i2, false);
	  var4.otype = ot;
	  this._setDBType (i1, var4);
	} else {
	  var4 = _createOrGetBindDBType (i1, i2);
	  var4.otype = ot;
	  _setBindDBType (i1, var4);
	}
      }

} // End class DBDataSetImpl

}
