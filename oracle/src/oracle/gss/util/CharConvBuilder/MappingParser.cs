/*
 * Parses one named mapping section from a token stream and passes each source:target pair to a
 * MappingSetter. parseMapping first finds the keyword, accepts only '=' or line ends before the
 * opening brace, and then runs buildMappingTable. buildMappingTable is a small state machine:
 * source, ':', target, then ',' or '}'. finish is called on the setter only after the whole
 * section parsed without error.
 */
using StreamTokenizer = java.io.StreamTokenizer;
namespace oracle.gss.util.CharConvBuilder
{
	/// <summary>
	/// Finds the section named m_name ("name = { source:target, ... }") and hands each pair to
	/// m_setter; the setter's finish() builds the tables once the section parsed.
	/// </summary>
	public class MappingParser:System.Object
	{
		internal System.String m_name;
		internal StreamTokenizer m_tokenizer;
		internal MappingSetter m_setter;
		
		internal MappingParser(System.String name, StreamTokenizer tokenizer, MappingSetter setter)
		{
			m_name = name;
			m_tokenizer = tokenizer;
			m_setter = setter;
		}
		
		internal virtual bool parseMapping()
		{
			// A missing keyword makes parseMapping return false before any token after it is read.
			if (!TokenParser.searchKeyword(m_name, m_tokenizer))
				return false;
			int tok;
			// Only '=' and end-of-line tokens may come between the name and '{'. End of file or
			// any other token ends parsing, and the result is true only if processSyntaxError
			// returns nonzero.
			while ((tok = m_tokenizer.nextToken()) != '{')
				if (tok == StreamTokenizer.TT_EOF || (tok != '=' && tok != StreamTokenizer.TT_EOL))
					return TokenParser.processSyntaxError(m_tokenizer, TokenParser.DT_LINE) != 0;
			if (!buildMappingTable(m_tokenizer, TokenParser.DT_BRACE))
				return false;
			// Reached only after the closing brace or end of input, so the setter builds its
			// tables from a complete pair list.
			m_setter.finish();
			return true;
		}
		
		/// <summary> Reads "source:target" pairs separated by commas up to the closing brace.</summary>
		internal virtual bool buildMappingTable(StreamTokenizer tokenizer, int delimiter)
		{
			// Trace for "65:66, 67:68 }": 65 is read as the source, ':' is checked, 66 is read as
			// the target and set(65,66) is called, ',' returns to the start, the same happens for
			// 67:68, and '}' returns true.
			int state = TokenParser.ST_BEGIN;
			int source = 0;
			int token;
			while ((token = tokenizer.nextToken()) != StreamTokenizer.TT_EOF)
			{
				if (state == TokenParser.ST_BEGIN)
				{
					if (token == '}')
						return true;
					// At the start of a pair, tokens other than numbers and words, such as line
					// ends, are skipped.
					if (token != StreamTokenizer.TT_NUMBER && token != StreamTokenizer.TT_WORD)
						continue;
					source = TokenParser.getInteger(tokenizer);
					state = TokenParser.ST_HAVESOURCECP;
				}
				else if (state == TokenParser.ST_HAVESOURCECP)
				{
					if (token != ':')
						return TokenParser.processSyntaxError(tokenizer, delimiter) != 0;
					state = TokenParser.ST_MAPSEPARATOR;
				}
				else if (state == TokenParser.ST_MAPSEPARATOR)
				{
					// The target is read from the current token with no check of its type.
					int target = TokenParser.getInteger(tokenizer);
					if (!m_setter.set(source, target))
					{
						// A pair the setter rejects stops parsing; the message carries the
						// tokenizer's current line.
						m_setter.printErrorMsg("      Error at line " + tokenizer.lineno());
						return false;
					}
					state = TokenParser.ST_HAVETARGETCP;
				}
				else
				{
					if (token == '}')
						return true;
					if (token != ',')
						return TokenParser.processSyntaxError(tokenizer, delimiter) != 0;
					state = TokenParser.ST_BEGIN;
				}
			}
			// End of input before '}' still counts as success.
			return true;
		}
	}
}
