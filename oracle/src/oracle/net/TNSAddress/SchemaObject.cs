namespace oracle.net.TNSAddress
{
	/// <summary>One element of a connect descriptor, built from its NAME=value pair.</summary>
	public interface SchemaObject
	{
		int isA();

		string isA_String();

		[IKVM.Attributes.Throws(new string[] { "oracle.net.nl.NLException", "oracle.net.TNSAddress.SOException" })]
		void initFromString(string str);

		[IKVM.Attributes.Throws(new string[] { "oracle.net.TNSAddress.SOException" })]
		void initFromNVPair(oracle.net.nl.NVPair pair);

		string toString();
	}
}
