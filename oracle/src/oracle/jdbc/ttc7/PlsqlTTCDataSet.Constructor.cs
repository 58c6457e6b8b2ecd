namespace oracle.jdbc.ttc7
{
	public partial class PlsqlTTCDataSet
	{
		/// <summary>
		/// A procedure call's one row of bind columns; barr holds the direction flags the caller
		/// computed, and the vector used on the wire comes later through setIOVector.
		/// </summary>
		protected internal PlsqlTTCDataSet(PlsqlTTCColumn[] ttccarr, byte[] barr) : base(ttccarr, 1)
		{
			columns = ttccarr;
			userIOVector = barr;
		}
	}
}
