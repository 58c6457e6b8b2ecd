/*
 * Handles a long value that travels as a stream. getChars drains the stream and decodes it to
 * characters, and marshal writes only a two-byte marker for a null or stream-less value. putStream
 * sends the stream in length-prefixed pieces of at most 64 bytes, ending with a zero byte. The
 * 64-byte buffer is reused by every putStream call on the item.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using java.io;
using oracle.jdbc.dbaccess;
using oracle.jdbc.driver;

namespace oracle.jdbc.ttc7
{
	public class LongTTCItem : TTCItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 165, 234, 57, 237, 69
		})]
		protected internal LongTTCItem(MAREngine mare, DBType dbt) : base(mare, dbt)
		{
			// Holds one chunk in putStream; its size is the 64-byte limit used there.
			this.buffer = new byte[64];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 64, 140, 107, 107, 98, 98, 99,
			98, 168, 103, 130, 106, 229, 61, 237,
			69, 99, byte.MaxValue, 0, 54, 226,
			76, 130, 167, 136, 105, 113, 108, 98,
			102, 102, 230, 61, 202
		})]
		public override char[] getChars(short s)
		{
			// stream_value must be an OracleInputStream here or the cast fails.
			OracleInputStream oracleInputStream = (OracleInputStream)this.stream_value;
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream(1024);
			byte[] chunk = new byte[1024];
			int totalRead = 0;
			char[] result;
			if (oracleInputStream == null)
			{
				result = null;
			}
			else
			{
				try
				{
					if (oracleInputStream.isClosed())
					{
						// Reading a closed stream raises SQL error 27 instead of returning data.
						DBError.throwSqlException(27);
					}
					int bytesRead;
					while ((bytesRead = oracleInputStream.read(chunk)) != -1)
					{
						byteArrayOutputStream.write(chunk, 0, bytesRead);
						totalRead = checked(totalRead + bytesRead);
					}
					// An empty stream marks the item null but still yields an empty char array
					// below.
					if (totalRead == 0)
					{
						this.is_null = true;
					}
				}
				catch (IOException ex)
				{
					// I/O failures are rethrown as SQLException.
					DBError.throwSqlException(ex);
				}
				byte[] bytes = byteArrayOutputStream.toByteArray();
				// The char buffer has one slot per byte, which bounds the output; char_size
				// records how many characters the converter wrote.
				this.data_size = bytes.Length;
				this.char_value = new char[this.data_size];
				// The charset form s is not consulted, so the bytes are always decoded as CHAR.
				this.char_size = this.meg.conv.CHARBytesToJavaChars(bytes, this.data_size, this.char_value);
				result = this.char_value;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 186, 176, 112, 238, 47
		})]
		protected internal override void marshal()
		{
			// Only the null case is written here; a present stream is sent by putStream.
			if (this.isNull() || this.stream_value == null)
			{
				this.meg.marshalUB1(253);
				this.meg.marshalUB1(1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			30, 98, 98, 98, 130, 135, 241, 74,
			176, 132, 130, 105, 37, 162, 230, 77,
			185, 100, 228, 42, 236, 110, 164, 147,
			179, 171, 238, 159, 168
		})]
		protected internal virtual void putStream()
		{
			int totalRead = 0;
			int dataSize = this.getDataSize();
			if (!this.isNull() && this.stream_value != null)
			{
				// Sends at most getDataSize() bytes. Each outer pass fills up to 64 bytes and
				// loops on read, since read may return fewer bytes than asked. Example: a dataSize
				// of 150 gives chunks of 64, 64 and 22.
				this.meg.marshalUB1(254);
				int chunkLength;
				int bytesRead;
				do
				{
					bytesRead = (chunkLength = 0);
					while (chunkLength < 64 && totalRead < dataSize)
					{
						int toRead;
						if (checked(64 - chunkLength) > checked(dataSize - totalRead))
						{
							toRead = checked(dataSize - totalRead);
						}
						else
						{
							toRead = checked(64 - chunkLength);
						}
						// A negative read means end of stream; the partial chunk is still sent,
						// and the outer loop then stops.
						if ((bytesRead = this.stream_value.read(this.buffer, chunkLength, toRead)) < 0)
						{
							break;
						}
						chunkLength = checked(chunkLength + bytesRead);
						totalRead = checked(totalRead + bytesRead);
					}
					if (chunkLength > 0)
					{
						// chunkLength is at most 64, so the mask keeps the whole length.
						this.meg.marshalUB1((short)(chunkLength & 255));
						this.meg.marshalB1Array(this.buffer, 0, chunkLength);
					}
				}
				while (bytesRead > -1 && totalRead < dataSize);
				// A zero byte ends the chunk sequence.
				this.meg.marshalSB1(0);
			}
		}

		private byte[] buffer;
	}
}
