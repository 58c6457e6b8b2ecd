/*
 * Turns text and hex strings into triple-DES ciphertext and back, built from single DES passes in
 * ECB mode with no padding. The single passes getHexValue and getDexValue feed each other through
 * hex and character strings, and the conversion helpers turn a decrypted character string back
 * into hex so the next pass can read it. encryptText and decryptText cut a 24-character key into
 * three 8-character DES keys and hand each block to DesImpl. Both single passes overwrite the
 * shared des and desKey fields on every call.
 */
using System;
using System.Text;
using cryptix.provider.key;
using cryptix.util.core;
using ikvm.extensions;
using xjava.security;
namespace com.pribevio.plugin
{
	public class TripleDesAlgorithm
	{
		/// <summary>
		/// Rebuilt by each getHexValue and getDexValue call, so they only hold the last pass's
		/// cipher and key.
		/// </summary>
		internal Cipher des;
		internal RawSecretKey desKey;
		internal RawSecretKey localMasterKey;
		internal byte[] md5key;
		
		/// <summary>
		/// Encrypts the hex-encoded pin under the hex key in one DES pass and returns the
		/// ciphertext as hex. With no padding, the decoded data has to fill whole 8-byte blocks.
		/// </summary>
		public virtual string getHexValue(string pin, string key)
		{
			this.des = Cipher.getInstance("DES/ECB/NONE", "Cryptix");
			this.desKey = new RawSecretKey("DES", Hex.fromString(key));
			this.des.initEncrypt(this.desKey);
			byte[] data = Hex.fromString(pin);
			byte[] enc_full = this.des.crypt(data);
			string result = Hex.toString(enc_full);
			return result;
		}
		
		/// <summary>
		/// Decrypts as getHexValue encrypts, but returns the plaintext bytes as characters through
		/// toString rather than as hex.
		/// </summary>
		public virtual string getDexValue(string pin, string key)
		{
			this.des = Cipher.getInstance("DES/ECB/NONE", "Cryptix");
			this.desKey = new RawSecretKey("DES", Hex.fromString(key));
			this.des.initDecrypt(this.desKey);
			byte[] data = Hex.fromString(pin);
			byte[] enc_full = this.des.crypt(data);
			string result = this.toString(enc_full);
			return result;
		}
		
		/// <summary>
		/// Writes each character's code as eight binary digits. Only the low eight bits are kept,
		/// so char 0xFF80 from toString comes out as "10000000".
		/// </summary>
		public virtual string asciiChar2binary(string asciiString)
		{
			if (asciiString == null)
			{
				return null;
			}
			string returnString = "";
			for (int i = 0; i < asciiString.Length; i++)
			{
				int aciiBinary = (int)asciiString[i];
				string tempString = "00000000" + Convert.ToString(aciiBinary, 2);
				returnString = returnString + tempString.Substring(tempString.Length - 8);
			}
			return returnString;
		}
		
		/// <summary>
		/// Reads each group of eight binary digits as a number and writes it as two hex digits, so
		/// "00001010" gives 10, "a", then "0a". Input whose length is not a multiple of 8 makes
		/// Substring throw.
		/// </summary>
		public virtual string binary2hex(string binaryString)
		{
			if (binaryString == null)
			{
				return null;
			}
			string returnString = "";
			for (int i = 0; i < binaryString.Length; i += 8)
			{
				string subString = binaryString.Substring(i, 8);
				int temp = 0;
				int count = 0;
				int j = subString.Length - 1;
				while (j >= 0)
				{
					temp = (int)(temp + int.Parse(subString[j].ToString()) * Math.Pow(2.0, (double)count));
					j += -1;
					count++;
				}
				subString = "0" + Convert.ToString(temp, 16);
				returnString = returnString + subString.Substring(subString.Length - 2);
			}
			return returnString;
		}
		
		public virtual string toString(byte[] temp)
		{
			char[] chars = new char[temp.Length];
			
			for (int i = 0; i < temp.Length; i++)
			{
				// Going through sbyte sign-extends, so byte 0x80 becomes char 0xFF80, not 0x0080.
				chars[i] = (char)(sbyte)temp[i];
			}
			
			return new string(chars);
		}
		
		/// <summary>
		/// Writes each character code as uppercase hex, zero-padded to two digits, so '\n' gives
		/// "0A". Codes above 0xFF give three or four unpadded digits.
		/// </summary>
		public static string alpha2Hex(string data)
		{
			char[] dataArr = data.ToCharArray();
			StringBuilder hex = new StringBuilder();
			for (int i = 0; i < dataArr.Length; i++)
			{
				if (Convert.ToString((int)dataArr[i], 16).ToUpperInvariant().Length <= 1)
				{
					hex.Append("0").Append(Convert.ToString((int)dataArr[i], 16).ToUpperInvariant());
				}
				else
				{
					hex.Append(Convert.ToString((int)dataArr[i], 16).ToUpperInvariant());
				}
			}
			return hex.ToString();
		}
		
		/// <summary>
		/// Appends '^' until the length is a multiple of 8, so 13 characters grow to 16.
		/// </summary>
		public static string rightPadZeros(string Str)
		{
			if (Str == null)
			{
				return null;
			}
			string PadStr = Str;
			for (int length = Str.Length; length % 8 != 0; length++)
			{
				PadStr = PadStr + '^';
			}
			return PadStr;
		}
		
		public TripleDesAlgorithm()
		{
			this.des = null;
			this.desKey = null;
			this.localMasterKey = null;
		}
		
		/// <summary>
		/// Any failure, including a key shorter than 24 characters, returns null.
		/// </summary>
		public virtual string decryptText(string key, string valueToBeDecrypted)
		{
			try
			{
				string firstKey = TripleDesAlgorithm.alpha2Hex(key.Substring(0, 8));
				string secondKey = TripleDesAlgorithm.alpha2Hex(key.Substring(8, 8));
				string thirdKey = TripleDesAlgorithm.alpha2Hex(key.Substring(16, 8));
				// The keys go in reverse order compared with encryptText.
				string plainString = DesImpl.getTripleDesValue(valueToBeDecrypted, thirdKey, secondKey, firstKey);
				plainString = DesImpl.hexToString(plainString);
				if (plainString.StartsWith("<", StringComparison.Ordinal))
				{
					plainString = plainString.Substring(0, plainString.LastIndexOf('>') + 1);
				}
				else
				{
					// With no '&' present, LastIndexOf gives -1 and the result is empty.
					plainString = plainString.Substring(0, plainString.LastIndexOf('&') + 1);
				}
				return plainString;
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		/// <summary>
		/// Runs encrypt with key1, decrypt with key2, then encrypt with key3. The middle result is
		/// converted from characters back to uppercase hex so the last pass can decode it.
		/// </summary>
		public virtual string getTripleHexValue(string pin, string key1, string key2, string key3)
		{
			string enc_full = this.getHexValue(pin, key1);
			enc_full = this.getDexValue(enc_full, key2);
			enc_full = this.binary2hex(this.asciiChar2binary(enc_full)).ToUpperInvariant();
			enc_full = this.getHexValue(enc_full, key3);
			return enc_full;
		}
		
		public virtual string encryptText(string key, string valueToBeEncrypted)
		{
			string result = "";
			try
			{
				string firstKey = TripleDesAlgorithm.alpha2Hex(key.Substring(0, 8));
				string secondKey = TripleDesAlgorithm.alpha2Hex(key.Substring(8, 8));
				string thirdKey = TripleDesAlgorithm.alpha2Hex(key.Substring(16, 8));
				// Each 8-character block becomes 16 hex digits, one DES block, as long as every
				// code fits in one byte.
				if (valueToBeEncrypted.Length % 8 != 0)
				{
					valueToBeEncrypted = TripleDesAlgorithm.rightPadZeros(valueToBeEncrypted);
				}
				for (int i = 0; i < valueToBeEncrypted.Length; i += 8)
				{
					string part = valueToBeEncrypted.Substring(i, 8);
					string partEncrypted = DesImpl.getTripleHexValue(TripleDesAlgorithm.alpha2Hex(part), firstKey, secondKey, thirdKey);
					result = result + partEncrypted;
				}
				return result;
			}
			catch (Exception e)
			{
				e.printStackTrace();
				return null;
			}
		}
		
		/// <summary>
		/// Runs decrypt with key1, encrypt with key2, then decrypt with key3, converting back to
		/// uppercase hex after each decryption.
		/// </summary>
		public virtual string getTripleDesValue(string pin, string key1, string key2, string key3)
		{
			string enc_full = this.getDexValue(pin, key1);
			enc_full = this.binary2hex(this.asciiChar2binary(enc_full)).ToUpperInvariant();
			enc_full = this.getHexValue(enc_full, key2);
			enc_full = this.getDexValue(enc_full, key3);
			enc_full = this.binary2hex(this.asciiChar2binary(enc_full)).ToUpperInvariant();
			return enc_full;
		}
		
		public static void main(string[] args)
		{
			// The decrypted result is discarded.
			TripleDesAlgorithm test = new TripleDesAlgorithm();
			test.decryptText("KEY_PLACEHOLDER_24_CHARS", "29478BCC212A58351ED0287D76E72AB6B228A4508F88B02964A241A1FA4A4E8822307C043CD914D38BBF44C84767697856C3D2883FEDC4736D501F875471F6309DD68F315757C7025175DC80F7BA11CDCA4955FCB497B44304DFC8F21909D25A651F62ABD3F4845B9F2FF8F2FEFAACC62282C89BA7560C4387B5C283BDA4B300561E0848EC8E2BD6C72BC166D415B09499AE504C171750E60F0C59DFEECFD080DCF4B851754CCBF7BA257A7A23C47CE5CF450DA5DD99C4F7545833041BBD3D724C5A4CC62919F84140F0E2851772C1CE41DDE4C4E516AE469F941D296343F3EB03A9AAC24766434476FBB29A0ABA19F3651ABA309680825218A2AF3E4C9A7E478DE72A72C147BA9C075B2486DAA189693E3C3B2F7C0757A87D4FB57516D7898820F6E9425B49F5719B68626DA9AB9D4276E53D96FDF7AACB");
		}
	}
}
