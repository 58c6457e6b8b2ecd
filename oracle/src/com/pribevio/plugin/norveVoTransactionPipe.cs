/*
 * Sends request strings over HTTP to a payment gateway web application and returns its text reply.
 * Every public method appends its own endpoint path to the caller's base address, picks an action
 * type of "host" or "tran", and hands off to sendMessage. The action type sets the request
 * Content-Type and decides whether only the first reply line or all lines are returned.
 * sendMessage holds a lock on the class object for the whole exchange, so calls from every
 * instance run one at a time. Failures come back as strings starting with "ERROR:: " rather than
 * as thrown exceptions.
 */
namespace com.pribevio.plugin
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	using IKVM.Runtime;

	using global::java.io;
	using global::java.lang;
	using global::java.net;
	using global::java.util;
	using global::org.apache.log4j;

	public class norveVoTransactionPipe : Object
	{
		/// <summary>
		/// Shared by all instances and assigned once in the static constructor.
		/// </summary>
		[Modifiers(Modifiers.Static | Modifiers.Final)]
		internal static Logger logger;

		[MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Static | Modifiers.Synchronized), LineNumberTable(new byte[]
		{
			159, 108, 140, 102, 110, 176, 159, 8,
			199, 136, 105, 104, 104, 104, 109, 113,
			109, 145, 140, 110, 104, 103, 103, 115,
			109, 106, 141, 167, 105, 100, 98, 106,
			98, 168, 223, 9, 172, 130, 127, 6,
			137, 133, 31, 4, 242, 69, 135
		})]
		internal static string sendMessage(string request, string webAppURL, string actionType)
		{
			// Locking on the class object, not on this, serializes every call across all
			// instances, including the unsynchronized performMerchAggrTransaction.
			Class @class = ikvm.@internal.ClassLiteral<norveVoTransactionPipe>.Value;
			object classLock = @class;
			lock (classLock)
			{
				// Stays empty when actionType is neither "host" nor "tran", so such calls get ""
				// back after the request is sent.
				string reply = "";
				// This matches "https" anywhere in the address, not only the scheme, and the
				// property is process-wide, so it affects later connections made elsewhere too.
				if (String.instancehelper_indexOf(webAppURL, "https") != -1)
				{
					global::java.lang.System.setProperty("java.protocol.handler.pkgs", "com.sun.net.ssl.internal.www.protocol");
				}
				try
				{
					// An empty address returns null before any connection is opened, unlike an
					// empty request, which returns an error string.
					if (String.instancehelper_length(webAppURL) <= 0)
					{
						return null;
					}
					URL url = new URL(webAppURL);
					URLConnection uRLConnection = url.openConnection();
					uRLConnection.setDoInput(true);
					uRLConnection.setDoOutput(true);
					uRLConnection.setUseCaches(false);
					if (String.instancehelper_equals(actionType, "host"))
					{
						uRLConnection.setRequestProperty("Content-Type", "application/x-www-form-urlencoded");
					}
					if (String.instancehelper_equals(actionType, "tran"))
					{
						uRLConnection.setRequestProperty("Content-Type", "application/xml");
					}
					// Nothing is sent and no reply is read when the request is empty.
					if (String.instancehelper_length(request) > 0)
					{
						DataOutputStream dataOutputStream = new DataOutputStream(uRLConnection.getOutputStream());
						// writeBytes writes only the low byte of each character, so non-Latin-1
						// text is altered on the wire.
						dataOutputStream.writeBytes(request);
						dataOutputStream.flush();
						((FilterOutputStream)dataOutputStream).close();
						// The reply is read only after the output stream is flushed and closed.
						BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(uRLConnection.getInputStream()));
						if (String.instancehelper_equals(actionType, "host"))
						{
							// In host mode only the first line counts, and it is null if the reply
							// has no lines.
							reply = bufferedReader.readLine();
						}
						else
						{
							if (String.instancehelper_equals(actionType, "tran"))
							{
								StringBuffer stringBuffer = new StringBuffer();
								string line;
								// Lines are joined without separators: a reply of "<a>", newline,
								// "<b>" becomes "<a><b>".
								while ((line = bufferedReader.readLine()) != null)
								{
									stringBuffer.append(line);
								}
								reply = ((Object)stringBuffer).toString();
							}
						}
						return reply;
					}
					return "ERROR:: Request is empty";
				}
				catch (global::System.Exception caught)
				{
					// Converts the caught .NET exception to its Java Throwable form; a null result
					// means it has no Java mapping, so it is rethrown unchanged.
					Exception ex = ByteCodeHelper.MapException<Exception>(caught, ByteCodeHelper.MapFlags.None);
					if (ex == null)
					{
						throw;
					}
					norveVoTransactionPipe.logger.info("Exception in sendMessage :" + Throwable.instancehelper_toString(ex));
					// Every stack frame is logged one line at a time at info level before the
					// error text is returned.
					if (Throwable.instancehelper_getStackTrace(ex) != null)
					{
						for (int i = 0; i < Throwable.instancehelper_getStackTrace(ex).Length; i++)
						{
							norveVoTransactionPipe.logger.info("" + Throwable.instancehelper_getStackTrace(ex)[i]);
						}
					}
					Throwable.instancehelper_printStackTrace(ex);
					return "ERROR:: " + Throwable.instancehelper_toString(ex);
				}
			}
		}

		[LineNumberTable(23)]
		static norveVoTransactionPipe()
		{
			norveVoTransactionPipe.logger = Logger.getLogger("");
		}

		[LineNumberTable(21), MethodImpl(MethodImplOptions.NoInlining)]
		public norveVoTransactionPipe()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			159, 176, 124, 119, 102, 102, 137, 131,
			108, 132, 194, 194
		})]
		public virtual string performHostedTransaction(string request, string webAddress)
		{
			webAddress = webAddress + "/Payment.htm?param=paymentInit";
			// The leading "&" means the request is never empty here, so the "Request is empty"
			// branch cannot be reached.
			request = "&" + request;
			string actionType = "host";
			string reply = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			if (reply != null)
			{
				// A reply without a colon is treated as unusable. Error replies still pass
				// through, because "ERROR:: " contains one.
				int colonIndex = String.instancehelper_indexOf(reply, ":");
				if (colonIndex == -1)
				{
					return null;
				}
				return reply;
			}
			else
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			15, 124, 102, 134, 127, 0, 105, 159,
			0
		})]
		public virtual string performTranPortalTransaction(string request, string webAddress)
		{
			webAddress = webAddress + "/tranPipe.htm?param=tranInit";
			string actionType = "tran";
			// Only the request length is logged, with null counted as 0; the full response,
			// however, is logged below.
			norveVoTransactionPipe.logger.info("Request to PG ::: length " + (request == null ? 0 : String.instancehelper_length(request)));
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			norveVoTransactionPipe.logger.info("Response from PG :::" + result);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			35, 124, 102, 102, 137
		})]
		public virtual string performTranPortalVbyVTransaction(string request, string webAddress)
		{
			// This and the next VPAS methods differ only in the actionVPAS value; all of them
			// return sendMessage's result unchanged.
			webAddress += "/VPAS.htm?actionVPAS=VbvVEReqProcess";
			string actionType = "tran";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			46, 124, 102, 102, 137
		})]
		public virtual string performTranPortalIVRVbyVTransaction(string request, string webAddress)
		{
			webAddress += "/VPAS.htm?actionVPAS=VbvVEReqProcessIVR";
			string actionType = "tran";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			57, 124, 102, 102, 137
		})]
		public virtual string performTranPortalVbyVPAReqTransactionIVR(string request, string webAddress)
		{
			webAddress += "/VPAS.htm?actionVPAS=VbvPAReqProcessforIVR";
			string actionType = "tran";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			70, 124, 102, 102, 137
		})]
		public virtual string performTranPortalVbyVEnrolledTransaction(string request, string webAddress)
		{
			webAddress += "/VPAS.htm?actionVPAS=VbvPAResProcess";
			string actionType = "tran";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized), LineNumberTable(new byte[]
		{
			160, 94, 124, 102, 102, 105
		})]
		public virtual string performTranPortalPreAuthTransaction(string request, string webAddress)
		{
			// Uses the same "tran" handling as the other tran-portal calls, with a separate
			// pre-authorization endpoint.
			webAddress += "/PreAuthtranPipe.htm?actionPreauth=preAuthInit";
			string actionType = "tran";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 103, 124, 102, 102, 105
		})]
		public virtual string performMerchAggrTransaction(string request, string webAddress)
		{
			// Uses host mode, so only the first reply line is returned, but unlike
			// performHostedTransaction it adds no "&" prefix and does no colon check.
			webAddress = webAddress + "/MerchaggrPayment.htm?param=paymentInit";
			string actionType = "host";
			string result = norveVoTransactionPipe.sendMessage(request, webAddress, actionType);
			return result;
		}
	}
}
