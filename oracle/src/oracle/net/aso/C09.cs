/*
 * Implements the DES block cipher with 8-byte blocks. It offers two modes, chosen by the z flag:
 * CBC through r and a, or independent blocks through h and e. Public entry points are f and
 * d(data) to encrypt, and b, d, e(data) and w to decrypt. Each call dispatches on z. Key setters
 * (c(key, iv), a(key, iv)) copy 8 key bytes into W and raise C. The next encrypt or decrypt call
 * then runs o, which builds both subkey schedules, resets the CBC chain when z is set, and clears
 * C. Ciphertext carries one extra trailing byte holding the padding count plus one, which
 * decryption uses to restore the original length.
 */
namespace oracle.net.aso
{
	public class C09 : java.lang.Object, C10
	{
		private static int[] sp6;
		private static short[] byteBit;
		/// <summary>
		/// Mode selector: true routes every public encrypt and decrypt call to the CBC paths (a,
		/// r), false to the unchained paths (e, h). Only the constructor sets it.
		/// </summary>
		protected internal bool z;
		private static int[] sp5;
		protected internal const int B = 3;
		/// <summary>
		/// Pending-rekey flag: set by the key setters, and cleared by o once the schedules have
		/// been rebuilt from W on the next encrypt or decrypt call.
		/// </summary>
		protected internal bool C;
		/// <summary>
		/// CBC chaining value carried between blocks and between calls. o resets it to defaultIv
		/// only when z is true.
		/// </summary>
		private byte[] chainBlock;
		private static int[] sp4;
		private static byte[] totalRotations;
		/// <summary>
		/// Thirty-two cooked subkey words from v with direction H, consumed four per iteration by
		/// i.
		/// </summary>
		private int[] encryptKeys;
		/// <summary>
		/// Direction codes passed to v and cbcProcessBlock: H (0) encrypts, I (1) decrypts.
		/// </summary>
		protected internal const byte H = 0;
		protected internal const byte I = 1;
		private static byte[] pc2;
		private static int[] sp3;
		/// <summary>
		/// Subkeys in reversed round order (v with direction I), so the same routine i decrypts.
		/// </summary>
		private int[] decryptKeys;
		protected internal const int M = 1;
		protected internal const int N = 2;
		private static byte[] pc1;
		/// <summary>
		/// Starting chain value that o copies into chainBlock for CBC mode.
		/// </summary>
		private static byte[] defaultIv;
		private static int[] sp2;
		private static int[] sp8;
		private static int[] sp1;
		/// <summary>
		/// Block size in bytes, used as the loop stride and returned by b().
		/// </summary>
		protected internal const int T = 8;
		private static int[] sp7;
		private static int[] bigByte;
		/// <summary>
		/// Current 8-byte key. The key setters copy into it, and o rebuilds both schedules from it.
		/// </summary>
		protected internal byte[] W;

		static C09()
		{
			defaultIv = new byte[] {0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF};

			// Single-bit masks, most significant first, used by v to test bit (position & 7) of a
			// key byte.
			byteBit = new short[] {0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01};

			// Bit masks for bits 23 down to 0, so index n sets the n-th of 24 bits counted from
			// the top.
			bigByte = new int[] {0x800000, 0x400000, 0x200000, 0x100000, 0x80000, 0x40000, 0x20000, 0x10000, 0x8000, 0x4000, 0x2000, 0x1000, 0x800, 0x400, 0x200, 0x100, 0x80, 0x40, 0x20, 0x10, 0x8, 0x4, 0x2, 0x1};

			// Selects 56 key bit positions. None has position & 7 equal to 7, so the lowest bit of
			// each key byte never enters the schedule.
			pc1 = new byte[] {56, 48, 40, 32, 24, 16, 8, 0, 57, 49, 41, 33, 25, 17, 9, 1, 58, 50, 42, 34, 26, 18, 10, 2, 59, 51, 43, 35, 62, 54, 46, 38, 30, 22, 14, 6, 61, 53, 45, 37, 29, 21, 13, 5, 60, 52, 44, 36, 28, 20, 12, 4, 27, 19, 11, 3};

			// Cumulative left-rotation count for each of the 16 rounds, applied to the original
			// permuted key rather than step by step.
			totalRotations = new byte[] {1, 2, 4, 6, 8, 10, 12, 14, 15, 17, 19, 21, 23, 25, 27, 28};

			// Picks 48 of the 56 rotated bits. The first 24 go to one raw word, the last 24 to its
			// partner.
			pc2 = new byte[] {13, 16, 10, 23, 0, 4, 2, 27, 14, 5, 20, 9, 22, 18, 11, 3, 25, 7, 15, 6, 26, 19, 12, 1, 40, 51, 30, 36, 46, 54, 29, 39, 50, 44, 32, 47, 43, 48, 38, 55, 33, 52, 45, 41, 49, 35, 28, 31};

			// Eight combined substitution-and-permutation tables, each indexed by a 6-bit group.
			// OR-ing the eight lookups yields the full 32-bit round output in i.
			sp1 = new int[] {
				0x01010400, 0x00000000, 0x00010000, 0x01010404, 0x01010004, 0x00010404, 0x00000004, 0x00010000,
				0x00000400, 0x01010400, 0x01010404, 0x00000400, 0x01000404, 0x01010004, 0x01000000, 0x00000004,
				0x00000404, 0x01000400, 0x01000400, 0x00010400, 0x00010400, 0x01010000, 0x01010000, 0x01000404,
				0x00010004, 0x01000004, 0x01000004, 0x00010004, 0x00000000, 0x00000404, 0x00010404, 0x01000000,
				0x00010000, 0x01010404, 0x00000004, 0x01010000, 0x01010400, 0x01000000, 0x01000000, 0x00000400,
				0x01010004, 0x00010000, 0x00010400, 0x01000004, 0x00000400, 0x00000004, 0x01000404, 0x00010404,
				0x01010404, 0x00010004, 0x01010000, 0x01000404, 0x01000004, 0x00000404, 0x00010404, 0x01010400,
				0x00000404, 0x01000400, 0x01000400, 0x00000000, 0x00010004, 0x00010400, 0x00000000, 0x01010004};

			sp2 = unchecked(new int[] {
				(int)0x80108020, (int)0x80008000, 0x00008000, 0x00108020, 0x00100000, 0x00000020, (int)0x80100020, (int)0x80008020,
				(int)0x80000020, (int)0x80108020, (int)0x80108000, (int)0x80000000, (int)0x80008000, 0x00100000, 0x00000020, (int)0x80100020,
				0x00108000, 0x00100020, (int)0x80008020, 0x00000000, (int)0x80000000, 0x00008000, 0x00108020, (int)0x80100000,
				0x00100020, (int)0x80000020, 0x00000000, 0x00108000, 0x00008020, (int)0x80108000, (int)0x80100000, 0x00008020,
				0x00000000, 0x00108020, (int)0x80100020, 0x00100000, (int)0x80008020, (int)0x80100000, (int)0x80108000, 0x00008000,
				(int)0x80100000, (int)0x80008000, 0x00000020, (int)0x80108020, 0x00108020, 0x00000020, 0x00008000, (int)0x80000000,
				0x00008020, (int)0x80108000, 0x00100000, (int)0x80000020, 0x00100020, (int)0x80008020, (int)0x80000020, 0x00100020,
				0x00108000, 0x00000000, (int)0x80008000, 0x00008020, (int)0x80000000, (int)0x80100020, (int)0x80108020, 0x00108000});

			sp3 = new int[] {
				0x00000208, 0x08020200, 0x00000000, 0x08020008, 0x08000200, 0x00000000, 0x00020208, 0x08000200,
				0x00020008, 0x08000008, 0x08000008, 0x00020000, 0x08020208, 0x00020008, 0x08020000, 0x00000208,
				0x08000000, 0x00000008, 0x08020200, 0x00000200, 0x00020200, 0x08020000, 0x08020008, 0x00020208,
				0x08000208, 0x00020200, 0x00020000, 0x08000208, 0x00000008, 0x08020208, 0x00000200, 0x08000000,
				0x08020200, 0x08000000, 0x00020008, 0x00000208, 0x00020000, 0x08020200, 0x08000200, 0x00000000,
				0x00000200, 0x00020008, 0x08020208, 0x08000200, 0x08000008, 0x00000200, 0x00000000, 0x08020008,
				0x08000208, 0x00020000, 0x08000000, 0x08020208, 0x00000008, 0x00020208, 0x00020200, 0x08000008,
				0x08020000, 0x08000208, 0x00000208, 0x08020000, 0x00020208, 0x00000008, 0x08020008, 0x00020200};

			sp4 = new int[] {
				0x00802001, 0x00002081, 0x00002081, 0x00000080, 0x00802080, 0x00800081, 0x00800001, 0x00002001,
				0x00000000, 0x00802000, 0x00802000, 0x00802081, 0x00000081, 0x00000000, 0x00800080, 0x00800001,
				0x00000001, 0x00002000, 0x00800000, 0x00802001, 0x00000080, 0x00800000, 0x00002001, 0x00002080,
				0x00800081, 0x00000001, 0x00002080, 0x00800080, 0x00002000, 0x00802080, 0x00802081, 0x00000081,
				0x00800080, 0x00800001, 0x00802000, 0x00802081, 0x00000081, 0x00000000, 0x00000000, 0x00802000,
				0x00002080, 0x00800080, 0x00800081, 0x00000001, 0x00802001, 0x00002081, 0x00002081, 0x00000080,
				0x00802081, 0x00000081, 0x00000001, 0x00002000, 0x00800001, 0x00002001, 0x00802080, 0x00800081,
				0x00002001, 0x00002080, 0x00800000, 0x00802001, 0x00000080, 0x00800000, 0x00002000, 0x00802080};

			sp5 = new int[] {
				0x00000100, 0x02080100, 0x02080000, 0x42000100, 0x00080000, 0x00000100, 0x40000000, 0x02080000,
				0x40080100, 0x00080000, 0x02000100, 0x40080100, 0x42000100, 0x42080000, 0x00080100, 0x40000000,
				0x02000000, 0x40080000, 0x40080000, 0x00000000, 0x40000100, 0x42080100, 0x42080100, 0x02000100,
				0x42080000, 0x40000100, 0x00000000, 0x42000000, 0x02080100, 0x02000000, 0x42000000, 0x00080100,
				0x00080000, 0x42000100, 0x00000100, 0x02000000, 0x40000000, 0x02080000, 0x42000100, 0x40080100,
				0x02000100, 0x40000000, 0x42080000, 0x02080100, 0x40080100, 0x00000100, 0x02000000, 0x42080000,
				0x42080100, 0x00080100, 0x42000000, 0x42080100, 0x02080000, 0x00000000, 0x40080000, 0x42000000,
				0x00080100, 0x02000100, 0x40000100, 0x00080000, 0x00000000, 0x40080000, 0x02080100, 0x40000100};

			sp6 = new int[] {
				0x20000010, 0x20400000, 0x00004000, 0x20404010, 0x20400000, 0x00000010, 0x20404010, 0x00400000,
				0x20004000, 0x00404010, 0x00400000, 0x20000010, 0x00400010, 0x20004000, 0x20000000, 0x00004010,
				0x00000000, 0x00400010, 0x20004010, 0x00004000, 0x00404000, 0x20004010, 0x00000010, 0x20400010,
				0x20400010, 0x00000000, 0x00404010, 0x20404000, 0x00004010, 0x00404000, 0x20404000, 0x20000000,
				0x20004000, 0x00000010, 0x20400010, 0x00404000, 0x20404010, 0x00400000, 0x00004010, 0x20000010,
				0x00400000, 0x20004000, 0x20000000, 0x00004010, 0x20000010, 0x20404010, 0x00404000, 0x20400000,
				0x00404010, 0x20404000, 0x00000000, 0x20400010, 0x00000010, 0x00004000, 0x20400000, 0x00404010,
				0x00004000, 0x00400010, 0x20004010, 0x00000000, 0x20404000, 0x20000000, 0x00400010, 0x20004010};

			sp7 = new int[] {
				0x00200000, 0x04200002, 0x04000802, 0x00000000, 0x00000800, 0x04000802, 0x00200802, 0x04200800,
				0x04200802, 0x00200000, 0x00000000, 0x04000002, 0x00000002, 0x04000000, 0x04200002, 0x00000802,
				0x04000800, 0x00200802, 0x00200002, 0x04000800, 0x04000002, 0x04200000, 0x04200800, 0x00200002,
				0x04200000, 0x00000800, 0x00000802, 0x04200802, 0x00200800, 0x00000002, 0x04000000, 0x00200800,
				0x04000000, 0x00200800, 0x00200000, 0x04000802, 0x04000802, 0x04200002, 0x04200002, 0x00000002,
				0x00200002, 0x04000000, 0x04000800, 0x00200000, 0x04200800, 0x00000802, 0x00200802, 0x04200800,
				0x00000802, 0x04000002, 0x04200802, 0x04200000, 0x00200800, 0x00000000, 0x00000002, 0x04200802,
				0x00000000, 0x00200802, 0x04200000, 0x00000800, 0x04000002, 0x04000800, 0x00000800, 0x00200002};

			sp8 = new int[] {
				0x10001040, 0x00001000, 0x00040000, 0x10041040, 0x10000000, 0x10001040, 0x00000040, 0x10000000,
				0x00040040, 0x10040000, 0x10041040, 0x00041000, 0x10041000, 0x00041040, 0x00001000, 0x00000040,
				0x10040000, 0x10000040, 0x10001000, 0x00001040, 0x00041000, 0x00040040, 0x10040040, 0x10041000,
				0x00001040, 0x00000000, 0x00000000, 0x10040040, 0x10000040, 0x10001000, 0x00041040, 0x00040000,
				0x00041040, 0x00040000, 0x10041000, 0x00001000, 0x00000040, 0x10040040, 0x00001000, 0x00041040,
				0x10001000, 0x00000040, 0x10000040, 0x10040000, 0x10040040, 0x10000000, 0x00040000, 0x10001040,
				0x00000000, 0x10041040, 0x00040040, 0x10000040, 0x10040000, 0x10001000, 0x10001040, 0x00000000,
				0x10041040, 0x00041000, 0x00041000, 0x00001040, 0x00001040, 0x00040040, 0x10000000, 0x10041000};
		}

		public C09()
		{
			// Schedules stay null until o, c or s builds them, so encrypting or decrypting before
			// any key is set and C raised fails.
			encryptKeys = null;
			decryptKeys = null;
			// Both buffers are always 8 bytes, the size l and the arraycopy calls assume.
			chainBlock = new byte[8];
			W = new byte[8];

			C = false;
			z = true;
		}

		protected internal virtual byte[] r(byte[] data, int length)
		{
			// The last byte is the padding count plus one written by a. It is read as signed, so
			// values above 127 count as negative and are rejected.
			int trailer = (sbyte)data[length - 1];
			if (trailer < 0 || trailer > 8)
			{
				return null;
			}
			// Example: a 13-byte plaintext encrypts to 17 bytes ending in 4. Here plainLength = 17
			// - 4 = 13, output gets 16 bytes, and two blocks are decrypted.
			int plainLength = length - trailer;
			byte[] output = new byte[length - 1];
			// Drops the trailer byte so the loop covers only whole ciphertext blocks.
			length += -1;
			if (C)
			{
				// A pending key is scheduled before the first block, which also resets the chain
				// from defaultIv because this path runs only when z is set.
				o(W, I);
			}
			int offset;
			byte[] block;
			for (offset = 0; offset < length; offset += T)
			{
				// Each block is a fresh copy, because cbcProcessBlock decrypts its argument in
				// place.
				block = new byte[8];
				java.lang.System.arraycopy(data, offset, block, 0, 8);
				byte[] processed = cbcProcessBlock(block, I);
				java.lang.System.arraycopy(processed, 0, output, offset, 8);
			}

			// Cuts the zero padding off the last decrypted block.
			block = new byte[plainLength];
			java.lang.System.arraycopy(output, 0, block, 0, plainLength);

			return block;
		}

		protected internal virtual byte[] a(byte[] data, int length)
		{
			int remainder = length % 8;
			// Pads up to the next multiple of 8, and adds nothing when the length is already
			// aligned. For example, length 13 gives remainder 5 and padding 3.
			int padding = remainder == 0 ? 0 : 8 - remainder;
			int paddedLength = length + padding;
			// One extra byte past the padded data holds the trailer. An empty input yields a
			// single byte with value 1.
			byte[] output = new byte[paddedLength + 1];
			if (C)
			{
				o(W, H);
			}
			for (int offset = 0; offset < length; offset += T)
			{
				byte[] block = new byte[8];
				// The final partial block copies only length & 7 bytes and leaves the rest of the
				// fresh block zero.
				if (offset <= length - T)
				{
					java.lang.System.arraycopy(data, offset, block, 0, 8);
				}
				else
				{
					java.lang.System.arraycopy(data, offset, block, 0, length & 7);
				}
				byte[] processed = cbcProcessBlock(block, H);
				java.lang.System.arraycopy(processed, 0, output, offset, 8);
			}

			// Stores padding + 1 rather than padding, so the trailer is never zero and r can
			// subtract it directly.
			output[paddedLength] = (byte)(padding + 1);

			return output;
		}

		/// <summary>
		/// Unchained decryption: each 8-byte block is decrypted on its own with decryptKeys, and no
		/// chaining value is involved.
		/// </summary>
		protected internal virtual byte[] h(byte[] key, byte[] data, int length)
		{
			if (C)
			{
				o(key, I);
			}
			byte[] block = new byte[8];
			// The trailer is the last byte, which e leaves unencrypted. It sits outside the length
			// / T whole blocks processed below.
			int trailer = (sbyte)data[length - 1];

			byte[] output = new byte[length];
			for (int blockIndex = 0; blockIndex < length / T; blockIndex++)
			{
				for (int index = 0; index < T; index++)
				{
					block[index] = data[blockIndex * T + index];
				}

				decryptBlock(block);
				java.lang.System.arraycopy(block, 0, output, blockIndex * T, 8);
			}

			// The output is length bytes, padding plus trailer included, so subtracting padding +
			// 1 leaves the original data length.
			byte[] result = new byte[output.Length - trailer];
			java.lang.System.arraycopy(output, 0, result, 0, result.Length);
			return result;
		}

		protected internal virtual byte[] e(byte[] key, byte[] data, int length)
		{
			if (C)
			{
				o(key, H);
			}
			byte[] block = new byte[8];
			int remainder = length % 8;
			int padding = remainder == 0 ? 0 : 8 - remainder;

			// Copies and zero-pads into the result buffer, places the trailer, then encrypts the
			// buffer in place one block at a time.
			byte[] output = new byte[length + padding + 1];
			java.lang.System.arraycopy(data, 0, output, 0, length);
			int index = length;
			for (; index < output.Length; index++)
			{
				output[index] = 0;
			}
			output[index - 1] = (byte)(padding + 1);
			index = 0;
			// The buffer length is the padded length plus one, so dividing by T skips the trailer
			// byte and leaves it in clear.
			for (; index < output.Length / T; index++)
			{
				for (int offset = 0; offset < T; offset++)
				{
					block[offset] = output[index * T + offset];
				}

				encryptBlock(block);
				java.lang.System.arraycopy(block, 0, output, index * T, 8);
			}

			return output;
		}

		/// <summary>
		/// Encrypts or decrypts one block held as two big-endian words. The direction comes only
		/// from the order of the subkeys in keys. The opening and closing mask-and-swap steps
		/// perform the initial and final bit permutations.
		/// </summary>
		protected internal virtual void i(int[] block, int[] keys)
		{
			int keyIndex = 0;
			int left = block[0];
			int right = block[1];
			int work = ((int)((uint)left >> 4) ^ right) & 0x0f0f0f0f;
			right ^= work;
			left ^= work << 4;
			work = ((int)((uint)left >> 16) ^ right) & 0x0000ffff;
			right ^= work;
			left ^= work << 16;
			work = ((int)((uint)right >> 2) ^ left) & 0x33333333;
			left ^= work;
			right ^= work << 2;
			work = ((int)((uint)right >> 8) ^ left) & 0x00ff00ff;
			left ^= work;
			right ^= work << 8;
			// Rotates right left by one bit so the 6-bit groups looked up in the loop line up with
			// the cooked subkey layout. The & -1 is a no-op.
			right = (right << 1 | ((int)((uint)right >> 31) & 1)) & -1;
			work = (left ^ right) & unchecked((int)0xaaaaaaaa);
			left ^= work;
			right ^= work;
			left = (left << 1 | ((int)((uint)left >> 31) & 1)) & -1;
			// Each pass runs two Feistel rounds, first into left and then into right, so 8 passes
			// make 16 rounds and use all 32 subkey words.
			for (int round = 0; round < 8; round++)
			{
				// Rotating right by 4 aligns the odd-numbered 6-bit groups with the first subkey
				// word. The unrotated value serves the even groups with the second word.
				work = right << 28 | (int)((uint)right >> 4);
				work ^= keys[keyIndex];
				keyIndex++;
				int value = sp7[work & 0x3f];
				value |= sp5[(int)((uint)work >> 8) & 0x3f];
				value |= sp3[(int)((uint)work >> 16) & 0x3f];
				value |= sp1[(int)((uint)work >> 24) & 0x3f];

				work = right ^ keys[keyIndex];
				keyIndex++;
				value |= sp8[work & 0x3f];
				value |= sp6[(int)((uint)work >> 8) & 0x3f];
				value |= sp4[(int)((uint)work >> 16) & 0x3f];
				value |= sp2[(int)((uint)work >> 24) & 0x3f];
				left ^= value;

				work = left << 28 | (int)((uint)left >> 4);
				work ^= keys[keyIndex];
				keyIndex++;
				value = sp7[work & 0x3f];
				value |= sp5[(int)((uint)work >> 8) & 0x3f];
				value |= sp3[(int)((uint)work >> 16) & 0x3f];
				value |= sp1[(int)((uint)work >> 24) & 0x3f];

				work = left ^ keys[keyIndex];
				keyIndex++;
				value |= sp8[work & 0x3f];
				value |= sp6[(int)((uint)work >> 8) & 0x3f];
				value |= sp4[(int)((uint)work >> 16) & 0x3f];
				value |= sp2[(int)((uint)work >> 24) & 0x3f];

				right ^= value;
			}

			// Undoes the one-bit rotations before the final permutation.
			right = right << 31 | (int)((uint)right >> 1);
			work = (left ^ right) & unchecked((int)0xaaaaaaaa);
			left ^= work;
			right ^= work;
			left = left << 31 | (int)((uint)left >> 1);
			work = ((int)((uint)left >> 8) ^ right) & 0x00ff00ff;
			right ^= work;
			left ^= work << 8;
			work = ((int)((uint)left >> 2) ^ right) & 0x33333333;
			right ^= work;
			left ^= work << 2;
			work = ((int)((uint)right >> 16) ^ left) & 0x0000ffff;
			left ^= work;
			right ^= work << 16;
			work = ((int)((uint)right >> 4) ^ left) & 0x0f0f0f0f;
			left ^= work;
			right ^= work << 4;
			// Halves are written back swapped, which cancels the swap left by the last Feistel
			// round.
			block[0] = right;
			block[1] = left;
		}

		/// <summary>
		/// Rearranges each pair of 24-bit raw words into two words whose 6-bit groups sit in bits
		/// 24, 16, 8 and 0. That lets i index the SP tables with a shift and a mask of 0x3f.
		/// </summary>
		private int[] cookKey(int[] rawKeys)
		{
			int[] subKeys = new int[32];

			int rawIndex = 0;
			int keyIndex = 0;
			for (int round = 0; round < 16; round++)
			{
				int first = rawIndex;
				rawIndex++;

				// The first word takes groups 1 and 3 of the first raw word and groups 1 and 3 of
				// its partner. The second word takes groups 2 and 4 of each.
				subKeys[keyIndex] = (rawKeys[first] & 0x00fc0000) << 6;
				subKeys[keyIndex] |= (rawKeys[first] & 0x00000fc0) << 10;
				subKeys[keyIndex] |= (rawKeys[rawIndex] & 0x00fc0000) >> 10;
				subKeys[keyIndex] |= (rawKeys[rawIndex] & 0x00000fc0) >> 6;
				keyIndex++;

				subKeys[keyIndex] = (rawKeys[first] & 0x0003f000) << 12;
				subKeys[keyIndex] |= (rawKeys[first] & 0x0000003f) << 16;
				subKeys[keyIndex] |= (rawKeys[rawIndex] & 0x0003f000) >> 4;
				subKeys[keyIndex] |= rawKeys[rawIndex] & 0x0000003f;
				keyIndex++;

				rawIndex++;
			}

			return subKeys;
		}

		/// <summary>
		/// Packs 8 bytes into two big-endian words. Bytes are unsigned in C#, so no sign bits leak
		/// into the higher bytes.
		/// </summary>
		protected internal virtual void t(byte[] block, int[] words)
		{
			int index = 0;
			words[0] = block[index] << 24;
			index++;
			words[0] |= block[index] << 16;
			index++;
			words[0] |= block[index] << 8;
			index++;
			words[0] |= block[index];
			index++;
			words[1] = block[index] << 24;
			index++;
			words[1] |= block[index] << 16;
			index++;
			words[1] |= block[index] << 8;
			index++;
			words[1] |= block[index];
		}

		/// <summary>
		/// Builds the 16-round key schedule, one bit per byte in permuted and rotated. Direction 1
		/// stores the round keys in reverse order for decryption, and any other value stores them
		/// in forward order.
		/// </summary>
		protected internal virtual int[] v(byte[] key, byte direction)
		{
			int mode = (sbyte)direction;
			byte[] permuted = new byte[56];
			byte[] rotated = new byte[56];
			int[] rawKeys = new int[32];
			for (int index = 0; index < 56; index++)
			{
				int position = pc1[index];
				// Position >> 3 selects the key byte and position & 7 its bit. Only the first 8
				// key bytes are ever read.
				permuted[index] = (byte)((key[position >> 3] & byteBit[position & 7]) == 0 ? 0 : 1);
			}

			for (int round = 0; round < 16; round++)
			{
				int first;
				if (mode == 1)
				{
					// Round 0 lands in slots 30 and 31, so i walks the decryption keys from the
					// last round back to the first.
					first = (15 - round) << 1;
				}
				else
				{
					first = round << 1;
				}
				int second = first + 1;
				rawKeys[first] = rawKeys[second] = 0;
				for (int index = 0; index < 28; index++)
				{
					// The two 28-bit halves rotate separately. The first wraps within indexes 0 to
					// 27 and the second within 28 to 55, so for the second half subtracting 28
					// keeps it in range.
					int position = index + totalRotations[round];
					if (position < 28)
					{
						rotated[index] = permuted[position];
					}
					else
					{
						rotated[index] = permuted[position - 28];
					}
				}

				for (int index = 28; index < 56; index++)
				{
					int position = index + totalRotations[round];
					if (position < 56)
					{
						rotated[index] = permuted[position];
					}
					else
					{
						rotated[index] = permuted[position - 28];
					}
				}

				for (int index = 0; index < 24; index++)
				{
					if (rotated[pc2[index]] != 0)
					{
						rawKeys[first] |= bigByte[index];
					}
					if (rotated[pc2[index + 24]] != 0)
					{
						rawKeys[second] |= bigByte[index];
					}
				}
			}

			// The raw schedule still has to be regrouped by cookKey before i can use it.
			return cookKey(rawKeys);
		}

		/// <summary>
		/// Inverse of t: writes the two words back as 8 big-endian bytes.
		/// </summary>
		protected internal virtual void k(int[] words, byte[] block)
		{
			int index = 0;
			block[index] = (byte)((words[0] >> 24) & 0xff);
			index++;
			block[index] = (byte)((words[0] >> 16) & 0xff);
			index++;
			block[index] = (byte)((words[0] >> 8) & 0xff);
			index++;
			block[index] = (byte)(words[0] & 0xff);
			index++;
			block[index] = (byte)((words[1] >> 24) & 0xff);
			index++;
			block[index] = (byte)((words[1] >> 16) & 0xff);
			index++;
			block[index] = (byte)((words[1] >> 8) & 0xff);
			index++;
			block[index] = (byte)(words[1] & 0xff);
		}

		private void decryptBlock(byte[] block)
		{
			int[] words = new int[2];
			t(block, words);
			i(words, decryptKeys);
			k(words, block);
		}

		/// <summary>
		/// One CBC step. Encrypting XORs the chain into the plaintext, encrypts, and makes the
		/// ciphertext the new chain. Decrypting saves the ciphertext first, because the block is
		/// decrypted in place before the chain is updated.
		/// </summary>
		private byte[] cbcProcessBlock(byte[] block, byte direction)
		{
			int mode = (sbyte)direction;
			byte[] output = new byte[8];
			if (mode == 0)
			{
				l(output, chainBlock, block, 2);
				encryptBlock(output);
				l(chainBlock, output, null, 3);
			}
			else
			{
				byte[] saved = new byte[8];
				l(saved, block, null, 3);
				decryptBlock(block);
				l(output, chainBlock, block, 2);
				l(chainBlock, saved, null, 3);
			}
			return output;
		}

		private void encryptBlock(byte[] block)
		{
			int[] words = new int[2];
			t(block, words);
			i(words, encryptKeys);
			k(words, block);
		}

		/// <summary>
		/// Byte-wise helper over exactly 8 bytes: operation 1 is AND, 2 is XOR, and 3 copies first
		/// (second is ignored). Any other code leaves target untouched.
		/// </summary>
		protected internal virtual void l(byte[] target, byte[] first, byte[] second, int operation)
		{
			if (operation == 1)
			{
				for (int index = 0; index < 8; index++)
				{
					target[index] = (byte)(first[index] & second[index]);
				}
			}
			else if (operation == 2)
			{
				for (int index = 0; index < 8; index++)
				{
					target[index] = (byte)(first[index] ^ second[index]);
				}
			}
			else if (operation == 3)
			{
				for (int index = 0; index < 8; index++)
				{
					target[index] = first[index];
				}
			}
		}

		/// <summary>
		/// Copies the key into W and derives both schedules from W. The direction argument is not
		/// used.
		/// </summary>
		protected internal virtual void o(byte[] key, byte direction)
		{
			java.lang.System.arraycopy(key, 0, W, 0, 8);
			encryptKeys = v(W, H);
			decryptKeys = v(W, I);
			// Resetting the chain only here means CBC state runs on across calls until the next
			// rekey.
			if (z)
			{
				l(chainBlock, defaultIv, null, 3);
			}
			// Clearing C prevents rescheduling on later calls, so the chain keeps advancing.
			C = false;
		}

		/// <summary>
		/// Decrypts in the mode z selects. The key argument is ignored in favour of W.
		/// </summary>
		public virtual byte[] b(byte[] key, byte[] data, int length)
		{
			if (z)
			{
				return r(data, length);
			}
			return h(W, data, length);
		}

		/// <summary>
		/// Builds only the encryption schedule and touches neither C nor the chain.
		/// </summary>
		protected internal virtual void c(byte[] key)
		{
			encryptKeys = v(key, H);
		}

		public virtual byte[] d(byte[] key, byte[] data, int length)
		{
			if (z)
			{
				return r(data, length);
			}
			return h(W, data, length);
		}

		/// <summary>
		/// Requires at least 8 key bytes, or throws C04(102). Only the first 8 are kept, and iv is
		/// not used.
		/// </summary>
		public virtual void c(byte[] key, byte[] iv)
		{
			if (key.Length < T)
			{
				throw new C04(102);
			}
			java.lang.System.arraycopy(key, 0, W, 0, 8);
			C = true;
		}

		/// <summary>
		/// Encrypts the first length bytes of data in the mode z selects.
		/// </summary>
		public virtual byte[] f(byte[] data, int length)
		{
			if (z)
			{
				return a(data, length);
			}
			return e(W, data, length);
		}

		public virtual byte[] d(byte[] data)
		{
			if (z)
			{
				return a(data, data.Length);
			}
			return e(W, data, data.Length);
		}

		/// <summary>
		/// Decrypts the whole array, taking its last byte as the trailer.
		/// </summary>
		public virtual byte[] e(byte[] data)
		{
			if (z)
			{
				return r(data, data.Length);
			}
			return h(W, data, data.Length);
		}

		public virtual int b()
		{
			return T;
		}

		/// <summary>
		/// Raises C before any check, so a failed call still leaves a rekey pending. With both
		/// arguments null it reuses the key already in W.
		/// </summary>
		public virtual void a(byte[] key, byte[] iv)
		{
			C = true;
			if (key == null && iv == null)
			{
				if (W == null)
				{
					throw new C04(102);
				}
				return;
			}
			if (key.Length < T)
			{
				throw new C04(102);
			}
			java.lang.System.arraycopy(key, 0, W, 0, 8);
		}

		public virtual void p()
		{
		}

		/// <summary>
		/// Builds only the decryption schedule and touches neither C nor the chain.
		/// </summary>
		protected internal virtual void s(byte[] key)
		{
			decryptKeys = v(key, I);
		}

		public virtual byte[] w(byte[] data, int length)
		{
			if (z)
			{
				return r(data, length);
			}
			return h(W, data, length);
		}
	}
}
