/*
 * Groups the fields of one request with its Action string. The parser creates one per REQUEST
 * element and appends fields as it meets them, and lookups scan that list linearly and return the
 * first match.
 */
using System;
using System.Collections;

namespace com.melvetec.commerce.gateway.plugins
{
	
	public class TransactionDataRequest
	{
		private System.String action;
		
		public virtual System.String Action
		{
			get
			{
				return action;
			}
			
			set
			{
				action = value;
			}
			
		}
		public virtual System.Collections.ArrayList Fields
		{
			get
			{
				return fields;
			}
			
			set
			{
				fields = value;
			}
			
		}
		private System.Collections.ArrayList fields = new System.Collections.ArrayList();
		
		/// <summary>
		/// Compares with CurrentCultureIgnoreCase, so "amount" finds a field whose Id is "AMOUNT".
		/// Returns null when nothing matches or the list is empty, and a null id argument throws on
		/// the Equals call.
		/// </summary>
		public virtual TransactionDataField getFieldByID(System.String id)
		{
			int max = fields.Count;
			for (int i = 0; i < max; i++)
			{
				TransactionDataField field = (TransactionDataField) fields[i];
				System.String rid = field.Id;
				
				if (id.Equals(rid, System.StringComparison.CurrentCultureIgnoreCase))
				{
					return field;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Same scan against RefID, which only FIELD attributes set; fields made from plain
		/// elements keep a null RefID, and Equals with null is false, so they never match.
		/// </summary>
		public virtual TransactionDataField getFieldByRefID(System.String refID)
		{
			int max = fields.Count;
			for (int i = 0; i < max; i++)
			{
				TransactionDataField field = (TransactionDataField) fields[i];
				System.String rid = field.RefID;
				
				if (refID.Equals(rid, System.StringComparison.CurrentCultureIgnoreCase))
				{
					return field;
				}
			}
			
			return null;
		}
		
		public virtual void  addField(TransactionDataField field)
		{
			fields.Add(field);
		}
	}
}
