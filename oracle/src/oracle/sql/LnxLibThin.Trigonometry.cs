/*
 * Computes math functions on NUMBER byte arrays: inverse trig, atan2, power, ceiling, cosine,
 * hyperbolic cosine and decrement by one. Most results chain the class's own byte-array
 * primitives, such as lnxdiv, lnxln, lnxmul, lnxexp, lnxadd and lnxsub. lnxdec alone edits the
 * bytes directly for small positive values, and otherwise falls back to lnxsub.
 */
using System;

namespace oracle.sql {
	using global::System;
	using global::System.Collections;
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using global::java.lang;
	using global::oracle.core.lmx;

	sealed partial class LnxLibThin : global::java.lang.Object, global::oracle.sql.LnxLib {
		internal LnxLibThin() : base()  {
			LNXQNOSGN = LNXEXPMX;
			LNXNFT_COMMA = ',';
			LNXBYTEMASK = MINUB1MAXVAL;
			LNXSHORTMASK = 65535;
			lnx_chars = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '+', '-', ' ', '.', ',', '$', '<', '>', '(', ')', '#', '~', 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'i', 'l', 'm', 'p', 'r', 's', 't', 'v', 'A', 'B', 'C', 'D', 'E', 'F', 'I', 'L', 'M', 'P', 'R', 'S', 'T'};
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxacos(byte[] a) {
			// acos and asin share lnxqtri and differ only in the selector, 0 or 1.
			return this.lnxqtri(a, 0);
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxasin(byte[] a) {
			return this.lnxqtri(a, 1);
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxatan2(byte[] a, byte[] b) {
			// 0/0 has no defined angle, so core message 11 is raised before dividing.
			if (NUMBER._isZero(a) && NUMBER._isZero(b)) {
				throw new global::java.sql.SQLException(global::oracle.core.lmx.CoreException.getMessage(11));
			}
			byte[] c = this.lnxdiv(a, b);
			c = this.lnxatan(c);
			// For b not positive the atan of a/b is shifted by pi, up when a is positive and down
			// otherwise: a=1, b=-1 gives -pi/4+pi = 3pi/4.
			if (NUMBER._isPositive(b)) {
				return c;
			}
			byte[] d = NUMBER.pi().shareBytes();
			if (NUMBER._isPositive(a)) {
				return this.lnxadd(c, d);
			}
			else {
				return this.lnxsub(c, d);
			}
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxbex(byte[] a, byte[] b) {
			byte[] c;
			// A positive base uses exp(b·ln a); zero and negative bases are handled by sign.
			switch (this.lnxsgn(a)) {
				case 1: {
					c = this.lnxln(a);
					c = this.lnxmul(b, c);
					return this.lnxexp(c);
				}
				case 0: {
					// 0^0 returns a copy of lnxqone rather than the shared array; any other
					// exponent gives zero.
					if (NUMBER._isZero(b)) {
						c = new byte[lnxqone.Length];
						global::System.Array.Copy(lnxqone, 0, c, 0, lnxqone.Length);
						return c;
					}
					return NUMBER._makeZero();
				}
				case -1: {
					// A negative base needs an integer exponent. |a|^b is negated when b mod 2 is
					// nonzero, so (-2)^3 = -exp(3·ln 2) = -8. Other exponents give positive
					// infinity.
					if (new NUMBER(b).isInt()) {
						c = this.lnxneg(a);
						c = this.lnxln(c);
						c = this.lnxmul(b, c);
						c = this.lnxexp(c);
						if (!NUMBER._isZero(this.lnxmod(b, lnxqtwo))) {
							c = this.lnxneg(c);
						}
						return c;
					}
					else {
						return NUMBER._makePosInf();
					}
				}
				default: {
					return null;
				}
			}
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxceil(byte[] a) {
			// Truncation goes toward zero, so only positive non-integers need one added: 2.5 → 2 →
			// 3, while -2.5 → -2 is already the ceiling.
			byte[] b = this.lnxtru(a, 0);
			if (Datum.compareBytes(b, a) != 0 && NUMBER._isPositive(a)) {
				b = this.lnxadd(b, lnxqone);
			}
			return b;
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxcos(byte[] a) {
			// cos and cosh share lnxqtra with selectors 3 and 6.
			return this.lnxqtra(a, 3);
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxcsh(byte[] a) {
			return this.lnxqtra(a, 6);
		}
		
		[Throws(new string[] {"java.sql.SQLException"})]
		public byte[] lnxdec(byte[] a) {
			int b = a.Length;
			// The LNXM_NUM-sized buffer leaves room to write digits past the input's length.
			byte[] c = new byte[LNXM_NUM];
			global::System.Array.Copy(a, 0, c, 0, b);
			if (NUMBER._isPositive(c)) {
				// d is the count of base-100 integer digits minus one. Only positive values with
				// at most 19 such digits are processed here; everything else uses general subtraction.
				int d = (sbyte) (((sbyte) c[0] & 127) - 65);
				if (d >= 0 && d <= 18) {
					int e = d + 1;
					int f = b - 1;
					int g;
					byte[] h;
					int i;
					// The units digit is stored, so it is decremented in place. If it becomes 1 as
					// the last byte, that byte is dropped; a lone exponent byte means zero.
					if (e <= f) {
						byte[] k = c;
						g = e;
						h = k;
						h[g] = (byte) (sbyte) ((sbyte) h[g] - 1);
						if ((sbyte) c[e] == 1 && e == f) {
							b = b - 1;
							if (b == 1) {
								return NUMBER._makeZero();
							}
						}
					}
					else {
						// The units place lies past the stored bytes: the last byte is
						// decremented, the gap is filled with 100, and a leading byte of 1 shifts
						// the digits left and lowers d.
						byte[] l = c;
						g = f;
						h = l;
						h[g] = (byte) (sbyte) ((sbyte) h[g] - 1);
						for (; e > f; e = e - 1) {
							c[e] = 100;
						}
						if ((sbyte) c[1] == 1) {
							for (i = 1; i <= d; i++) {
								c[i] = (byte) (sbyte) c[i + 1];
							}
							d = d - 1;
						}
						b = d + 2;
					}
					// Rebuilds a positive exponent byte from d: sign bit 128 plus bias 65.
					c[0] = (byte) (sbyte) (d + 128 + 64 + 1);
					byte[] j = new byte[b];
					global::System.Array.Copy(c, 0, j, 0, b);
					return j;
				}
			}
			return this.lnxsub(a, lnxqone);
		}
	}
}
