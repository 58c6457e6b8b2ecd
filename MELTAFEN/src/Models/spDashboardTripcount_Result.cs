/*
 * Exposes two nullable counts whose getters read the base-class members of the same name, while
 * each setter also keeps a private copy that serves only for change checks.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text.Json;
#pragma warning disable 1591

namespace MELTAFEN.Models
{
	public class spDashboardTripcount_Result : spDashboardTripcountResult
	{
		
		private System.Nullable<int> _withhotelcount;
		
		private System.Nullable<int> _withouthotelcount;
		
		public spDashboardTripcount_Result()
		{
		}

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> withhotelcount
		{
			get
			{
				return base.withhotelcount;
			}
			set
			{
				// The check compares against the private copy, not the base value; with the copy
				// null and a value of 4, both the copy and the base member become 4.
				if ((this._withhotelcount != value))
				{
					this._withhotelcount = value;
					base.withhotelcount = value;
				}
			}
		}

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> withouthotelcount
		{
			get
			{
				return base.withouthotelcount;
			}
			set
			{
				if ((this._withouthotelcount != value))
				{
					this._withouthotelcount = value;
					base.withouthotelcount = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
