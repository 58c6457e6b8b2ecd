/*
 * Turns an XML transaction description into a TransactionData object in two stages. Bytes from a
 * file, or from a string encoded as ASCII, pass through the Document setter, which blanks each
 * <?...?> instruction and wraps the bytes in a superficial_root element. parseBytes or
 * parseResponseBytes then reads them with XmlReader into a tree of JSFSAXElement nodes hung from
 * rootElement. A render method walks that tree and adds requests, responses and fields to the
 * instance's single td. A parse must come before a render, and because the tree, td and currObjPtr
 * live on the instance, each document needs a fresh parser to keep results apart.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Xml;

namespace com.melvetec.commerce.gateway.plugins
{
	public class UniversalPluginXMLParser
	{
		/// <summary>
		/// Name/value pair copied from one XmlReader attribute by the parse methods.
		/// </summary>
		private class JSFSAXAttribute
		{
			public JSFSAXAttribute(UniversalPluginXMLParser outerInstance)
			{
				InitBlock(outerInstance);
			}
			private void  InitBlock(UniversalPluginXMLParser outerInstance)
			{
				this.outerInstance = outerInstance;
			}
			private UniversalPluginXMLParser outerInstance;
			internal System.String name;
			internal System.String value;
			public virtual System.String Name
			{
				get
				{
					return name;
				}
				
				set
				{
					name = value;
				}
				
			}
			public virtual System.String Value
			{
				get
				{
					return value;
				}
				
				set
				{
					this.value = value;
				}
				
			}
		}
		
		/// <summary>
		/// Node of the parsed tree. The children and attributes lists stay null until the first
		/// add, so callers check hasChildren or hasAttributes before indexing Children or
		/// Attributes.
		/// </summary>
		private class JSFSAXElement
		{
			public JSFSAXElement(UniversalPluginXMLParser outerInstance)
			{
				InitBlock(outerInstance);
			}
			private void  InitBlock(UniversalPluginXMLParser outerInstance)
			{
				this.outerInstance = outerInstance;
			}
			private UniversalPluginXMLParser outerInstance;
			internal System.String name;
			internal System.String value;
			internal System.Collections.ArrayList children = null;
			internal System.Collections.ArrayList attributes = null;
			public virtual bool hasChildren()
			{
				return (children != null) && (children.Count > 0);
			}
			public virtual System.Collections.ArrayList Children
			{
				get
				{
					return children;
				}
				
			}
			public virtual bool hasAttributes()
			{
				return (attributes != null) && (attributes.Count > 0);
			}
			public virtual System.Collections.ArrayList Attributes
			{
				get
				{
					return attributes;
				}
				
			}
			/// <summary>
			/// Children keep insertion order; the render methods take index 0 as the first element.
			/// </summary>
			public virtual void  addChild(UniversalPluginXMLParser.JSFSAXElement saxEelement)
			{
				if (children == null)
				{
					children = new System.Collections.ArrayList();
				}
				children.Add(saxEelement);
			}
			/// <summary>
			/// Wraps the pair in a new attribute tied to the same parser; both parse methods call
			/// this once per reader attribute.
			/// </summary>
			public virtual void  addAttribute(System.String attribute, System.String value)
			{
				UniversalPluginXMLParser.JSFSAXAttribute attrib = new UniversalPluginXMLParser.JSFSAXAttribute(outerInstance);
				attrib.Name = attribute;
				attrib.Value = value;
				if (attributes == null)
				{
					attributes = new System.Collections.ArrayList();
				}
				attributes.Add(attrib);
			}
			public virtual void  addAttribute(UniversalPluginXMLParser.JSFSAXAttribute saxAttribute)
			{
				if (attributes == null)
				{
					attributes = new System.Collections.ArrayList();
				}
				attributes.Add(saxAttribute);
			}
			public virtual System.String Name
			{
				get
				{
					return name;
				}
				
				set
				{
					name = value;
				}
				
			}
			public virtual System.String Value
			{
				get
				{
					return value;
				}
				
				set
				{
					this.value = value;
				}
				
			}
		}
		/// <summary>
		/// Only the Document setter assigns this, so the parse methods always read input that
		/// starts with SUPERFICIAL_ROOT_START. If no document was set, the parse methods catch the
		/// resulting exception and return false.
		/// </summary>
		private byte[] documentByteArray;
		/// <summary>
		/// Used only by parseResponseBytes. Its bottom entry is the constructor's nameless root,
		/// which acts as a stop marker: an end tag whose new stack top has a null name attaches
		/// nothing.
		/// </summary>
		private System.Collections.Stack elementStack = new System.Collections.Stack();
		
		/// <summary>
		/// Element and attribute names are upper-cased before they are compared with these
		/// constants, so the XML may use any letter case.
		/// </summary>
		private const System.String XML_TAG_REQUIRED = "REQUIRED";
		private const System.String XML_TAG_REFID = "REFID";
		private const System.String XML_TAG_ID = "ID";
		private const System.String XML_TAG_TYPE = "TYPE";
		private const System.String XML_TAG_RESPONSE = "RESPONSE";
		private const System.String XML_TAG_ACTION = "ACTION";
		private const System.String XML_TAG_REQUEST = "REQUEST";
		private const System.String XML_TAG_VERSION = "VERSION";
		private const System.String XML_TAG_METHOD = "METHOD";
		private const System.String XML_TAG_CLASS = "CLASS";
		private const System.String XML_TAG_NAME = "NAME";
		private const System.String XML_TAG_TRANSACTION = "TRANSACTION";
		private const System.String XML_TAG_FIELD = "FIELD";
		
		/// <summary>
		/// Cursor for parseBytes: null before the first element, then the element that new children
		/// go under. parseResponseBytes sets it to the element that just closed.
		/// </summary>
		private UniversalPluginXMLParser.JSFSAXElement currElement;
		private UniversalPluginXMLParser.JSFSAXElement rootElement;
		/// <summary>
		/// Created once per parser; every render call adds to this same object and returns it.
		/// </summary>
		private TransactionData td = null;
		/// <summary>
		/// The TRANSACTION, REQUEST or RESPONSE object most recently met in the tree walk. Fields
		/// from later elements attach to it when it is a request or response, and it is not
		/// restored when a subtree ends.
		/// </summary>
		private System.Object currObjPtr = null;

		/// <summary>
		/// Static, so every parser instance shares one value; only cleanXMLTags writes it.
		/// </summary>
		private static System.String encoding;
		private bool traceOn = false;
		private System.Text.StringBuilder error = new System.Text.StringBuilder();
		private System.Text.StringBuilder debugMsg = new System.Text.StringBuilder();
		
		/// <summary>
		/// Document wraps each input in this pair so XmlReader sees one root even when the input
		/// has several top-level elements. The &lt;?xml ...?&gt; declaration has to be blanked
		/// first, because it is only allowed at the very start of a document, and after wrapping it
		/// no longer is.
		/// </summary>
		public const System.String SUPERFICIAL_ROOT_START = "<superficial_root>";
		public const System.String SUPERFICIAL_ROOT_END = "</superficial_root>";
		public const System.String ENCODING = "encoding";
		
		/// <summary>
		/// Starts with a nameless, empty root that also sits at the bottom of elementStack, plus an
		/// empty TransactionData. The parse methods may later replace rootElement.
		/// </summary>
		public UniversalPluginXMLParser()
		{
			rootElement = new UniversalPluginXMLParser.JSFSAXElement(this);
			elementStack.Push(rootElement);
			td = new TransactionData();
		}
		
		/// <summary>
		/// Returns false when the file cannot be read; otherwise returns the result of parseBytes.
		/// </summary>
		public bool  parseFile(System.IO.FileInfo xmlFile)
		{
			if (useFileAsDocumentByte(xmlFile))
			{
				return parseBytes();
			}
			return false;
		}
		
		/// <summary>
		/// Null or empty input returns false without changing any state. ASCII encoding turns each
		/// character above 127 into '?', so only ASCII text passes through unchanged.
		/// </summary>
		public virtual bool  parse(System.String xmlMapStr)
		{
			if ((xmlMapStr != null) && (xmlMapStr.Length > 0))
			{
				byte[] ba = Encoding.ASCII.GetBytes(xmlMapStr);
				Document = ba;
				return parseBytes();
			}
			return false;
		}
		
		/// <summary>
		/// Same as parse, but builds the tree with the stack-based parseResponseBytes, which
		/// renderDocumentAsTransactionResp expects.
		/// </summary>
		public virtual bool parseResponse(System.String xmlMapStr)
		{
			if ((xmlMapStr != null) && (xmlMapStr.Length > 0))
			{
				byte[] ba = Encoding.ASCII.GetBytes(xmlMapStr);
				Document = ba;
				return parseResponseBytes();
			}
			return false;
		}
		
		/// <summary>
		/// Reads the whole file with one Read call into a buffer sized to the file length, then
		/// passes it to Document. Any exception, such as a missing file, is written to the console
		/// and returns false.
		/// </summary>
		public bool useFileAsDocumentByte(System.IO.FileInfo str)
		{
			try
			{
				System.IO.FileStream a = new System.IO.FileStream(str.FullName, System.IO.FileMode.Open);
				byte[] b = new byte[(System.Int32) str.Length];

				a.Read(b, 0, b.Length);
				Document = b;
				a.Close();
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.ToString());
				System.Console.Write(e.StackTrace);
				return false;
			}
			return true;
		}

        /// <summary>
        /// Byte-level substring search: each byte is compared with the numeric value of a char of
        /// str, so it only finds strings of single-byte characters. Returns the first match index
        /// at or after fromIndex, or -1.
        /// </summary>
        public static int IndexOf(byte[] value, System.String str, int fromIndex)
        {
            return IndexOf(value, 0, value.Length, str.ToCharArray(), 0, str.Length, fromIndex);
        }

        /// <summary>
        /// Brute-force search: skip to the next byte equal to the target's first char, then compare
        /// the rest. Example: source "ab&lt;?x", target "&lt;?", fromIndex 0 gives first '&lt;' and
        /// max 3. i stops at 2, j moves from 3 to end 4 because source[3] is '?', so 2 is returned.
        /// </summary>
        internal static int IndexOf(byte[] source, int sourceOffset, int sourceCount , char[] target, int targetOffset, int targetCount, int fromIndex)
        {
            // A start past the end counts an empty target as found at the end; any other target is
            // not found.
            if (fromIndex >= sourceCount)
            {
                return (targetCount == 0?sourceCount:- 1);
            }
            if (fromIndex < 0)
            {
                fromIndex = 0;
            }
            if (targetCount == 0)
            {
                return fromIndex;
            }

            char first = target[targetOffset];
            // Last start position at which the whole target still fits inside the source.
            int max = sourceOffset + (sourceCount - targetCount);

            for (int i = sourceOffset + fromIndex; i <= max; i++)
            {
                /* Look for first character. */
                while (i <= max && source[i] != first)
                    i++;

                /* Found first character, now look at the rest of the target */
                if (i <= max)
                {
                    int j = i + 1;
                    int end = j + targetCount - 1;
                    for (int k = targetOffset + 1; j < end && source[j] == target[k]; j++, k++);

                    // j reaches end only when all targetCount - 1 bytes after the first one
                    // matched; otherwise the outer loop resumes at i + 1.
                    if (j == end)
                    {
                        /* Found whole string. */
                        return i - sourceOffset;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Overwrites every &lt;?...?&gt; span with spaces in place, so byte positions and length
        /// stay the same and the caller's array is changed. While encoding is null, it reads the
        /// encoding named after the first &lt;?.
        /// </summary>
        public static void cleanXMLTags(byte[] xmlString)
		{
			int idx_begin = IndexOf(xmlString, "<?", 0);
			int idx_end;
			if (idx_begin > - 1)
			{
				// The closing ?> is searched from the opening <?, and idx_end then becomes the
				// exclusive end just past it.
				idx_end = IndexOf(xmlString, "?>", idx_begin);
                if (idx_end > -1)
                {
					idx_end = idx_end + 2;
					if (encoding == null)
					{
						// try to find an encoding specifier within the XML tags, ie
						// <?xml version="1.0" encoding="ISO8859-1"?>
						int enc_idx = IndexOf(xmlString, ENCODING, idx_begin);
						if (enc_idx > - 1)
						{
							// The extra 1 steps over the "=", landing on the quote. For
							// encoding='UTF-8' the quote is a single quote and the name read is
							// UTF-8. This needs no spaces around the "=".
							enc_idx = enc_idx + ENCODING.Length + 1; // skip "encoding="
							byte quoteChar = xmlString[enc_idx];
							enc_idx++; // skip the quo
							int j = enc_idx;
							// Stops at the next byte equal to the opening quote, so single and
							// double quotes both work.
							while (xmlString[j] != quoteChar)
							{
								j++; // skip to terminating quo
							}
                            encoding = StringHelperClass.NewString(xmlString, enc_idx, j - enc_idx);
						}
					}
					else
					{
						encoding = "UTF-8";
					}
					// Each pass blanks the current span, then searches again from 0. Blanked spans
					// no longer contain <?, so each search reaches the next instruction, and the
					// loop ends when no <? or no ?> remains.
					while ((idx_begin > - 1) && (idx_end > - 1) && (idx_end < xmlString.Length))
					{
						for (int i = idx_begin; i < idx_end; i++)
						{
							xmlString[i] = ((byte) ' ');
						}
						idx_begin = IndexOf(xmlString, "<?", 0);
						if (idx_begin > - 1)
						{
							idx_end = IndexOf(xmlString, "?>", idx_begin);
							if ((idx_end > - 1) && (idx_end + 2 < xmlString.Length))
							{
								idx_end = idx_end + 2;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds the tree with one cursor and one remembered parent instead of a stack. Only
		/// Element and EndElement nodes are handled, so text nodes are skipped and each element's
		/// Value is the reader's empty element value. Returns true at end of input; a reader
		/// exception such as malformed XML is printed and returns false, keeping whatever tree was
		/// already built.
		/// </summary>
		public virtual bool  parseBytes()
		{
			try
			{
				JSFSAXElement currElemParent = null;
                string sample = Encoding.UTF8.GetString(documentByteArray);
                MemoryStream sampleStream = new MemoryStream(documentByteArray);

                // Dropping whitespace and comments means indentation and the spaces left by
                // cleanXMLTags produce no nodes.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;

				XmlReader sampleReader = XmlReader.Create(sampleStream, settings);
                // isNotRootElement stays true until the first element below the root is attached
                // straight under rootElement; endElement records that an end tag was seen.
                bool isNotRootElement = true;
				bool endElement = false;
				while (sampleReader.Read())
				{
					if (sampleReader.NodeType == XmlNodeType.Element)
					{
						// create SAXElement
						JSFSAXElement topElement = new JSFSAXElement(this);
						// At the start currElement is null, so the first non-empty element, the
						// superficial root, replaces rootElement and becomes the cursor.
						if (currElement == null)
						{
							// An empty element read while there is no cursor is not recorded.
							if (!sampleReader.IsEmptyElement)
							{
								topElement.Name = sampleReader.Name;
								topElement.Value = sampleReader.Value;
								if (isNotRootElement == true)
								{
									rootElement = topElement;
									currElement = rootElement;
									
									if (sampleReader.HasAttributes == true)
									{
										for (int i = 0; i < sampleReader.AttributeCount; i++)
										{
											sampleReader.MoveToAttribute(i);
											currElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
										}
									}
								}
								else if (endElement == true)
								{
									rootElement.addChild(topElement);
									currElement = topElement;
									endElement = false;
									
									if (sampleReader.HasAttributes == true)
									{
										for (int i = 0; i < sampleReader.AttributeCount; i++)
										{
											sampleReader.MoveToAttribute(i);
											currElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
										}
									}
								}
								else 
								{
									currElement = topElement;
									if (sampleReader.HasAttributes == true)
									{
										for (int i = 0; i < sampleReader.AttributeCount; i++)
										{
											sampleReader.MoveToAttribute(i);
											currElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
										}
									}
								}
							}
						}
						else
						{
							if (!sampleReader.IsEmptyElement)
							{
								topElement.Name = sampleReader.Name;
								topElement.Value = sampleReader.Value;

								// The first nested element goes under rootElement; later ones go
								// under the cursor.
								if (isNotRootElement == true)
								{
									rootElement.addChild(topElement);
									isNotRootElement = false;
								}
								else
								{
									currElement.addChild(topElement);
								}
								
								// currElemParent holds only one level: it is set each time an
								// element opens, and end tags do not change it.
								currElemParent = currElement;
								currElement = topElement;
								
								if (sampleReader.HasAttributes == true)
								{
									for (int i = 0; i < sampleReader.AttributeCount; i++)
									{
										sampleReader.MoveToAttribute(i);
										currElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
									}
								}
							}
							else 
							{
								topElement.Name = sampleReader.Name;
								topElement.Value = sampleReader.Value;
								
								if (sampleReader.HasAttributes == true)
								{
									for (int i = 0; i < sampleReader.AttributeCount; i++)
									{
										sampleReader.MoveToAttribute(i);
										topElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
									}
									currElement.addChild(topElement);
								}
							}
						}
					}
					else if (sampleReader.NodeType == XmlNodeType.EndElement)
					{
						// Moves the cursor back to the element that was current when the latest
						// element opened.
						currElement = currElemParent;
						endElement = true;
					}
				}
				// Cleared so a later parseBytes call on this instance starts in the null-cursor
				// branch again.
				currElement = null;
				return true;
			}
			catch (System.Exception e)
			{
                System.Console.WriteLine("Exception in main " + e);
				return false;
			}
		}
		
		/// <summary>
		/// Write-only: copies the bytes between SUPERFICIAL_ROOT_START and SUPERFICIAL_ROOT_END
		/// into a new array of exactly the combined length. cleanXMLTags edits the caller's array
		/// before the copy, so the blanks are carried over. The tag constants are ASCII, so casting
		/// each char to a byte keeps them intact.
		/// </summary>
		public byte[] Document
		{
			set
			{
				int superficialRootLength = SUPERFICIAL_ROOT_START.Length + value.Length + SUPERFICIAL_ROOT_END.Length;
				byte[] xmlNew = new byte[superficialRootLength];
				
                cleanXMLTags(value);
				
				int j = 0;
				for (int i = 0; i < SUPERFICIAL_ROOT_START.Length; i++)
				{
					xmlNew[j] = (byte) (SUPERFICIAL_ROOT_START)[i];
					{
						j++;
					}
				}
				
				for (int i = 0; i < value.Length; i++)
				{
					xmlNew[j] = (byte) (value)[i];
                    {
						j++;
					}
				}
				
				for (int i = 0; i < SUPERFICIAL_ROOT_END.Length; i++)
				{
					xmlNew[j] = (byte) (SUPERFICIAL_ROOT_END)[i];
                    {
						j++;
					}
				}
				
				documentByteArray = xmlNew;
			}
			
		}
		
		/// <summary>
		/// Walks from the first child of rootElement, which after parseBytes is the first element
		/// inside the superficial root, such as TRANSACTION. Returns td even when nothing was
		/// parsed; calling it again walks the same tree into the same td.
		/// </summary>
		public virtual TransactionData renderDocumentAsTransaction()
		{
			JSFSAXElement root = rootElement;
			if (root.hasChildren())
			{
				JSFSAXElement currentElement = (JSFSAXElement) root.Children[0];
				resolveTagAsTransaction(currentElement);
			}
			return td;
		}
		
		/// <summary>
		/// Descends two levels: for &lt;TRANSACTION&gt;&lt;RESPONSE ...&gt; inside the superficial
		/// root, the walk starts at RESPONSE. If the first top-level element has no children,
		/// Children is null and the indexing throws.
		/// </summary>
		public virtual TransactionData renderDocumentAsTransactionResp()
		{
			JSFSAXElement root = rootElement;
			if (root.hasChildren())
			{
				root = (JSFSAXElement) root.Children[0];
				JSFSAXElement currentElement = (JSFSAXElement) root.Children[0];
				resolveTagAsTransaction(currentElement);
			}
			return td;
		}
		
		private void  trace(System.String msg)
		{
			if (traceOn)
			{
				debugMsg.Append(msg);
				debugMsg.AppendLine();
			}
		}
		
		/// <summary>
		/// Pre-order walk that maps element names to objects. TRANSACTION makes td current; REQUEST
		/// and RESPONSE create an object, register it on td and make it current; FIELD is left to
		/// parseAttributes. Any other element becomes a field whose Id is the element name and
		/// whose Content is its value, attached to the current request or response. Example: a
		/// REQUEST with action "sale" and a child AMOUNT of value "10" gives one request with a
		/// field AMOUNT holding "10".
		/// </summary>
		private void  resolveTagAsTransaction(JSFSAXElement currentElement)
		{
			if (currentElement != null)
			{
				// Upper-casing makes tag matching case-insensitive, while the field Id set below
				// keeps the original case.
				System.String elemName = currentElement.Name.ToUpper();
				System.String elemVal = currentElement.Value;
				
                trace("Element value:" + elemVal);
                
				elemVal = removeNewLineChars(elemVal);
                
				if (elemName.Equals(XML_TAG_TRANSACTION))
				{
					currObjPtr = td;
				}
                else if (elemName.Equals(XML_TAG_REQUEST))
				{
					TransactionDataRequest tdr = new TransactionDataRequest();
					currObjPtr = tdr;
					td.addRequest(tdr);
				}
                else if (elemName.Equals(XML_TAG_RESPONSE))
				{
					TransactionDataResponse tdlr = new TransactionDataResponse();
					currObjPtr = tdlr;
					td.addResponse(tdlr);
				}
                else if (elemName.Equals(XML_TAG_FIELD))
				{
                }
                else
				{
					TransactionDataField tdf = new TransactionDataField();
					// When currObjPtr is td or still null, the new field is attached to nothing.
					if (currObjPtr is TransactionDataRequest)
					{
						TransactionDataRequest tdr = (TransactionDataRequest) currObjPtr;
						tdr.addField(tdf);
					}
					else if (currObjPtr is TransactionDataResponse)
					{
						TransactionDataResponse tdlr = (TransactionDataResponse) currObjPtr;
						tdlr.addField(tdf);
					}
					tdf.Id = currentElement.Name;
					tdf.Content = elemVal;
				}
				// Attributes are handled after the element's object exists, because
				// parseAttributes writes into currObjPtr.
				if (currentElement.hasAttributes())
				{
					parseAttributes(currentElement);
				}
			}
			// Children are walked in list order, so the currObjPtr set by a REQUEST applies to its
			// children and to later siblings until another TRANSACTION, REQUEST or RESPONSE
			// appears.
			if (currentElement.hasChildren())
			{
				System.Collections.IList children = currentElement.Children;
				for (int i = 0; i < children.Count; i++)
				{
					resolveTagAsTransaction((JSFSAXElement) children[i]);
				}
			}
		}
		
		/// <summary>
		/// Applies attributes by element kind and ignores unknown element or attribute names. A
		/// FIELD element gets a new field, attached to the current request or response, filled from
		/// its attributes, e.g. &lt;FIELD id="amt" refid="AMOUNT" required="Y"/&gt;. CR and LF are
		/// removed from each value.
		/// </summary>
		private void  parseAttributes(JSFSAXElement currentElement)
		{
			TransactionDataField tdf = null;
			if (currentElement.hasAttributes())
			{
				System.String elemName = currentElement.Name.ToUpper();
				JSFSAXAttribute attrib = null;
				System.Collections.ArrayList attributes = currentElement.Attributes;
				if (elemName.Equals(XML_TAG_FIELD))
				{
					tdf = new TransactionDataField();
					if (currObjPtr is TransactionDataRequest)
					{
						TransactionDataRequest tdr = (TransactionDataRequest) currObjPtr;
						tdr.addField(tdf);
					}
					else if (currObjPtr is TransactionDataResponse)
					{
						TransactionDataResponse tdlr = (TransactionDataResponse) currObjPtr;
						tdlr.addField(tdf);
					}
				}
				
				for (int i = 0; i < attributes.Count; i++)
				{
					attrib = (JSFSAXAttribute) attributes[i];
					System.String attribName = attrib.Name.ToUpper();
					System.String attribVal = attrib.Value;
					attribVal = removeNewLineChars(attribVal);
					
					if (elemName.Equals(XML_TAG_TRANSACTION))
					{
						if (attribName.Equals(XML_TAG_NAME))
						{
							td.Name = attribVal;
						}
                        else if (attribName.Equals(XML_TAG_CLASS))
						{
							td.ClassName = attribVal;
						}
                        else if (attribName.Equals(XML_TAG_METHOD))
						{
							td.Method = attribVal;
						}
                        else if (attribName.Equals(XML_TAG_VERSION))
						{
							td.Version = attribVal;
						}
					}
					else if (elemName.Equals(XML_TAG_REQUEST))
					{
						// currObjPtr is the request that resolveTagAsTransaction just created for
						// this element, so the cast holds.
						TransactionDataRequest tdr = (TransactionDataRequest) currObjPtr;
						if (attribName.Equals(XML_TAG_ACTION))
						{
							tdr.Action = attribVal;
						}
					}
					else if (elemName.Equals(XML_TAG_RESPONSE))
					{
						TransactionDataResponse tdlr = (TransactionDataResponse) currObjPtr;
						if (attribName.Equals(XML_TAG_TYPE))
						{
							tdlr.Type = attribVal;
						}
					}
					else if (elemName.Equals(XML_TAG_FIELD))
					{
						if (attribName.Equals(XML_TAG_ID))
						{
							tdf.Id = attribVal;
						}
                        else if (attribName.Equals(XML_TAG_REFID))
						{
							tdf.RefID = attribVal;
						}
						else if (attribName.Equals(XML_TAG_REQUIRED))
						{
							tdf.Required = attribVal;
						}
						else if (attribName.Equals(XML_TAG_TYPE))
						{
							tdf.Type = attribVal;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Copies the runs between CR and LF characters and drops the breaks; all other characters,
		/// spaces included, stay. Example "ab\r\ncd": at i 2 "ab" is appended and backPtr becomes
		/// 3, at i 3 count is 0 and backPtr becomes 4, and the final append adds "cd", giving
		/// "abcd". A null argument throws.
		/// </summary>
		public static System.String removeNewLineChars(System.String data)
		{
			char[] chars = data.ToCharArray();

			int backPtr = 0;
			int length = data.Length;
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			for (int i = 0; i < length; i++)
			{
				if ((chars[i] == '\r') || (chars[i] == '\n'))
				{
					int count = i - backPtr;
					if (count != 0)
					{
						buffer.Append(chars, backPtr, count);
					}
					backPtr = i + 1;
				}
			}

			// Appends the tail after the last line break, or the whole string when there was none.
			buffer.Append(chars, backPtr, length - backPtr);
			return buffer.ToString();
		}
		
		/// <summary>
		/// Stack-based tree builder. Each non-empty start tag is pushed, text sets the value of the
		/// innermost open element, and an end tag pops that element and attaches it to the new top,
		/// so a child joins its parent only when it closes while siblings still keep document
		/// order. Empty elements are attached to the top at once, with or without attributes.
		/// Returns true at end of input, or prints the exception and returns false.
		/// </summary>
		public virtual bool parseResponseBytes()
		{
			try
			{
				JSFSAXElement currElemParent = null;
                string sample = Encoding.UTF8.GetString(documentByteArray);
                MemoryStream sampleStream = new MemoryStream(documentByteArray);

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;

				XmlReader sampleReader = XmlReader.Create(sampleStream, settings);
				while (sampleReader.Read())
				{
					JSFSAXElement topElement = new JSFSAXElement(this);
					// A node is built for every reader node, but only start tags keep theirs.
					// After the attributes are copied, IsStartElement moves the reader from the
					// last attribute back to its element.
					topElement.name = sampleReader.Name;
					topElement.value = sampleReader.Value;
					
					if (sampleReader.HasAttributes == true)
					{
						for (int j = 0; j < sampleReader.AttributeCount; j++)
						{
							sampleReader.MoveToAttribute(j);
							topElement.addAttribute(sampleReader.Name.ToString(), sampleReader.Value.ToString());
						}
					}
					
					if (sampleReader.IsStartElement())
					{
						if (sampleReader.IsEmptyElement)
						{
							((JSFSAXElement) elementStack.Peek()).addChild(topElement);
						}
						else
						{
							elementStack.Push(topElement);
							currElemParent = topElement;
						}
					}
					else if (sampleReader.NodeType == XmlNodeType.Text)
					{
						// currElemParent always equals the stack top here, because it is set on
						// every push and after every pop, so the pop and push leave the stack as
						// it was.
						currElemParent.value = sampleReader.Value;
						elementStack.Pop();
						elementStack.Push(currElemParent);
					}
                    else if (sampleReader.NodeType == XmlNodeType.EndElement)
					{
						// The closed element is the top, and after the pop the new top is its
						// parent. rootElement follows that parent, so once the superficial root's
						// child closes, rootElement is the superficial root; the nameless bottom
						// entry never becomes the root or gains children.
						currElement = (JSFSAXElement) elementStack.Peek();
						
						elementStack.Pop();

						currElemParent = (JSFSAXElement) elementStack.Peek();
						
						if (currElemParent.name != null)
						{
							rootElement = currElemParent;
						}
						
						if (currElemParent.name != null)
						{
							rootElement.addChild(currElement);
						}
					}
				}
				return true;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("Exception in main " + e);
				return false;
			}
		}
	}
}
