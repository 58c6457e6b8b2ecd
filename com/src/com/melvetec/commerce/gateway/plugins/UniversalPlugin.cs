using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace com.melvetec.commerce.gateway.plugins
{
	
	/// <summary>
	/// Performs one gateway transaction as the resource folder defines it. Each *.xml file there
	/// holds one TRANSACTION (NAME = TransactionType, VERSION = Version, METHOD = GET or POST);
	/// its first REQUEST is sent to the address in its ACTION attribute, one FIELD per parameter
	/// (ID = name sent, REFID = name the value was set under, or the ID when absent;
	/// REFID "TerminalAlias" sends TerminalAlias). The reply is XML holding a RESPONSE element
	/// whose TYPE picks the RESPONSE of the definition; each of its FIELDs is read from the reply
	/// and kept under its REFID (or ID) for get. A reply of TYPE "ERROR" fails the transaction.
	/// </summary>
	public class UniversalPlugin
	{
		private static readonly HttpClient client = new HttpClient();
		
		private System.String resourcePath;
		private System.String terminalAlias;
		private System.String version;
		private System.String transactionType;
		private System.String errorText;
		private Dictionary<System.String, System.String> values = new Dictionary<System.String, System.String>(StringComparer.OrdinalIgnoreCase);
		
		public virtual System.String ResourcePath
		{
			get
			{
				return resourcePath;
			}
			
			set
			{
				resourcePath = value;
			}
			
		}
		public virtual System.String TerminalAlias
		{
			get
			{
				return terminalAlias;
			}
			
			set
			{
				terminalAlias = value;
			}
			
		}
		public virtual System.String Version
		{
			get
			{
				return version;
			}
			
			set
			{
				version = value;
			}
			
		}
		public virtual System.String TransactionType
		{
			get
			{
				return transactionType;
			}
			
			set
			{
				transactionType = value;
			}
			
		}
		/// <summary>
		/// Why the last performTransaction returned false; null after a success.
		/// </summary>
		public virtual System.String ErrorText
		{
			get
			{
				return errorText;
			}
			
		}
		
		/// <summary>
		/// Names are matched ignoring case, as the gateway's field names are.
		/// </summary>
		public virtual void  set(System.String name, System.String value)
		{
			values[name] = value;
		}
		
		/// <summary>
		/// A value set by the caller or read from the last reply, or null.
		/// </summary>
		public virtual System.String get(System.String name)
		{
			System.String value;
			values.TryGetValue(name, out value);
			return value;
		}
		
		/// <summary>
		/// Returns false with ErrorText set when the definition is missing, a required value or
		/// reply field is absent, the gateway cannot be reached or answers with an error.
		/// </summary>
		public virtual bool performTransaction()
		{
			errorText = null;
			try
			{
				TransactionData definition = readDefinition();
				if (definition == null || definition.Requests.Count == 0)
				{
					errorText = "No transaction " + transactionType + " version " + version + " in " + resourcePath;
					return false;
				}
				TransactionDataRequest request = (TransactionDataRequest) definition.Requests[0];
				System.String message = buildRequest(request);
				if (message == null)
				{
					return false;
				}
				System.String reply = send(definition.Method, request.Action, message);
				return readReply(definition, reply);
			}
			catch (System.Exception e)
			{
				errorText = e.Message;
				return false;
			}
		}
		
		/// <summary>
		/// The first definition in file-name order whose NAME and VERSION fit. The caller writes
		/// the folder with backslashes, so they are taken as this system's separator.
		/// </summary>
		private TransactionData readDefinition()
		{
			System.IO.FileInfo[] files = new System.IO.DirectoryInfo(resourcePath.Replace('\\', System.IO.Path.DirectorySeparatorChar)).GetFiles("*.xml");
			Array.Sort(files, (a, b) => System.String.CompareOrdinal(a.Name, b.Name));
			foreach (System.IO.FileInfo file in files)
			{
				UniversalPluginXMLParser parser = new UniversalPluginXMLParser();
				if (!parser.parseFile(file))
				{
					continue;
				}
				TransactionData td = parser.renderDocumentAsTransaction();
				if (sameText(td.Name, transactionType) && (version == null || sameText(td.Version, version)))
				{
					return td;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Form-encodes the request's fields; a field without a value is left out, unless it is
		/// REQUIRED="true", which stops the transaction.
		/// </summary>
		private System.String buildRequest(TransactionDataRequest request)
		{
			System.Text.StringBuilder message = new System.Text.StringBuilder();
			foreach (TransactionDataField field in request.Fields)
			{
				System.String key = field.RefID ?? field.Id;
				System.String value = sameText(key, "TerminalAlias") ? terminalAlias : get(key);
				if (value == null)
				{
					if (sameText(field.Required, "true"))
					{
						errorText = "Required field " + field.Id + " is not set";
						return null;
					}
					continue;
				}
				if (message.Length > 0)
				{
					message.Append('&');
				}
				message.Append(Uri.EscapeDataString(field.Id)).Append('=').Append(Uri.EscapeDataString(value));
			}
			return message.ToString();
		}
		
		private System.String send(System.String method, System.String url, System.String message)
		{
			HttpResponseMessage response;
			if (sameText(method, "GET"))
			{
				response = client.GetAsync(url + (url.Contains("?") ? "&" : "?") + message).GetAwaiter().GetResult();
			}
			else
			{
				response = client.PostAsync(url, new StringContent(message, Encoding.UTF8, "application/x-www-form-urlencoded")).GetAwaiter().GetResult();
			}
			response.EnsureSuccessStatusCode();
			return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
		}
		
		private bool readReply(TransactionData definition, System.String reply)
		{
			UniversalPluginXMLParser parser = new UniversalPluginXMLParser();
			TransactionData answer = parser.parseResponse(reply) ? parser.renderDocumentAsTransactionResp() : null;
			if (answer == null || answer.Responses.Count == 0)
			{
				errorText = "Unreadable reply: " + reply;
				return false;
			}
			TransactionDataResponse replied = (TransactionDataResponse) answer.Responses[0];
			TransactionDataResponse expected = null;
			foreach (TransactionDataResponse response in definition.Responses)
			{
				if (expected == null && sameText(response.Type, replied.Type))
				{
					expected = response;
				}
			}
			if (expected == null)
			{
				errorText = "Reply of unknown type " + replied.Type;
				return false;
			}
			System.Text.StringBuilder read = new System.Text.StringBuilder();
			foreach (TransactionDataField field in expected.Fields)
			{
				TransactionDataField got = replied.getFieldByID(field.Id);
				if (got == null)
				{
					if (sameText(field.Required, "true"))
					{
						errorText = "Reply lacks field " + field.Id;
						return false;
					}
					continue;
				}
				set(field.RefID ?? field.Id, got.Content);
				read.Append(read.Length > 0 ? " - " : "").Append(got.Content);
			}
			if (sameText(expected.Type, "ERROR"))
			{
				errorText = read.ToString();
				return false;
			}
			return true;
		}
		
		private static bool sameText(System.String a, System.String b)
		{
			return System.String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
