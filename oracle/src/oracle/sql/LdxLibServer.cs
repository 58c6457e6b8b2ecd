namespace oracle.sql
{
	/// <summary>
	/// The DATE arithmetic library used inside the database server's Java VM (when the
	/// oracle.jserver.version property is set). The server's native library is not here; its
	/// operations are done by LdxLibThin, which computes the same results.
	/// </summary>
	public class LdxLibServer : java.lang.Object, LdxLib
	{
		private readonly LdxLibThin thin = new LdxLibThin();

		public byte[] ldxadm(byte[] p0, int p1) { return this.thin.ldxadm(p0, p1); }

		public byte[] ldxads(byte[] p0, int p1, int p2) { return this.thin.ldxads(p0, p1, p2); }

		public int ldxchk(byte[] p0) { return this.thin.ldxchk(p0); }

		public byte[] ldxdfd(int p0, int p1) { return this.thin.ldxdfd(p0, p1); }

		public void ldxdtd(byte[] p0, int[] p1, int[] p2) { this.thin.ldxdtd(p0, p1, p2); }

		public string ldxdts(byte[] p0, string p1, string p2) { return this.thin.ldxdts(p0, p1, p2); }

		public string ldxdts(byte[] p0, byte[] p1, string p2) { return this.thin.ldxdts(p0, p1, p2); }

		public byte[] ldxdyf(byte[] p0) { return this.thin.ldxdyf(p0); }

		public void ldxftd(byte[] p0, int[] p1, int[] p2) { this.thin.ldxftd(p0, p1, p2); }

		public byte[] ldxgdt() { return this.thin.ldxgdt(); }

		public byte[] ldxldd(byte[] p0) { return this.thin.ldxldd(p0); }

		public byte[] ldxnxd(byte[] p0, int p1) { return this.thin.ldxnxd(p0, p1); }

		public byte[] ldxrnd(byte[] p0, string p1) { return this.thin.ldxrnd(p0, p1); }

		public byte[] ldxsbm(byte[] p0, byte[] p1) { return this.thin.ldxsbm(p0, p1); }

		public byte[] ldxstd(string p0, string p1, string p2) { return this.thin.ldxstd(p0, p1, p2); }

		public byte[] ldxsto(string p0, string p1) { return this.thin.ldxsto(p0, p1); }

		public void ldxsub(byte[] p0, byte[] p1, int[] p2, int[] p3) { this.thin.ldxsub(p0, p1, p2, p3); }

		public byte[] ldxtrn(byte[] p0, string p1) { return this.thin.ldxtrn(p0, p1); }
	}
}
