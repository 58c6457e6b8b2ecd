/*
 * Holds one transaction field as five independent strings with no validation. The parser fills Id
 * and Content from an element's name and value, or Id, RefID, Required and Type from a FIELD
 * element's attributes. Required stays text and is never parsed as a boolean.
 */
using System;
namespace com.melvetec.commerce.gateway.plugins
{
	
	public class TransactionDataField
	{

		private System.String id;
		private System.String refID;
		private System.String type;
		private System.String required;
		private System.String content;

		public virtual System.String Content
		{
			get
			{
				return content;
			}
			
			set
			{
				content = value;
			}
			
		}
		public virtual System.String Id
		{
			get
			{
				return id;
			}
			
			set
			{
				id = value;
			}
			
		}
		public virtual System.String RefID
		{
			get
			{
				return refID;
			}
			
			set
			{
				refID = value;
			}
			
		}
		public virtual System.String Required
		{
			get
			{
				return required;
			}
			
			set
			{
				required = value;
			}
			
		}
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
	}
}
