namespace VALDEDOR
{
    /// <summary>
    /// Finds the text between two markers in a string. ContainsTag and ExtractStr leave what they
    /// found in ExtractedVal, e.g. "a@@x@@b" with "@@", "@@" gives "x".
    /// </summary>
    public class MyString
    {
        public MyString(string val)
        {
            Val = val;
        }

        public string Val { get; set; }

        public string ExtractedVal { get; private set; }

        /// <summary>True when Val holds the start marker followed later by the end marker.</summary>
        public bool ContainsTag(string startTag, string endTag)
        {
            ExtractedVal = null;
            if (string.IsNullOrEmpty(Val))
                return false;
            int start = Val.IndexOf(startTag);
            if (start < 0)
                return false;
            start += startTag.Length;
            int end = Val.IndexOf(endTag, start);
            if (end < 0)
                return false;
            ExtractedVal = Val.Substring(start, end - start);
            return true;
        }

        /// <summary>The text between the first start marker and the next end marker; "" when there is none.</summary>
        public string ExtractStr(string startTag, string endTag)
        {
            return ContainsTag(startTag, endTag) ? ExtractedVal : "";
        }
    }
}
