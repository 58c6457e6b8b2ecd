namespace oracle.jdbc.ttc7 {
	using oracle.sql;
    using oracle.jdbc.dbaccess;
	using java.sql;
	
	/// <summary>
	/// Operations on read-only external file LOBs. They reuse the v8TTILob helpers with
	/// file-specific operation codes.
	/// </summary>
	public class v8TTIBfile : v8TTILob {
	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    public override bool close(byte[] barr) {
	        return _close(barr, KPLOB_FILE_CLOSE);
	    }

	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    public override Datum createTemporaryLob(Connection c, bool b, int i) {
	        // A temporary BFILE is not allowed. This always throws through DBError, and the null
	        // return is not reached when the throw happens.
	        DBError.throwSqlException("cannot create a temporary BFILE",DBError.ErrorToSQLState(-1),-1);
	        return null;
	    }

	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    public virtual bool doesExist(byte[] barr) {
			// The LOB state is reset before the locator and operation 2048 are set, so no earlier
			// call's values are sent.
			this.initializeLobdef();
			sourceLobLocator = barr;
			this.lobops = 2048L;
	        // nullO2U asks the reply to carry the flag that is read into lobnull. The result is
	        // that flag as returned by receiveReply.
	        this.nullO2U = true;
	        this.marshalFunHeader();
	        this.marshalOlobops();
	        this.receiveReply();
	        return this.lobnull;
	    }

	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    public override bool isOpen(byte[] barr) {
	        return _isOpen(barr, KPLOB_FILE_ISOPEN);
	    }

	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    public override bool open(byte[] barr, int i) {
	        // The mode argument i is not used here. Mode 11 is always sent.
	        return _open(barr, 11, KPLOB_FILE_OPEN);
	    }

	    /// <exception cref="T:java.io.IOException">Translated from Java</exception>
	    /// <exception cref="T:java.sql.SQLException">Translated from Java</exception>
	    public v8TTIBfile(MAREngine mare) : base(mare) {
	    }
	}

}
