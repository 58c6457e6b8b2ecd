namespace oracle.net.nl
{
	/// <summary>Finds pairs by name (ignoring case) in an NVPair tree.</summary>
	public class NVNavigator : java.lang.Object
	{
		public NVNavigator()
		{
		}

		/// <summary>The first direct element of the list named name, or null.</summary>
		public virtual NVPair findNVPair(NVPair pair, string name)
		{
			if (pair == null)
				return null;
			for (int i = 0; i < pair.getListSize(); i++)
			{
				NVPair element = pair.getListElement(i);
				if (java.lang.String.instancehelper_equalsIgnoreCase(element.getName(), name))
					return element;
			}
			return null;
		}

		/// <summary>The pair itself or the first pair below it (depth first) named name, or null.</summary>
		public virtual NVPair findNVPairRecurse(NVPair pair, string name)
		{
			if (pair == null)
				return null;
			if (java.lang.String.instancehelper_equalsIgnoreCase(pair.getName(), name))
				return pair;
			for (int i = 0; i < pair.getListSize(); i++)
			{
				NVPair found = this.findNVPairRecurse(pair.getListElement(i), name);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
