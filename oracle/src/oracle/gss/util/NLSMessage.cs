namespace oracle.gss.util
{
	/// <summary>
	/// Message text by key (such as "ORA-17038"), the argument appended; no message catalogue is
	/// shipped, so the key itself is the text.
	/// </summary>
	public class NLSMessage : java.lang.Object
	{
		public static string msg(string key, object obj)
		{
			return obj == null ? key : key + ": " + java.lang.String.valueOf(obj);
		}
	}
}
