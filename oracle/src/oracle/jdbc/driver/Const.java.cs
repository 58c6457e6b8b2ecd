/*
 * Declares an empty subclass of oracle.jdbc.Const that adds only a parameterless constructor.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace oracle.jdbc.driver
{
	public class Const : oracle.jdbc.Const
	{
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(13)]
		public Const()
		{
		}
	}
}
