/*
 * Builds one logon call to the server and reads its reply: a constructor fills the call's fields,
 * marshal writes them, and receive1st or receive2nd parses the answer. The four-argument
 * constructor sends only the user name, with an empty password and the svrInfo and retLen flags
 * set. The six-argument constructor derives a session key from the unquoted user name, the
 * password and the byte array, encrypts the zero-padded password with that key and sends the
 * result as hex-digit bytes. Both constructors finish with setSessionFields, so terminal, machine,
 * OS user, program and process are filled in before marshal runs.
 */
using oracle.jdbc.dbaccess;
using oracle.jdbc.util;
using oracle.security.o3logon;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace oracle.jdbc.ttc7
{
	public class O3log : TTIfun
	{
		private byte[] user;
		private byte[] password;
		private int auditFlag;
		private long connectFlag;
		private int revisionLev;
		private int padO2UPtr;
		private bool padO2U;
		private byte[] terminal;
		private byte[] machine;
		private byte[] sysUserName;
		private int sizeofUCAUAC;
		private byte[] processID;
		private byte[] programName;
		private short svrAttrPtr;
		private int lenSvrAttrs;
		private bool svrDataO2U;
		private long svrDataO2UPtr;
		private int lenSvrData;
		private int svrInfoLen;
		private bool svrInfoO2U;
		private byte[] svrInfoO2UPtr;
		private bool retLenO2U;
		private int retLenO2UPtr;
		/// <summary>
		/// encryptedSK is filled by receive1st with the 16 bytes that follow a code 8 packet.
		/// sessionKey is set only by the six-argument constructor and stays null after the
		/// four-argument one.
		/// </summary>
		public byte[] encryptedSK;
		public byte[] sessionKey;
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 67, 236, 159, 156,
			103, 104, 135, 103, 135,
			108, 108, 108, 107, 108,
			140, 103, 135, 103, 136,
			103, 136, 103, 113, 103,
			231, 160, 75, 135, 104,
			241, 73, 103, 234, 86,
			103, 135, 98, 131, 122,
			136, 122, 233, 75, 119,
			242, 74, 180, 113, 51,
			162, 131, 109, 238, 69,
			177, 183, 178, 110, 138,
			173, 111, 40, 193, 234,
			159, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public O3log(MAREngine mare, string str1, string str2, byte[] barr, java.util.Properties p, long l) : base(3, 0, 81)
		{
			this.auditFlag = 0;
			this.connectFlag = 0L;
			this.revisionLev = 0;
			this.padO2UPtr = 0;
			this.padO2U = false;
			this.terminal = new byte[0];
			this.machine = new byte[0];
			this.sysUserName = new byte[0];
			this.sizeofUCAUAC = 4096;
			this.processID = new byte[0];
			this.programName = new byte[0];
			this.svrAttrPtr = 0;
			this.lenSvrAttrs = 0;
			this.svrDataO2U = false;
			this.svrDataO2UPtr = 0L;
			this.lenSvrData = 0;
			this.svrInfoLen = 16;
			this.svrInfoO2U = false;
			// This array is sized from svrInfoLen, so svrInfoLen must be assigned first.
			this.svrInfoO2UPtr = new byte[this.svrInfoLen];
			this.retLenO2U = false;
			this.retLenO2UPtr = 0;
			this.setMarshalingEngine(mare);
			// connectFlag is first reset to zero with the other fields and then replaced by the
			// caller's value, which marshal sends as a UB4.
			this.connectFlag = l;
			this.oer = new TTIoer(this.meg);
			// The byte array that feeds key derivation may hold at most 16 bytes; a longer one is
			// passed to DBError.check_error with 413.
			if (barr.Length > 16)
			{
				DBError.check_error(413);
			}
			string trimmedUser = java.lang.String.instancehelper_trim(str1);
			string trimmedPassword = java.lang.String.instancehelper_trim(str2);
			string userName = trimmedUser;
			string passwordText = trimmedPassword;
			// Quotes are stripped only when the trimmed text starts or ends with a double quote.
			// The stripped forms are used only for key derivation and password encryption.
			if (java.lang.String.instancehelper_startsWith(trimmedUser, "\"") || java.lang.String.instancehelper_endsWith(trimmedUser, "\""))
			{
				userName = this.removeQuotes(trimmedUser);
			}
			if (java.lang.String.instancehelper_startsWith(trimmedPassword, "\"") || java.lang.String.instancehelper_endsWith(trimmedPassword, "\""))
			{
				passwordText = this.removeQuotes(trimmedPassword);
			}
			O3LoginClientHelper o3LoginClientHelper = new O3LoginClientHelper(this.meg.conv.isServerMultiByte());
			// The key comes from the unquoted name, the unquoted password and barr, and is then
			// used to encrypt the password below.
			this.sessionKey = o3LoginClientHelper.getSessionKey(userName, passwordText, barr);
			byte[] passwordBytes = this.meg.conv.StringToNetworkRep(passwordText);
			// Pads the encoded password to a multiple of 8 bytes. For example, 5 bytes gives 5 % 8
			// = 5 and a pad of 3, so the buffer is 8 bytes; 16 bytes gives a pad of 0. The extra
			// bytes are left as zeros.
			int padLength = (passwordBytes.Length % 8 > 0) ? (8 - passwordBytes.Length % 8) : 0;
			byte[] paddedPassword = new byte[passwordBytes.Length + padLength];
			ByteCodeHelper.arraycopy_primitive_1(passwordBytes, 0, paddedPassword, 0, passwordBytes.Length);
			byte[] encryptedPassword = o3LoginClientHelper.getEPasswd(this.sessionKey, paddedPassword);
			// The user field is encoded from str1 as passed, not from the trimmed and unquoted
			// name used for the key.
			this.user = this.meg.conv.StringToCharBytes(str1);
			// Each padded byte takes two hex-digit bytes, plus one trailing byte, so 8 padded
			// bytes give a 17-byte field. If the encrypted result is longer than the padded input,
			// 413 is reported.
			this.password = new byte[2 * paddedPassword.Length + 1];
			if (this.password.Length < 2 * encryptedPassword.Length)
			{
				DBError.check_error(413);
			}
			RepConversion.bArray2nibbles(encryptedPassword, this.password);
			// The final byte stores the pad length, 0 to 7, as one hex digit. The server side can
			// therefore know how many zero bytes were added.
			this.password[this.password.Length - 1] = RepConversion.nibbleToHex((byte)padLength);
			// Runs last so the session strings are encoded with the engine's converter, which is
			// attached by setMarshalingEngine above.
			this.setSessionFields(p);
		}
		[LineNumberTable(new byte[]
		{
			67, 236, 28, 103,
			104, 135, 103, 135, 108,
			108, 108, 107, 108, 140,
			103, 135, 103, 136, 103,
			136, 103, 113, 103, 231,
			75, 135, 119, 172, 167,
			103, 135, 241, 47
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException",
			"java.sql.SQLException"
		})]
		public O3log(MAREngine mare, string str, java.util.Properties p, long l) : base(3, 0, 82)
		{
			this.auditFlag = 0;
			this.connectFlag = 0L;
			this.revisionLev = 0;
			this.padO2UPtr = 0;
			this.padO2U = false;
			this.terminal = new byte[0];
			this.machine = new byte[0];
			this.sysUserName = new byte[0];
			this.sizeofUCAUAC = 4096;
			this.processID = new byte[0];
			this.programName = new byte[0];
			this.svrAttrPtr = 0;
			this.lenSvrAttrs = 0;
			this.svrDataO2U = false;
			this.svrDataO2UPtr = 0L;
			this.lenSvrData = 0;
			this.svrInfoLen = 16;
			this.svrInfoO2U = false;
			this.svrInfoO2UPtr = new byte[this.svrInfoLen];
			this.retLenO2U = false;
			this.retLenO2UPtr = 0;
			this.setMarshalingEngine(mare);
			// Only the user name is sent. The empty password makes marshal write a null pointer
			// and a zero length for it.
			this.user = this.meg.conv.StringToCharBytes(str);
			this.password = new byte[0];
			this.setSessionFields(p);
			// These two flags are what set this call's marshalled header apart from the
			// six-argument form, which leaves both false.
			this.svrInfoO2U = true;
			this.retLenO2U = true;
			this.oer = new TTIoer(this.meg);
		}
		/// <summary>
		/// Returns null unless the object was built by the six-argument constructor.
		/// </summary>
		public virtual byte[] getSessionKey()
		{
			return this.sessionKey;
		}
		[LineNumberTable(new byte[]
		{
			161, 199, 230, 72, 105,
			43, 162, 107, 178, 105,
			43, 162, 107, 146, 113,
			113, 177, 177, 105, 43,
			162, 107, 178, 105, 43,
			162, 107, 178, 105, 43,
			162, 107, 146, 177, 105,
			43, 162, 107, 178, 105,
			43, 162, 107, 146, 113,
			177, 113, 209, 177, 177,
			241, 69, 113, 113, 113,
			113, 113, 113, 243, 159,
			156
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		protected internal override void marshal()
		{
			// The header order is fixed. Each byte field gets a pointer or null-pointer marker
			// followed by its length, interleaved with the scalar flags. The contents of all seven
			// byte fields follow at the end.
			this.marshalFunHeader();
			// An empty array is announced as a null pointer rather than as a pointer; its length
			// is still written after it.
			if (this.user.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.user.Length);
			if (this.password.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.password.Length);
			this.meg.marshalSB4(this.auditFlag);
			this.meg.marshalUB4(this.connectFlag);
			this.meg.marshalSB4(this.revisionLev);
			this.meg.marshalO2U(this.padO2U);
			if (this.terminal.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.terminal.Length);
			if (this.machine.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.machine.Length);
			if (this.sysUserName.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.sysUserName.Length);
			// sizeofUCAUAC is always 4096 here; neither constructor nor setSessionFields changes
			// it.
			this.meg.marshalSB4(this.sizeofUCAUAC);
			if (this.processID.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.processID.Length);
			if (this.programName.Length == 0)
			{
				this.meg.marshalNULLPTR();
			}
			else
			{
				this.meg.marshalPTR();
			}
			this.meg.marshalSB4(this.programName.Length);
			this.meg.marshalSB2(this.svrAttrPtr);
			this.meg.marshalSB4(this.lenSvrAttrs);
			this.meg.marshalO2U(this.svrDataO2U);
			this.meg.marshalSB4(this.lenSvrData);
			this.meg.marshalO2U(this.svrInfoO2U);
			this.meg.marshalSB4(this.svrInfoLen);
			this.meg.marshalO2U(this.retLenO2U);
			// The field contents come after every header entry, in the same order their pointers
			// were announced.
			this.meg.marshalCHR(this.user);
			this.meg.marshalCHR(this.password);
			this.meg.marshalCHR(this.terminal);
			this.meg.marshalCHR(this.machine);
			this.meg.marshalCHR(this.sysUserName);
			this.meg.marshalCHR(this.processID);
			this.meg.marshalCHR(this.programName);
		}
		[LineNumberTable(new byte[]
		{
			160, 233, 226, 70, 237,
			74, 190, 173, 140, 147,
			146, 226, 81, 229, 74,
			107, 203, 139, 130, 234,
			3, 229, 52
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		public virtual void receive1st()
		{
			// Becomes 1 once a session-key packet is read, so that a second code 8 packet is
			// reported as 401.
			int gotSessionKey = 0;
			while (true)
			{
				// Each reply packet starts with a signed code byte. Code 8 carries the session
				// key, code 4 an error block that ends the read, and any other code is reported as
				// 401.
				int code = (sbyte)this.meg.unmarshalSB1();
				switch (code)
				{
				case 8:
					if (gotSessionKey != 0)
					{
						DBError.check_error(401);
					}
					// The two-byte value in front of the key is read and discarded; the key length
					// is taken as a fixed 16.
					this.meg.unmarshalUB2();
					this.encryptedSK = this.meg.unmarshalCHR(16);
					if (this.encryptedSK == null)
					{
						DBError.check_error(438);
					}
					gotSessionKey = 1;
					continue;
				case 4:
					// Code 4 is the only way out of the loop: the error block is parsed and handed
					// to processError.
					this.oer.init();
					this.oer.unmarshal();
					this.oer.processError();
					return;
				}
				DBError.check_error(401);
			}
		}
		[LineNumberTable(new byte[]
		{
			161, 82, 237, 74, 250,
			76, 234, 75, 107, 235,
			74, 139, 226, 76, 107,
			235, 76, 139, 226, 73,
			234, 159, 172, 229, 54
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.sql.SQLException",
			"java.io.IOException"
		})]
		public virtual void receive2nd()
		{
			while (true)
			{
				// Code 4 is parsed as an error block. Code 8 is reported as 401 and then parsed
				// the same way. Code 15 is read as a warning and processed with processWarning.
				// Each of these ends the read.
				int code = (sbyte)this.meg.unmarshalSB1();
				if (code == 4 || code == 8)
				{
					if (code == 8)
					{
						DBError.check_error(401);
					}
					this.oer.init();
					this.oer.unmarshal();
					this.oer.processError();
					return;
				}
				if (code == 15)
				{
					this.oer.init();
					this.oer.unmarshalWarning();
					this.oer.processWarning();
					return;
				}
				DBError.check_error(401);
			}
		}
		[LineNumberTable(new byte[]
		{
			162, 53, 139, 132, 139,
			98, 226, 59, 237, 73,
			139, 139, 98, 226, 59,
			232, 73, 236, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string removeQuotes(string str)
		{
			// Finds the first and last characters that are not double quotes. For example,
			// "\"scott\"" gives begin 1 and end 5, so the result is "scott". An empty string gives
			// substring(0, 0), which is empty. A string made only of quotes, such as "\"\"",
			// matches neither loop and is returned unchanged.
			int beginIndex = 0;
			int endIndex = java.lang.String.instancehelper_length(str) - 1;
			for (int i = 0; i < java.lang.String.instancehelper_length(str); i++)
			{
				if (java.lang.String.instancehelper_charAt(str, i) != '"')
				{
					beginIndex = i;
					break;
				}
			}
			for (int j = java.lang.String.instancehelper_length(str) - 1; j >= 0; j--)
			{
				if (java.lang.String.instancehelper_charAt(str, j) != '"')
				{
					endIndex = j;
					break;
				}
			}
			return java.lang.String.instancehelper_substring(str, beginIndex, endIndex + 1);
		}
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[LineNumberTable(new byte[]
		{
			162, 118, 108, 108, 108,
			108, 141, 131, 134, 163,
			95, 1, 194, 161, 230,
			57, 226, 75, 163, 95,
			1, 194, 161, 230, 57,
			226, 75, 131, 166, 132,
			167, 119, 119, 119, 119,
			248, 0
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setSessionFields(java.util.Properties p)
		{
			// Each v$session property overrides a default. After the fallbacks below, every value
			// is encoded with StringToCharBytes, replacing the empty arrays the constructors set.
			string property = p.getProperty("v$session.terminal");
			string machineName = p.getProperty("v$session.machine");
			string osUser = p.getProperty("v$session.osuser");
			string program = p.getProperty("v$session.program");
			string process = p.getProperty("v$session.process");
			if (property == null)
			{
				property = "unknown";
			}
			if (machineName == null)
			{
				// Any exception from the local host-name lookup falls back to a fixed machine name
				// instead of failing the logon.
				try
				{
					machineName = java.net.InetAddress.getLocalHost().getHostName();
				}
				catch (java.lang.Exception)
				{
					machineName = "jdbcclient";
				}
			}
			if (osUser == null)
			{
				try
				{
					// The lookup is wrapped so that an exception reading the user.name system
					// property falls back to a fixed name.
					osUser = java.lang.System.getProperty("user.name");
				}
				catch (java.lang.Exception)
				{
					osUser = "jdbcuser";
				}
			}
			if (program == null)
			{
				program = "JDBC Thin Client";
			}
			if (process == null)
			{
				process = "";
			}
			this.terminal = this.meg.conv.StringToCharBytes(property);
			this.machine = this.meg.conv.StringToCharBytes(machineName);
			this.sysUserName = this.meg.conv.StringToCharBytes(osUser);
			this.programName = this.meg.conv.StringToCharBytes(program);
			this.processID = this.meg.conv.StringToCharBytes(process);
		}
	}
}
