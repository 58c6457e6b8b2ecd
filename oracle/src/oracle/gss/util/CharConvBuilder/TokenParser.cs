using System;
using FileInputStream = java.io.FileInputStream;
using InputStreamReader = java.io.InputStreamReader;
using Reader = java.io.Reader;
using StreamTokenizer = java.io.StreamTokenizer;
using BufferedReader = java.io.BufferedReader;
namespace oracle.gss.util.CharConvBuilder
{
	/// <summary>
	/// Static helpers that read the mapping files with java.io.StreamTokenizer.
	/// </summary>
	public class TokenParser:System.Object
	{
		internal const System.String NAME = "name";
		
		internal const System.String ID = "id";
		
		internal const System.String FLAGS = "flags";
		
		internal const System.String BASECHAR = "base_char_set";
		
		internal const System.String REPLACEMENTCHAR = "default_replacement_char";
		
		internal const System.String MBREPLACEMENTCHAR = "default_multibyte_replacement_char";
		
		internal const System.String CHARACTERDATA = "character_data";
		
		internal const System.String XTRAUNICODEMAPPING = "replacement_chars";
		internal const System.String MULTIBYTEEQUIVALENT = "multi_byte_equivalent";
		
		internal const int ST_UNKNOWN = - 1;
		
		internal const int ST_BEGIN = 0;
		
		internal const int ST_STRING = 1;
		
		internal const int ST_STRINGCONNECTION = 2;
		
		internal const int ST_EQUALSIGN = 3;
		
		internal const int ST_HEXZERO0 = 4;
		
		internal const int ST_HEXNUMBER0 = 5;
		
		internal const int ST_BEGINMAPPING = 6;
		
		/// <summary>
		/// Shares its value with ST_BEGINMAPPING, and ST_ENDBRACE shares with ST_ENDMAPPING, so
		/// these names are aliases in any switch.
		/// </summary>
		internal const int ST_OPENBRACE = 6;
		
		internal const int ST_HEXZERO1 = 7;
		
		internal const int ST_HEXNUMBER1 = 8;
		
		internal const int ST_MAPSEPARATOR = 9;
		
		internal const int ST_HEXZERO2 = 10;
		
		internal const int ST_HEXNUMBER2 = 11;
		
		internal const int ST_PAIRSEPARATOR = 12;
		
		internal const int ST_ENDMAPPING = 13;
		
		internal const int ST_ENDBRACE = 13;
		
		internal const int ST_HAVESOURCECP = 14;
		
		internal const int ST_HAVETARGETCP = 15;
		internal const int DT_LINE = 1;
		internal const int DT_BRACE = 2;
		
		/// <summary> Convert hex string to int.</summary>
		internal static int  hexToInt(System.String s)
		{
			s = s.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			// Expects the text after a leading "0", e.g. "x1f". The tokenizer splits "0x1f" into
			// the number 0 and the word "x1f".
			if (s.Length < 2 || s.IndexOf("x") != 0)
				throw new System.FormatException();
			return System.Int32.Parse(s.Substring(1), System.Globalization.NumberStyles.HexNumber);
		}
		
		/// <summary> Convert hex string to long.</summary>
		internal static long  hexToLong(System.String s)
		{
			s = s.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			if (s.Length < 2 || s.IndexOf("x") != 0)
				throw new System.FormatException();
			return System.Int64.Parse(s.Substring(1), System.Globalization.NumberStyles.HexNumber);
		}
		/// <summary> Skip to the close brace. Do not bail out on EOL like skipToEol().</summary>
		internal static void  skipToCloseBrace(StreamTokenizer st)
		{
			// Starts at 1 because the opening brace has already been read. Nested braces must be
			// closed before returning, and EOF ends the skip silently.
			int curly = 1;
			// is matching brace within the comment. skip the inner one.
			int tok;
			while ((tok = st.nextToken()) != StreamTokenizer.TT_EOF)
			{
				switch (tok)
				{
					
					case '{': 
						curly++;
						break;
					
					case '}': 
						curly --;
						if (curly < 1)
							return ;
						break;
					
					default: 
						break;
					
				}
			}
		}
		
		/// <summary> Skip to close brace or end of line.</summary>
		internal static void  skipToEndOfDelimiter(StreamTokenizer st, int commentType)
		{
			if (commentType == DT_BRACE)
			// matching brace comment
				skipToCloseBrace(st);
			else
			// EOL comment
				skipToEol(st);
		}
		
		/// <summary> Skip to the next EOL.</summary>
		internal static void  skipToEol(StreamTokenizer st)
		{
			// Line ends are only reported while this is on, so it is switched off again to keep
			// other reads from seeing them.
			st.eolIsSignificant(true);
			int token;
			do 
			{
				token = st.nextToken();
			}
			while (token != StreamTokenizer.TT_EOL && token != StreamTokenizer.TT_EOF);
			st.eolIsSignificant(false); // restore default
		}
		
		/// <summary> Equivalent of rtfm.getInteger().</summary>
		internal static int  getInteger(StreamTokenizer st)
		{
			switch (st.ttype)
			{
				
				case StreamTokenizer.TT_NUMBER:  // It's supposed to be decimal string
					// A nonzero number is taken as decimal. A zero may be the "0" of a hex
					// literal, so the next token is read as its "x..." part. A plain decimal 0
					// therefore throws.
					if (st.nval != 0.0)
						return (int) (st.nval);
					if (st.nextToken() == StreamTokenizer.TT_WORD) // It's a hex string
						return hexToInt(st.sval);
					else
						throw new System.FormatException();
				
				case StreamTokenizer.TT_WORD:  // It's hexadecimal string
					return hexToInt(st.sval);
				
				default: 
					throw new System.FormatException();
				
			}
		}
		
		/// <summary> Equivalent of rtfm.getLong().</summary>
		internal static long  getLong(StreamTokenizer st)
		{
			switch (st.ttype)
			{
				
				case StreamTokenizer.TT_NUMBER:  // It's supposed to be decimal string
					if (st.nval != 0.0)
						return (long) (st.nval);
					if (st.nextToken() == StreamTokenizer.TT_WORD)    // It's a hex string
						return hexToLong(st.sval);
					else
						throw new System.FormatException();
				
				case StreamTokenizer.TT_WORD:  // It's hexadecimal string
					return hexToLong(st.sval);
				
				default: 
					throw new System.FormatException();
				
			}
		}
		
		internal static System.String getString(StreamTokenizer st, int delimiter)
		{
			// Returns an empty string when the current token is already the delimiter or a line or
			// file end.
			if (st.ttype == delimiter || st.ttype == StreamTokenizer.TT_EOF || st.ttype == StreamTokenizer.TT_EOL)
			// EOL encountered
				return "";
			
			System.String result = st.sval;
			int nextTok;
			// Joins the sval of tokens up to the delimiter with nothing between them. Number
			// tokens have no sval and add nothing usable.
			while ((nextTok = st.nextToken()) != StreamTokenizer.TT_EOF && nextTok != StreamTokenizer.TT_EOL && nextTok != delimiter)
			{
				result = result + st.sval;
			}
			
			return result;
		}
		
		/// <summary> Return a java.io.StreamTokenizer for the input seed file.</summary>
		internal static StreamTokenizer getTokenizer(FileInputStream ins)
		{
			StreamTokenizer st;
			st = new StreamTokenizer(new BufferedReader(new InputStreamReader(ins)));
			
			// ignore all characters between the hash sign and the end of line
			st.commentChar('#');
			// Words are lowercased, so keywords and hex digits compare in lowercase.
			st.lowerCaseMode(true);
			st.quoteChar('"');
			return st;
		}
		
		/// <summary> Convert int to hex string.</summary>
		internal static System.String  intToHex(int i)
		{
			System.String hex = System.Convert.ToString(i, 16);
			// Need 2 more leading 0's to compare with the hex codepoint chars
			return ("0x000".Substring(0, (6) - (hex.Length))) + hex;
		}
		
		/// <summary> Print the token structure.</summary>
		static internal void  printToken(StreamTokenizer st, int tok)
		{
			switch (tok)
			{
				
				case StreamTokenizer.TT_WORD: 
					System.Console.Error.WriteLine(st.sval);
					break;
				
				case StreamTokenizer.TT_NUMBER: 
					System.Console.Error.WriteLine("Number " + st.nval);
					break;
				
				case StreamTokenizer.TT_EOL: 
					System.Console.Error.WriteLine("End of line");
					break;
				
				default: 
					System.Console.Error.WriteLine("Unknown token " + (char) tok);
					break;
				
			}
		}
		
		/// <summary> Report syntax error upon encountering error and skip
		/// till the end of the comment.</summary>
		/// <returns> 0.
		/// </returns>
		static internal int  processSyntaxError(StreamTokenizer st, int commentType)
		{
			System.Console.Error.WriteLine("Syntax error at line " + st.lineno());
			
			// skip till the end of comment
			skipToEndOfDelimiter(st, commentType);
			// Always returns 0, after skipping to the end of the current comment.
			return 0;
		}
		
		/// <summary> Search for the keyword string which indicates beginning of
		/// character data.</summary>
		static internal bool  searchKeyword(System.String keyword, StreamTokenizer st)
		{
			int token;
			while ((token = st.nextToken()) != StreamTokenizer.TT_EOF)
			{
				if (token == StreamTokenizer.TT_WORD)
				{
					System.String tmp = "";
					tmp = tmp + st.sval;
					
					if (tmp.Equals(keyword))
						return true;
				}
				// Only the first token of a line is compared against the keyword; the rest of that
				// line is skipped.
				skipToEol(st); // skip till end of line.
			}
			
			return false;
		}
	}
}
