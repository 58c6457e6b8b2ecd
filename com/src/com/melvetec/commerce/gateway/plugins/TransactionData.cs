/*
 * Records one transaction as four string attributes plus two lists, requests and responses, that
 * grow only through addRequest and addResponse. Callers read all of it through the properties, and
 * the lists keep the order in which items were added.
 */
using System;
using System.Collections;

namespace com.melvetec.commerce.gateway.plugins
{
	
	/// <summary>
	/// One TRANSACTION element: its NAME, CLASS, METHOD and VERSION attributes and its requests
	/// and responses in the order they were added.
	/// </summary>
	public class TransactionData
	{
		private System.String name;
		private System.String className;
		private System.String method;
		private System.String version;
		
		public virtual System.String Name
		{
			get
			{
				return name;
			}
			
			set
			{
				name = value;
			}
			
		}
		public virtual System.String ClassName
		{
			get
			{
				return className;
			}
			
			set
			{
				className = value;
			}
			
		}
		public virtual System.String Method
		{
			get
			{
				return method;
			}
			
			set
			{
				method = value;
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
		/// <summary>
		/// Returns the live list rather than a copy, so anything added to it, whether through this
		/// property or through addRequest, shows up in both.
		/// </summary>
		public virtual System.Collections.ArrayList Requests
		{
			get
			{
				return requests;
			}
			
		}
		public virtual System.Collections.ArrayList Responses
		{
			get
			{
				return responses;
			}
			
		}
		/// <summary>
		/// Both lists are created with the object and never replaced, so Requests and Responses are
		/// never null and start out empty.
		/// </summary>
		private System.Collections.ArrayList requests = new System.Collections.ArrayList();
		private System.Collections.ArrayList responses = new System.Collections.ArrayList();
		
		/// <summary>
		/// A request is added as given, including null or an item already in the list.
		/// </summary>
		public virtual void  addRequest(TransactionDataRequest request)
		{
			requests.Add(request);
		}
		
		public virtual void  addResponse(TransactionDataResponse response)
		{
			responses.Add(response);
		}
	}
}
