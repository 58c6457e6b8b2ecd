/*
 * Reads and writes the descriptors, values and status blocks that travel over the wire, always
 * through one shared MAREngine in a fixed field order. TTIoac carries a column or bind descriptor:
 * unmarshal fills it from the stream, while init copies it from a DBType and must run before
 * marshal or isStream, or error 427 is raised. v8TTIoac sends and receives the same base fields
 * and then a type OID, a version, a character set and a form of use. NtyTTCItem, RefTTCItem and
 * RefCursorTTCItem encode individual values. TTIoer reads a status block and turns a nonzero
 * return code into an SQL exception or warning.
 */
using System;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;
using oracle.jdbc.oracore;
using oracle.sql;

namespace oracle.jdbc.ttc7{public class TTIoac:DBType{public MAREngine meg;
//the marshaling engine
protected internal short oacdty;
	protected internal short oacflg;
	protected internal short oacpre;
	protected internal short oacscl;
	protected internal int oacmxl;
	protected internal int oacmal;
protected internal int oacfl2;
	/// <summary>
	/// Only init sets this flag. unmarshal neither checks nor sets it, so a descriptor filled from
	/// the wire still fails the checks in marshal and isStream.
	/// </summary>
	private bool oacReadyToUnmarshal=false;
	
	
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  setFieldsForBinds(int i1, int i2)
	{
		
		// A non-positive i2 goes to DBError.check_error with code 58 before it can be used below
		// as a divisor.
		if (i2 <= 0)
            DBError.check_error(58, new java.lang.Integer(i2));
		
		// Only i1 values 1 and 96 change max_length; any other value leaves it as it was. Example:
		// i1 = 1 and i2 = 3 gives 2000 / 3 = 666 by integer division.
		switch (i1)
		{
			
			case 1: 
				max_length = (2000) / (i2);
				break;
			
			
			case 96:  
				max_length = 255;
				break;
		}
    }
	public TTIoac(MAREngine mare)
	{
		meg = mare;
	}
	
	public virtual void  print(int i1, int i2, int i3)
	{
	}
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  unmarshal()
    {
		

		oacdty = meg.unmarshalUB1();
		oacflg = meg.unmarshalUB1();
		oacpre = meg.unmarshalUB1();
		// Scale is read as two bytes only for type code 2; every other code gets one byte.
		if (oacdty == 2)
			oacscl = (short) meg.unmarshalUB2();
		else
			oacscl = meg.unmarshalUB1();

		// These four type codes carry an extra byte here that is read and dropped, so that the
		// fields after it stay aligned.
		if (oacdty == 180 || oacdty == 181 || 
			oacdty == 231 || oacdty == 183)
		{
			meg.unmarshalUB1();
		}

		oacmxl = meg.unmarshalSB4();
		oacmal = meg.unmarshalSB4();
		oacfl2 = meg.unmarshalSB4();

		// For codes 2, 12 and 181 the maximum length just read is replaced by a fixed value, so
		// the wire value is ignored for them.
		switch(oacdty)
		{
			case 2:  
				oacmxl = 22;  
				break;

			case 12:  
				oacmxl = 7;   
				break;

			case 181:  
				oacmxl = 13;   
				break;
		}

		if (oacdty == 11) 
		{
			oacdty = 104;
		}

      }
	
	/// <summary>
	/// Only the type, maximum length and stream flag are copied; precision, scale and the other
	/// fields keep their values until marshal resets them.
	/// </summary>
	public virtual void  init(DBType dbt)
	{
		oacdty = (short) dbt.type;
		oacmxl = dbt.max_length;
		is_stream = dbt.is_stream;
		oacReadyToUnmarshal=true;
    }
	
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual bool isStream()
	{
		if ( ! oacReadyToUnmarshal)
			DBError.check_error(427);
		return is_stream;
	}
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  marshal()
	{
		if ( ! oacReadyToUnmarshal)
			DBError.check_error(427);

		// These fields are always sent with fixed values, whatever an earlier unmarshal stored in
		// them.
		oacflg = 1;
		oacpre = 0;
		oacscl = 0;
		oacmal = 0;
		oacfl2 = 0;

		// The type code is rewritten in place, so after marshal oacdty holds the code that was
		// sent rather than the one given to init.
		if (oacdty == 96)
			oacflg |= 0x20; /* OCI_ATTR_SP_PAD */
		else if (oacdty == FIXED_CHAR)
			oacdty = 96;

        if (oacdty == 11 || oacdty == 104)
            oacdty = 1;

		// Code 24 is sent as 23 only when meg.types.getVersion() returns 7230.
		if (meg.types.getVersion() == 7230 && oacdty == 24)
			oacdty = 23;

		meg.marshalUB1(oacdty);	
		meg.marshalUB1(oacflg);	
		meg.marshalUB1(oacpre);
		meg.marshalUB1(oacscl);
		// For code 102 a length of 1 is written as a signed 4-byte value instead of oacmxl.
		if (oacdty == 102) 
			meg.marshalSB4(1);
		else 
			meg.marshalUB4(oacmxl);
		meg.marshalSB4(oacmal);
		meg.marshalSB4(oacfl2);		
    }
}
}

namespace oracle.jdbc.ttc7{public class v8TTIoac:TTIoac{public byte[] oactoid;
//TypeOID
internal int oactoidl;
//TOIDLen
	
	internal int oacvsn;
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  setFieldsForBinds(int i1, int i2, short s)
	{
		// An s of 2 selects a fixed maximum length. Example for i1 = 1 and i2 = 3: s = 1 gives
		// 4000 / 3 = 1333, while s = 2 gives 4000. For i1 = 96, an i2 of 4 with s = 1 gives 1000.
		int i = s;
		
		if (i2 <= 0)
            DBError.check_error(58, new java.lang.Integer(i2));
		switch (i1)
		{
			
			case 1: 
				if (i == 2)
					max_length = 4000;
				else
				{
					max_length = (4000) / (i2);
				}
				break;
			
			case 96: 
				if (i2 <= 2 || i == 2)
					max_length = 2000;
                else
					max_length = (4000) / (i2);
				break;
			
		}
    }
	
	public v8TTIoac(MAREngine mare) : base(mare)
	{
	}
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public override void  unmarshal()
	{
		
		// The base fields come first, then the extension fields, in the same order marshal writes
		// them.
		base.unmarshal();

		oactoid = meg.unmarshalDALC(); /* TOID is actually just length and bytes. */
		// When unmarshalDALC returns null, the length is recorded as 0.
		oactoidl = oactoid != null?oactoid.Length:0;

		oacvsn = meg.unmarshalUB2();
		ncs = meg.unmarshalUB2();
		FormOfUse = meg.unmarshalUB1();
    }
	
	public override void  init(DBType dbt)
	{
		base.init(dbt);

        // ncs defaults to the national character set and is replaced by the ADT's values when
        // dbt.otype is set. If otype holds a non-null object of another type, the cast throws.
        ncs = meg.conv.getNCharSet();
		OracleTypeADT adt = (OracleTypeADT) dbt.otype;
		if (adt != null)
		{
			oactoid = adt.getTOID();
			oacvsn = adt.getTypeVersion();
			ncs = adt.getCharSet();
            FormOfUse = (short) adt.getCharSetForm();
		}
    }
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public override void  marshal()
	{
		base.marshal();

        meg.marshalDALC(oactoid);

        // The character set sent is always recomputed from isNType, so the value set by init or
        // unmarshal is never sent.
        if (isNType())
            ncs = meg.conv.getNCharSet();
        else
            ncs = meg.conv.getDbCharSet();

		meg.marshalUB2(oacvsn);
		meg.marshalUB2(ncs);
		meg.marshalUB1(FormOfUse);
    }
	
	public override void  print(int i1, int i2, int i3)
	{
	}
	
	/// <exception cref="java.sql.SQLException"></exception>
	public override void  setFieldsForBinds(int i1, int i2)
	{
		// Delegates with s = 1, so for i1 = 1 the result is 4000 / i2.
		setFieldsForBinds(i1, i2, 1);
    }
}
}

namespace oracle.jdbc.ttc7{public class NtyTTCItem:TTCItem{private byte[] toid;
//Typeid or In value
private int toidl;
//length of Typeid or len of invalue
private byte[] oid;
//Obj ref
private int oidl;
//length of objref
private byte[] snp;
//snapshot
private int snpl;
//length of snapshot
private int vsn;
//version of the image
private long imagel;
//image length
	
	private int flags;
	
	
	/// <exception cref="java.sql.SQLException"></exception>
	/// <exception cref="java.io.IOException"></exception>
	protected internal NtyTTCItem(MAREngine mare, DBType dbt):base(mare, dbt)
	{
		// This temporary descriptor exists only to get oacvsn. Without an ADT in dbt.otype, oacvsn
		// is never assigned and vsn becomes 0.
		v8TTIoac v8oac=new v8TTIoac(meg);
		v8oac.init(dbt);
		// Empty arrays let marshal write zero-length values even before any unmarshal.
		toid = new byte[0];
		toidl = toid.Length;
		oid = new byte[0];
		oidl = oid.Length;
		snp = new byte[0];
		snpl = snp.Length;
		vsn=v8oac.oacvsn;
		flags = 0x1;
	}
	
	/// <exception cref="java.sql.SQLException"></exception>
	/// <exception cref="java.io.IOException"></exception>
	protected internal override void  unmarshal()
	{
		
		toid = meg.unmarshalDALC();
		toidl = toid.Length;
		
		oid = meg.unmarshalDALC();
		oidl = oid.Length;
		
		snp = meg.unmarshalDALC();
		snpl = snp.Length;
		
		vsn = meg.unmarshalUB2();
		
		imagel = meg.unmarshalUB4();
		flags = meg.unmarshalUB2();

		int[] ao = new int[1];
		// The buffer is sized from imagel before reading. unmarshalCLR reports the byte count it
		// actually read in ao[0], and data_size and is_null come from that count, not from imagel.
		byte_value = new byte[(int) imagel];
		
		if (imagel > 0)
		{
			meg.unmarshalCLR(this, ao);
			data_size = ao[0];
			is_null = ! (ao[0] > 0); // If length is 0, it is indeed a NULL
		}
		else
		{
			is_null = true; // If length is 0, it is indeed a NULL
			byte_value = new byte[0];
		}
    }
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	protected internal override void  marshal()
	{
		
		meg.marshalDALC(toid);
		meg.marshalDALC(oid);
		meg.marshalDALC(snp);
		
        meg.marshalUB2(vsn);
        // The length written is taken from data_size, so it matches the bytes marshalCLR sends.
        // With data_size 0, no image bytes follow.
        imagel = data_size;
        meg.marshalUB4(imagel);
		meg.marshalUB2(flags);
		
		if (imagel > 0)
			meg.marshalCLR(byte_value, data_size);
    }
}
}

namespace oracle.jdbc.ttc7{public class RefTTCItem:TTCItem{
	/// <exception cref="java.sql.SQLException"></exception>
	/// <exception cref="java.io.IOException"></exception>
	protected internal RefTTCItem(MAREngine mare, DBType dbt):base(mare, dbt)
	{
	}
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	protected internal override void  unmarshal()
	{
		// State is reset on every call so that a previous value cannot carry over into this one.
		original_size = 0;
		data_size = 0;
		is_null = false;

		byte_value = meg.unmarshalCLRforREFS();

		
		// A null result is replaced by an empty array, so byte_value is never null after this call
		// and is_null is true for both null and empty input.
		if (byte_value == null)
			byte_value = new byte[0];
		
		if (byte_value.Length > 0)
		{
			data_size = byte_value.Length;
			is_null = false;
		}
		else
			is_null = true;
    }
}
}

namespace oracle.jdbc.ttc7{public class RefCursorTTCItem:TTCItem{/// <exception cref="java.sql.SQLException"></exception>
	/// <exception cref="java.io.IOException"></exception>
	public RefCursorTTCItem(MAREngine mare, DBType dbt):base(mare, dbt)
	{
	}
	/// <exception cref="java.io.IOException"></exception>
	protected internal override void  marshal()
	{
		// Always writes the same two bytes, whatever the bound value; marshalPLSQL sends them too.
		meg.marshalUB1(1);
		meg.marshalUB1(0);
	}
	/// <exception cref="java.io.IOException"></exception>
	protected internal override void  marshalPLSQL()
	{
		marshal();
	}
}
}

namespace oracle.jdbc.ttc7{public class TTIoer:TTIMsg{
	
	private readonly int MAXERRBUF=512;
	
	public const int ORA1403=1403;
	private long curRowNumber;
	private int retCode;
	private int arrayElemWError;
	private int arrayElemErrno;
	private int currCursorID;
	private short errorPosition;
	private short sqlType;
	private byte oerFatal;
	private short flags;
	private short userCursorOpt;
	private short upiParam;
	private short warningFlag;
	private TTIrid rid;
	private int osError;
	private short stmtNumber;
	private short callNumber;
	private int pad1;
	private long successIters;
	private int warnLength=0;
	private int warnFlag=0;
	/// <summary>
	/// A one-element array holds the message length that CharBytesToString is given when decoding
	/// errorMsg.
	/// </summary>
	private int[] errorLength=new int[1];
	private byte[] errorMsg;
	
	public TTIoer(MAREngine mare)
	{
		setMarshalingEngine(mare);
		// rid reads its own section from the middle of the status block during unmarshal.
		rid = new TTIrid(mare);
	}
	
	/// <summary>
	/// Clears the return code and message so that processError does not raise an earlier error
	/// again. The warning fields are not reset here.
	/// </summary>
	public virtual void  init()
	{
		retCode = 0;
		errorMsg = null;
	}
	
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  processError()
	{
		
		// A nonzero return code becomes an exception whose message is decoded from errorMsg and
		// whose SQLState is mapped from retCode.
		if (retCode != 0)
			DBError.throwSqlException(meg.conv.CharBytesToString(errorMsg, errorLength[0]), DBError.ErrorToSQLState(retCode), retCode);
		
		if ((warningFlag & 1) == 1)
		{
			// Check if there are additional bits set. We only want to return
			// truncation and end-of-fetch warnings.
			int i = (warningFlag & ~ 1);
			// An exception is raised only when bit 1 is set together with bit 32 or bit 4.
			// Example: 0x21 raises error 110, while 0x03 does not.
			if (((i & 32) == 32) || ((i & 4) == 4))
				// End of fetch or truncation.
				throw DBError.newSqlException(110);
		}
	}
	
	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  unmarshal()
	{
		
		// Fields are read in fixed wire order, with the row id in the middle, so adding or
		// dropping a read misaligns every later field.
		curRowNumber = meg.unmarshalUB4();
		retCode = meg.unmarshalUB2();
		arrayElemWError = meg.unmarshalUB2();
		arrayElemErrno = meg.unmarshalUB2();
		currCursorID = meg.unmarshalUB2();
		errorPosition = meg.unmarshalSB2();
		sqlType = meg.unmarshalUB1();
		oerFatal = meg.unmarshalSB1();
		flags = meg.unmarshalSB2();
		userCursorOpt = meg.unmarshalSB2();
		upiParam = meg.unmarshalUB1();
		warningFlag = meg.unmarshalUB1();
		rid.unmarshal();
		osError = meg.unmarshalSWORD();
		stmtNumber = meg.unmarshalUB1();
		callNumber = meg.unmarshalUB1();
		pad1 = meg.unmarshalUB2();
		successIters = meg.unmarshalUB4();

		// If there was an error, retrieve the messages
		if (retCode != 0)
		{
			// A message follows only when retCode is nonzero. Otherwise errorMsg keeps whatever
			// init or an earlier call left in it.
			errorMsg = meg.unmarshalCLRforREFS();
			errorLength[0] = errorMsg.Length;
		}
    }

    /// <exception cref="java.sql.SQLException"></exception>
    public virtual void processWarning()
    {
       // A nonzero return code is thrown here as a warning object rather than returned.
       if(retCode!=0)
         throw DBError.newSqlWarning(meg.conv.CharBytesToString(errorMsg, errorLength[0]), DBError.ErrorToSQLState(retCode), retCode);
    }

	/// <exception cref="java.io.IOException"></exception>
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void unmarshalWarning()
	{//this method is intended to unmarshal warning at the TTIoer level only
		retCode=meg.unmarshalUB2();
		warnLength=meg.unmarshalUB2();
		warnFlag=meg.unmarshalUB2();

		//if there is a warning to unmarshal
		if( (retCode!=0) && (warnLength > 0) )
		{

            // Make a prefetch
            int firstByte = meg.unmarshalUB1();
            // If the first byte equals warnLength, it is treated as a length prefix: it is dropped
            // and warnLength more bytes are read. Otherwise it is the first message byte. Example:
            // with warnLength 20 and a first byte of 65, 19 bytes are read and 65 is put at index
            // 0.
            errorMsg = new byte [warnLength];
            if (firstByte == warnLength)
            {
                // If there was only 1 byte to prefetch, we now have it all
                meg.getNBytes(errorMsg,0,warnLength);
            }
            else 
            {
                // Read rest of the bytes into the buffer.
                byte[] tmp  = new byte[warnLength];
                int bytesLeft = warnLength - 1 ;
                meg.getNBytes(tmp, 0, bytesLeft);
                errorMsg[0] = (byte) firstByte;
                Array.Copy(tmp, 0, errorMsg, 1, bytesLeft);
            }

			errorLength[0] = warnLength;
		}
	}
	
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual int getCurRowNumber()
	{
		// The unsigned 4-byte row number is cast to int, so values above int.MaxValue wrap.
		return (int) curRowNumber;
	}
	
	public virtual int getRetCode()
	{
		return retCode;
	}
	
	/// <exception cref="java.sql.SQLException"></exception>
	public virtual void  print(int i1, int i2, int i3)
    {
		// The return code, and the message when it is nonzero, go to standard output. Otherwise a
		// warning is logged through OracleLog only when warnFlag is set, decoded with warnLength.
		java.lang.System.@out.println(new java.lang.StringBuffer("**** Retcode is ").append(retCode).toString());
		if (retCode != 0)
		{
            java.lang.System.@out.println(new java.lang.StringBuffer("**** Error Message: ").append(meg.conv.CharBytesToString(errorMsg, errorLength[0])).toString());
		}
		else
		{
			if (warnFlag != 0)
			{
                OracleLog.print(this, i1, i2, i3, new java.lang.StringBuffer("Warning Message: ").append(meg.conv.CharBytesToString(errorMsg, warnLength)).toString());
			}
		}
	}
}
}
