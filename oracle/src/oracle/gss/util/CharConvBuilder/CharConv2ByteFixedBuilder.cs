/*
 * Reuses CharConv12ByteBuilder's build unchanged. Its constructor runs after the base one and
 * replaces the converter made there with a CharacterConverter2ByteFixed, which buildGLB then fills
 * and archives.
 */
namespace oracle.gss.util.CharConvBuilder
{
    public class CharConv2ByteFixedBuilder : global::oracle.gss.util.CharConvBuilder.CharConv12ByteBuilder
	{
		internal new const bool DEBUG = false;

		internal new const string CHARCONVSUPERSUPERCLASS = "CharacterConverter";

		internal new const string CHARCONVSUPERCLASS = "CharacterConverter2ByteFixed";

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CharConv2ByteFixedBuilder()
		{
			charConv12ByteObj = new global::oracle.sql.converter.CharacterConverter2ByteFixed();
		}
	}
}
