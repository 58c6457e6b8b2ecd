/*
 * Stands for a character set with no converter: it keeps the id but refuses real conversion.
 * Byte-to-byte conversion is allowed only when source and target share the same id, and then the
 * bytes pass through useOrCopy. The other conversions, along with decode and encode, go through
 * failCharsetUnknown. The replacement variants never call it and return an empty array or the
 * fixed string "???". isConvertibleFrom and isLossyFrom depend only on whether the ids match.
 */
using IKVM.Attributes;

using j = System;
using java.sql;
using oracle.gss.util;

namespace oracle.sql
{
	[ImplementsAttribute(new string[] {
		"oracle.sql.CharacterRepConstants"})]
	[SourceFileAttribute("CharacterSetFactoryThin.java")]
	[ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
	sealed class CharacterSetUnknown : CharacterSet, CharacterRepConstants
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(new byte[] {
			59, 105, 13})]
		internal CharacterSetUnknown(int oracleId) : base(oracleId)
		{
			CharacterSetUnknown _ = this;
			// rep is the id offset by 1024; id 5 gives 1029.
			this.rep = oracleId + 1024;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			121, 13})]
		internal static void failCharsetUnknown(CharacterSet charset)
		{
			// Raises error 17056 through NLSError with this character set attached. The return
			// statements after calls to this method run only if this call returns.
			NLSError.throwSQLException(17056, charset);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			85, 102})]
		public override byte[] convert(string str)
		{
			CharacterSetUnknown.failCharsetUnknown(this);
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			99, 110, 140, 134})]
		public override byte[] convert(CharacterSet fromCharset, byte[] bytes, int offset, int count)
		{
			// A matching id means no conversion is needed, so the requested slice goes through
			// useOrCopy; any other source fails.
			if (fromCharset.getOracleId() == this.getOracleId())
				return CharacterSet.useOrCopy(bytes, offset, count);
			CharacterSetUnknown.failCharsetUnknown(this);
			return null;
		}

		[LineNumberTableAttribute(141)]
		public override byte[] convertWithReplacement(string str)
		{
			// Never fails: the string is ignored and an empty array is returned.
			return new byte[0];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			109, 102})]
		internal override int decode(CharacterWalker walker)
		{
			CharacterSetUnknown.failCharsetUnknown(this);
			return 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			115, 104})]
		internal override void encode(CharacterBuffer buffer, int ch)
		{
			CharacterSetUnknown.failCharsetUnknown(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(118)]
		public override bool isConvertibleFrom(CharacterSet source)
		{
			// Only a source with the same id counts as convertible.
			return source.getOracleId() == this.getOracleId();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTableAttribute(114)]
		public override bool isLossyFrom(CharacterSet source)
		{
			int i;
			// Lossy for every source except one with the same id.
			if (source.getOracleId() == this.getOracleId())
				i = 0;
			else
				i = 1;
			return i != 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] {
			"java.sql.SQLException"})]
		[LineNumberTableAttribute(new byte[] {
			78, 102})]
		public override string toString(byte[] bytes, int offset, int count)
		{
			CharacterSetUnknown.failCharsetUnknown(this);
			return null;
		}

		public override string toStringWithReplacement(byte[] bytes, int offset, int count)
		{
			// Returns fixed text whatever the bytes, offset or count are, and never fails.
			return "???";
		}

		[HideFromJavaAttribute]
		static CharacterSetUnknown()
		{
			CharacterSet.bty();
		}
	}
}
