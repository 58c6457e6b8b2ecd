/*
 * Builds one function call that sends the byte value of a reference item and then reads replies
 * into a value item. The constructor must attach the marshaling engine before creating the error
 * reader, since that reader is built from meg.
 */
using oracle.jdbc.dbaccess;

namespace oracle.jdbc.ttc7
{
	public class Okod : TTIfun
	{
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Okod(MAREngine mare, DBItem dbi1, DBItem dbi2):base(3, 0, 92)
		{
			
			setMarshalingEngine(mare);
			oer = new TTIoer(meg);
			ref_item = dbi1;
			// The cast throws InvalidCastException if dbi2 is not an NtyTTCItem.
			value_item = (NtyTTCItem)dbi2;
		}
		
		// throws IOException, SQLException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  marshal()
		{
			base.marshalFunHeader();
			meg.marshalUWORD(4L);
			meg.marshalO2U(false);
			meg.marshalUB4(0L);
			meg.marshalO2U(false);
			meg.marshalO2U(false);
			meg.marshalO2U(false);
			meg.marshalO2U(false);
			meg.marshalDALC(ref_item.byte_value);
			meg.marshalUB2(0);
			meg.marshalUB4(0L);
			meg.marshalUB4(3L);
		}
		
		// throws SQLException, IOException;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void  receive()
		{
			// The first byte of the reply is read and then ignored.
			sbyte b = (sbyte) meg.unmarshalSB1();
			
			for (; ; )
			{
				int i = (sbyte) meg.unmarshalSB1();
				
				// Code 1 fills the value item and keeps reading. Code 4 reads and processes an
				// error block and ends the loop. Any other code goes to error check 401, and the
				// loop continues if that check returns.
				switch (i)
				{
					
					case 1:  value_item.unmarshal();
						continue;
					
					case 4:  oer.init();
						oer.unmarshal();
						oer.processError();
						return;
				}
				
				DBError.check_error(401);
			}
		}
		
		private DBItem ref_item;
		private NtyTTCItem value_item;
	}
}
