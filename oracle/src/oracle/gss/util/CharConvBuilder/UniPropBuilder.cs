/*
 * Builds a Unicode property table from a text description and stores it in an archive. The
 * constructor fills the shared name-to-code table once, sets up a StreamTokenizer over the given
 * stream, and hands off to getUniProp. getUniProp reads a "Unicode_property" block that assigns a
 * category code to single code points or ranges, then a "decomposition" block that sets or clears
 * a 0x8000 flag on single code points. The finished UnicodeProperty object is written into an
 * existing archive or a new one, depending on the append flag, and format errors surface as an
 * IOException naming the current line.
 */
using System;
using System.IO;
using System.Collections;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.gss.util.CharConvBuilder
{
	
	public class UniPropBuilder:java.lang.Object
	{

		//---------------------------------
		// data member
		//---------------------------------
		private const System.String UNIPROPNAME = "unicodeprop.glb";

		private const System.String UNIPROPDIR = "/oracle/gss/util/data/";
		/// <summary>
		/// Shared by all instances and built on first construction; maps each category name in the
		/// input to its numeric code, 1 to 30.
		/// </summary>
		private static java.util.Hashtable nameMapping = null;

		private java.io.StreamTokenizer m_tokenizer = null;

		private java.util.Hashtable createMappingTable()
		{
			java.util.Hashtable nameMapping = new java.util.Hashtable(50);

			//  The  only forward reference for the Unicode 2.0 is the 
			// LOW_/HIGH-_SURROGATE that's not listed in UnicodeData.txt
			// We map this three types to SURROGATE which is the Group
			// property.
			nameMapping.put("LOWERCASE_LETTER",new java.lang.Integer(1));
			nameMapping.put("UPPERCASE_LETTER",new java.lang.Integer(2));
			nameMapping.put("TITLECASE_LETTER",new java.lang.Integer(3));
			nameMapping.put("NON_SPACING_MARK",new java.lang.Integer(4));
			nameMapping.put("COMBINING_SPACING_MARK",new java.lang.Integer(5));
			nameMapping.put("ENCLOSING_MARK",new java.lang.Integer(6));
			nameMapping.put("DECIMAL_DIGIT_NUMBER",new java.lang.Integer(7));
			nameMapping.put("LETTER_NUMBER",new java.lang.Integer(8));
			nameMapping.put("OTHER_NUMBER",new java.lang.Integer(9));
			nameMapping.put("SPACE_SEPARATOR",new java.lang.Integer(10));
			nameMapping.put("LINE_SEPARATOR",new java.lang.Integer(11));
			nameMapping.put("PARAGRAPH_SEPARATOR",new java.lang.Integer(12));
			nameMapping.put("CONTROL",new java.lang.Integer(13));
			nameMapping.put("FORMAT",new java.lang.Integer(14));
			nameMapping.put("SURROGATE",new java.lang.Integer(15));
			nameMapping.put("HIGH_SURROGATE",new java.lang.Integer(15));
			nameMapping.put("LOW_SURROGATE",new java.lang.Integer(15));
			nameMapping.put("PRIVATE_USE",new java.lang.Integer(16));
			nameMapping.put("NOT_ASSIGNED",new java.lang.Integer(17));
			nameMapping.put("MODIFIER_LETTER",new java.lang.Integer(18));
			nameMapping.put("OTHER_LETTER",new java.lang.Integer(19));
			nameMapping.put("CONNECTOR_PUNCTUATION",new java.lang.Integer(20));
			nameMapping.put("DASH_PUNCTUATION",new java.lang.Integer(21));
			nameMapping.put("START_PUNCTUATION",new java.lang.Integer(22));
			nameMapping.put("INITIAL_QUOTE_PUNCTUATION",new java.lang.Integer(23));
			nameMapping.put("FINAL_QUOTE_PUNCTUATION",new java.lang.Integer(24));
			nameMapping.put("END_PUNCTUATION",new java.lang.Integer(25));
			nameMapping.put("OTHER_PUNCTUATION",new java.lang.Integer(26));
			nameMapping.put("MATH_SYMBOL",new java.lang.Integer(27));
			nameMapping.put("CURRENCY_SYMBOL",new java.lang.Integer(28));
			nameMapping.put("MODIFIER_SYMBOL",new java.lang.Integer(29));
			nameMapping.put("OTHER_SYMBOL",new java.lang.Integer(30));
			
			return nameMapping;
		}

		//---------------------------------
		// constructor
		//---------------------------------
		[LineNumberTable(new byte[] { 159, 130, 98, 168, 103, 107, 109, 143, 108, 237, 55 })]
		public UniPropBuilder(System.String str1, System.String str2, bool b, java.io.FileInputStream fis)
		{
			int append = b?1:0;

			if (nameMapping == null)
				nameMapping = createMappingTable();

			m_tokenizer = TokenParser.getTokenizer(fis);

			// Making '_' (95) a word character lets names such as LOWERCASE_LETTER arrive as one
			// word token, and keeping case lets them match the upper-case keys of nameMapping
			// exactly.
			m_tokenizer.wordChars(95, 95);
			m_tokenizer.lowerCaseMode(false);

			getUniProp(str1, str2, append != 0, fis);
		}

		
		//---------------------------------
		// method
		//---------------------------------
		/// <exception cref="java.io.IOException"></exception>
		[LineNumberTable(new byte[]{159, 126, 66, 99, 99, 99, 104, 99, 135, 113, 107, 165, 169, 239, 69, 134, 108, 143, 145, 109, 166, 108, 239, 69, 134, 109, 143, 113, 237, 61, 226, 70, 230, 46, 226, 84, 166, 226, 61, 226, 70, 166, 133, 134, 109, 134, 134, 108, 143, 13, 226, 70, 134, 133, 31, 2, 204, 235, 159, 186, 244, 160, 73, 113, 107, 165, 169, 239, 69, 134, 108, 143, 145, 108, 239, 69, 102, 115, 108, 102, 134, 109, 102, 151, 100, 48, 197, 133, 100, 48, 165, 99, 235, 20, 244, 110, 135, 103, 103, 163, 15, 226, 69, 255, 8, 58, 226, 72, 130, 113, 225, 159, 107})]
		private void  getUniProp(System.String inputFileName, System.String outputName, bool append, java.io.FileInputStream inputStream)
		{
			int append_proxy = append?1:0;
			long firstChar = 0;
			long lastChar = 0;
			long nchar = 0;
			// Starts at 65535 so the first decomposition line counts as a new code point unless
			// its own code is 65535.
			long prev = 65535;
			System.String name = null;
            int ch;
			UnicodeProperty uniProp = new UnicodeProperty();
			
			// Process Unicode_property
			TokenParser.searchKeyword("Unicode_property", m_tokenizer);
			TokenParser.skipToEol(m_tokenizer);
			// Each line is a number token plus a word token holding the hex code, then either '='
			// or '-' with a second number/word pair for the range end, then '{' and the category
			// name; '}' ends the block.
			while ((ch = m_tokenizer.nextToken()) != java.io.StreamTokenizer.TT_EOF)
			{
				// End of block
				if (ch == '}')
					break;
  
				// check for first character 
				if (m_tokenizer.ttype != java.io.StreamTokenizer.TT_NUMBER)
					throwErrorMessage();
				
				m_tokenizer.nextToken();
				if (m_tokenizer.ttype == java.io.StreamTokenizer.TT_WORD)
					firstChar = TokenParser.hexToLong(m_tokenizer.sval);
				
				// check for second character or a hyphen
				ch = m_tokenizer.nextToken();
				// For a range, one more token is read after the end code and is only checked not
				// to be end of input before '{' is required.
				if (ch == '-')
				{
					m_tokenizer.nextToken();
					if (m_tokenizer.ttype != java.io.StreamTokenizer.TT_NUMBER)
						throwErrorMessage();

  
					ch = m_tokenizer.nextToken();
					if (m_tokenizer.ttype == java.io.StreamTokenizer.TT_WORD)
					{
						lastChar = TokenParser.hexToLong(m_tokenizer.sval);
						ch = m_tokenizer.nextToken();
					}
					else 
						throwErrorMessage();
				}
					// check for '='
				else if (ch == '=')
					lastChar = firstChar;
				else
					throwErrorMessage();
  
				if (ch == java.io.StreamTokenizer.TT_EOF)
					throwErrorMessage();
					
				ch = m_tokenizer.nextToken();
				if (ch != '{')
					throwErrorMessage();
					
				// Get name
				m_tokenizer.nextToken();  
				if (m_tokenizer.ttype == java.io.StreamTokenizer.TT_WORD)
					name = m_tokenizer.sval;
				else 
					throwErrorMessage();

				// Set data
				for (long i = firstChar;i <= lastChar;i++)
					uniProp.setData((int) i, ((java.lang.Integer) nameMapping.get(name)).intValue(), true);
  
				// Process the rest to the end of this line
				TokenParser.skipToEol(m_tokenizer);
			}
			
			// Process Decomposition
			TokenParser.searchKeyword("decomposition", m_tokenizer);
			TokenParser.skipToEol(m_tokenizer);
			// Each line starts with the code as a number/word pair and a ';'; the tokens after it
			// are skipped up to the next ';', ',' or line end.
			while ((ch = m_tokenizer.nextToken()) != java.io.StreamTokenizer.TT_EOF)
			{
				// End of block
				if (ch == '}')
					break;
  
				// check for first character 
				if (m_tokenizer.ttype != java.io.StreamTokenizer.TT_NUMBER)
					throwErrorMessage();
				
				m_tokenizer.nextToken();
				if (m_tokenizer.ttype == java.io.StreamTokenizer.TT_WORD)
					nchar = TokenParser.hexToLong(m_tokenizer.sval);
				
				m_tokenizer.nextToken();
				if (m_tokenizer.ttype != ';')
					throwErrorMessage();
				
				do 
					ch = m_tokenizer.nextToken();
				while(ch != java.io.StreamTokenizer.TT_EOF &&
					(ch != ';' && ch != ',' && ch != '\n'));
  
				// Only when a ';' stops the scan is the next token checked; the word "C" ORs the
				// 0x8000 bit onto the code's existing value.
				if (ch == ';') 
				{
					if ((ch = m_tokenizer.nextToken()) == java.io.StreamTokenizer.TT_WORD &&
						m_tokenizer.sval.Equals("C")) 
					{
						uniProp.setData((int) nchar,
							uniProp.getData((int) nchar) | 0x8000,
							false);
					}
				}
 
				// Process id sequence data
				if (prev == nchar)
					uniProp.setData((int) nchar,
						uniProp.getData((int) nchar) & 0x7FFF,
						false);

				// The check just above clears the 0x8000 bit when the same code appears on
				// consecutive lines, so two lines in a row for one code leave its flag off even if
				// one said "C".
				prev = nchar;
				
				// Process the rest to the end of this line
				TokenParser.skipToEol(m_tokenizer);
			}
			
			
			if (uniProp != null)
			{
				uniProp.finishSet();
				oracle.sql.ConverterArchive myConv= new oracle.sql.ConverterArchive();
				
				//write out the regular properties
				try
				{
					// With append, the object goes into the archive named by inputFileName under
					// entry UNIPROPNAME; otherwise a new archive at outputName gets it under
					// UNIPROPDIR plus UNIPROPNAME.
					if (append_proxy != 0)
						myConv.insertObjtoFile(inputFileName, UNIPROPNAME, uniProp);
					else
						myConv.insertSingleObj(outputName, uniProp, "/oracle/gss/util/data/unicodeprop.glb");
				}
				catch (java.io.IOException ignore)
				{
					// Write failures are only reported on standard error; parse errors, raised
					// before this try, still reach the constructor's caller.
					java.lang.System.err.println(ignore.getMessage());
					return;
				}
			}
			
		}
		

		[LineNumberTable(new byte[] { 160, 101, 106, 48 })]
		private void  throwErrorMessage()
		{
			
			// lineno() gives the tokenizer's current line, so the message points at where parsing
			// stopped.
			throw new java.io.IOException("Error in file at line: " + m_tokenizer.lineno());
		}
	}
}
