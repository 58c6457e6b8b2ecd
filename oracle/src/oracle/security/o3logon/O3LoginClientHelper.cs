using System.Security.Cryptography;

namespace oracle.security.o3logon
{
	/// <summary>
	/// The client side of the O3LOGON exchange: the password verifier is DES-CBC over the
	/// upper-cased user name and password (two passes, the first keyed 0123456789ABCDEF, the
	/// second keyed with the last block of the first); it decrypts the session key the server
	/// sent, and the session key then encrypts the (zero-padded) password that goes back.
	/// </summary>
	public class O3LoginClientHelper : java.lang.Object
	{
		private static readonly byte[] INITIAL_KEY = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
		private readonly bool multiByte;

		public O3LoginClientHelper(bool b)
		{
			this.multiByte = b;
		}

		public virtual byte[] getSessionKey(string user, string password, byte[] barr)
		{
			byte[] verifier = this.getVerifier(user, password);
			byte[] key = O3LoginClientHelper.des(verifier, barr, false);
			byte[] sessionKey = new byte[8];
			global::System.Array.Copy(key, 0, sessionKey, 0, 8);
			return sessionKey;
		}

		public virtual byte[] getEPasswd(byte[] sessionKey, byte[] barr)
		{
			return O3LoginClientHelper.des(sessionKey, barr, true);
		}

		private byte[] getVerifier(string user, string password)
		{
			string userPassword = (user + password).ToUpperInvariant();
			// Each char takes two bytes; a single-byte server sees only the low byte of each.
			byte[] input = new byte[(userPassword.Length * 2 + 7) / 8 * 8];
			for (int i = 0; i < userPassword.Length; i++)
			{
				input[2 * i] = this.multiByte ? (byte)(userPassword[i] >> 8) : (byte)0;
				input[2 * i + 1] = (byte)userPassword[i];
			}
			byte[] first = O3LoginClientHelper.des(INITIAL_KEY, input, true);
			byte[] key2 = new byte[8];
			global::System.Array.Copy(first, first.Length - 8, key2, 0, 8);
			byte[] second = O3LoginClientHelper.des(key2, input, true);
			byte[] verifier = new byte[8];
			global::System.Array.Copy(second, second.Length - 8, verifier, 0, 8);
			return verifier;
		}

		private static byte[] des(byte[] key, byte[] data, bool encrypt)
		{
			using (DES des = DES.Create())
			{
				des.Mode = CipherMode.CBC;
				des.Padding = PaddingMode.None;
				using (ICryptoTransform t = encrypt ? des.CreateEncryptor(key, new byte[8]) : des.CreateDecryptor(key, new byte[8]))
				{
					return t.TransformFinalBlock(data, 0, data.Length);
				}
			}
		}
	}
}
