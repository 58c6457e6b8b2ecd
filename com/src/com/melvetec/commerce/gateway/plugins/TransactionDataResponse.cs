using System;
using System.Collections;

namespace com.melvetec.commerce.gateway.plugins
{
	
	/// <summary>
	/// One RESPONSE element: its TYPE attribute and its fields in the order they were added.
	/// </summary>
	public class TransactionDataResponse
	{
		private System.String type;
		
		public virtual System.String Type
		{
			get
			{
				return type;
			}
			
			set
			{
				type = value;
			}
			
		}
		public virtual System.Collections.ArrayList Fields
		{
			get
			{
				return fields;
			}
			
		}
		private System.Collections.ArrayList fields = new System.Collections.ArrayList();
		
		/// <summary>
		/// Returns the first field whose Id matches ignoring case, or null.
		/// </summary>
		public virtual TransactionDataField getFieldByID(System.String id)
		{
			int max = fields.Count;
			for (int i = 0; i < max; i++)
			{
				TransactionDataField field = (TransactionDataField) fields[i];
				
				if (id.Equals(field.Id, System.StringComparison.CurrentCultureIgnoreCase))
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
