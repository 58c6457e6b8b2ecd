using System;

namespace com.melvetec.commerce.gateway.plugins
{
	
	/// <summary>
	/// String helper of the Java conversion: builds strings the way Java's String constructors do.
	/// </summary>
	internal class StringHelperClass
	{
		/// <summary>
		/// new String(bytes, offset, length): count bytes from index, decoded as UTF-8.
		/// </summary>
		internal static System.String NewString(byte[] bytes, int index, int count)
		{
			return System.Text.Encoding.UTF8.GetString(bytes, index, count);
		}
	}
}
