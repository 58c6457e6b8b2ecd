namespace oracle.sql
{
	/// <summary>
	/// A parsed NUMBER format mask (9 0 5 , G . D $ B C L U S MI PR EEEE FM TM X RN): the digit
	/// counts left and right of the radix, the leading and trailing zero positions, the group
	/// separator positions (counted in integer digits from the left, 0-ended), the output width in
	/// fill mode, and one flag per element. LnxLibThin reads it to format and to parse.
	/// </summary>
	internal sealed class LnxLibThinFormat : java.lang.Object
	{
		internal int lnxnflhd;
		internal int lnxnfrhd;
		internal int lnxnfsiz;
		internal int lnxnfzld;
		internal int lnxnfztr;
		internal byte[] lnxnfgps = new byte[64];

		internal bool LNXNFFIL = true;
		internal bool LNXNFFSN;
		internal bool LNXNFFBL;
		internal bool LNXNFFMI;
		internal bool LNXNFFST;
		internal bool LNXNFFSH;
		internal bool LNXNFFPR;
		internal bool LNXNFFPT;
		internal bool LNXNFFIC;
		internal bool LNXNFFUN;
		internal bool LNXNFFDS;
		internal bool LNXNFFCH;
		internal bool LNXNFFCT;
		internal bool LNXNFFRC;
		internal bool LNXNFFTM;
		internal bool LNXNFFHX;
		internal bool LNXNFFRN;
		internal bool LNXNFFDA;
		internal bool LNXNFFED;
		internal bool LNXNFF05;
		internal bool LNXNFRDX;
		internal bool LNXNFNRD;

		internal LnxLibThinFormat()
		{
		}

		private static java.sql.SQLException badFormat()
		{
			return new java.sql.SQLException(oracle.core.lmx.CoreException.getMessage(oracle.core.lmx.CoreException.BADFORMATORLN));
		}

		/// <summary>Reads a mask; an element it does not know is a bad format. A null or empty mask is TM.</summary>
		internal void parseFormat(string format)
		{
			if (format == null || format.Length == 0)
			{
				this.LNXNFFTM = true;
				return;
			}
			string mask = format.ToUpperInvariant();
			int groups = 0;
			int firstZero = -1;
			int lastFractionZero = 0;
			bool radix = false;
			bool currency = false;
			int currencyAt = -1;
			int currencyLength = 0;
			int pos = 0;
			while (pos < mask.Length)
			{
				char c = mask[pos];
				string rest = mask.Substring(pos);
				if (c == '9' || c == '0' || c == '5')
				{
					if (this.LNXNFFSN || this.LNXNFFMI || this.LNXNFFPR || this.LNXNFFST)
						throw badFormat();
					if (c == '5')
						this.LNXNFF05 = true;
					if (radix)
					{
						this.lnxnfrhd++;
						if (c == '0')
							lastFractionZero = this.lnxnfrhd;
					}
					else
					{
						if (c == '0' && firstZero < 0)
							firstZero = this.lnxnflhd;
						this.lnxnflhd++;
					}
					pos++;
				}
				else if (c == ',' || c == 'G')
				{
					if (radix || this.lnxnflhd == 0)
						throw badFormat();
					this.lnxnfgps[groups++] = (byte) this.lnxnflhd;
					pos++;
				}
				else if (c == '.' || c == 'D')
				{
					if (radix)
						throw badFormat();
					radix = true;
					this.LNXNFRDX = true;
					pos++;
				}
				else if (c == '$')
				{
					this.LNXNFFDS = true;
					pos++;
				}
				else if (c == 'B')
				{
					this.LNXNFFBL = true;
					pos++;
				}
				else if (c == 'C' || c == 'L' || c == 'U')
				{
					if (currency)
						throw badFormat();
					currency = true;
					this.LNXNFFIC = c == 'C';
					this.LNXNFFUN = c == 'U';
					currencyLength = c == 'C' ? 3 : 1;
					currencyAt = radix ? -2 : this.lnxnflhd;
					pos++;
					if (!radix && this.lnxnflhd > 0 && pos < mask.Length && "905".IndexOf(mask[pos]) >= 0)
					{
						// between integer and fraction digits the currency stands for the radix
						radix = true;
						this.LNXNFFRC = true;
					}
				}
				else if (rest.StartsWith("EEEE"))
				{
					this.LNXNFFSN = true;
					pos += 4;
				}
				else if (rest.StartsWith("FM"))
				{
					this.LNXNFFIL = false;
					pos += 2;
				}
				else if (rest.StartsWith("MI"))
				{
					this.LNXNFFMI = true;
					pos += 2;
				}
				else if (rest.StartsWith("PR"))
				{
					this.LNXNFFPR = true;
					pos += 2;
				}
				else if (rest.StartsWith("TM"))
				{
					this.LNXNFFTM = true;
					pos = mask.Length;
				}
				else if (rest.StartsWith("RN"))
				{
					this.LNXNFFRN = true;
					pos += 2;
				}
				else if (c == 'X')
				{
					this.LNXNFFHX = true;
					this.lnxnflhd++;
					pos++;
				}
				else if (c == 'S')
				{
					if (pos == 0)
						this.LNXNFFSH = true;
					else if (pos == mask.Length - 1)
						this.LNXNFFST = true;
					else
						throw badFormat();
					pos++;
				}
				else
				{
					throw badFormat();
				}
			}
			this.lnxnfgps[groups] = 0;
			this.lnxnfzld = firstZero < 0 ? 0 : this.lnxnflhd - firstZero;
			this.lnxnfztr = this.LNXNFFIL ? this.lnxnfrhd : lastFractionZero;
			if (currency)
			{
				// before the digits: ahead of the number; between integer and fraction digits
				// (no radix written): in the radix's place; otherwise after the number
				if (currencyAt == 0 && this.lnxnflhd > 0)
					this.LNXNFFCH = true;
				else if (currencyAt > 0 && currencyAt < this.lnxnflhd)
					throw badFormat();
				else if (!this.LNXNFFRC)
					this.LNXNFFCT = true;
			}
			this.LNXNFRDX = radix && !this.LNXNFFRC;
			this.LNXNFNRD = !radix;
			int sign = this.LNXNFFMI || this.LNXNFFST ? 0 : 1;
			int trailer = this.LNXNFFMI || this.LNXNFFST || this.LNXNFFPR || this.LNXNFFPT ? 1 : 0;
			this.lnxnfsiz = sign + (this.LNXNFFDS ? 1 : 0) + currencyLength + this.lnxnflhd + groups + (radix && !this.LNXNFFRC ? 1 : 0)
				+ this.lnxnfrhd + (this.LNXNFFSN ? 4 : 0) + trailer;
		}
	}
}
