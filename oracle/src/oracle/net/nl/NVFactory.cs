namespace oracle.net.nl
{
	/// <summary>
	/// Parses a Net configuration string, "(NAME=value)" or "NAME=value", where a value is an atom
	/// or one or more parenthesised pairs, into an NVPair tree. A malformed string is an
	/// NLException (NlnvFormatError).
	/// </summary>
	public class NVFactory : java.lang.Object
	{
		private string text;
		private int pos;

		public NVFactory()
		{
		}

		public virtual NVPair createNVPair(string str)
		{
			this.text = str;
			this.pos = 0;
			this.skipSpace();
			NVPair pair;
			if (this.pos < this.text.Length && this.text[this.pos] == '(')
			{
				pair = this.readPair();
			}
			else
			{
				pair = this.readBody(this.text.Length);
			}
			this.skipSpace();
			if (this.pos != this.text.Length)
				throw new NLException(NLException.NlnvFormatError);
			return pair;
		}

		private void skipSpace()
		{
			while (this.pos < this.text.Length && char.IsWhiteSpace(this.text[this.pos]))
				this.pos++;
		}

		private NVPair readPair()
		{
			this.pos++;
			NVPair pair = this.readBody(-1);
			this.skipSpace();
			if (this.pos >= this.text.Length || this.text[this.pos] != ')')
				throw new NLException(NLException.NlnvFormatError);
			this.pos++;
			return pair;
		}

		/// <summary>NAME=value up to a closing parenthesis (or the end, when end is the text length).</summary>
		private NVPair readBody(int end)
		{
			this.skipSpace();
			int start = this.pos;
			while (this.pos < this.text.Length && this.text[this.pos] != '=' && this.text[this.pos] != '(' && this.text[this.pos] != ')')
				this.pos++;
			string name = this.text.Substring(start, this.pos - start).Trim();
			if (name.Length == 0 || this.pos >= this.text.Length || this.text[this.pos] != '=')
				throw new NLException(NLException.NlnvFormatError);
			this.pos++;
			NVPair pair = new NVPair(name);
			this.skipSpace();
			if (this.pos < this.text.Length && this.text[this.pos] == '(')
			{
				while (this.pos < this.text.Length && this.text[this.pos] == '(')
				{
					pair.addListElement(this.readPair());
					this.skipSpace();
				}
			}
			else
			{
				start = this.pos;
				while (this.pos < this.text.Length && this.text[this.pos] != ')' && this.text[this.pos] != '(')
					this.pos++;
				string atom = this.text.Substring(start, this.pos - start).Trim();
				if (atom.Length == 0)
					throw new NLException(NLException.NullAtomRightHandSide);
				pair.setAtom(atom);
			}
			return pair;
		}
	}
}
