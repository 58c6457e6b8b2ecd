/*
 * Holds one price row in fourteen private fields, each behind a property whose getter returns the
 * field and whose setter writes only when the new value differs from the stored one. No setter
 * validates or converts anything, so a null Amount or a FromDays larger than ToDays is kept
 * exactly as assigned. The class keeps no state beyond these fields and adds them on top of its
 * base type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Runtime.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Insurance price row for this provider, extending SpGetIxdalinTakaful_PriceDetailsResult.
    /// Private fields back DataMember-tagged properties whose setters only assign.
    /// </summary>
    public class SpGetIxdalinTakaful_PriceDetails_Result : SpGetIxdalinTakaful_PriceDetailsResult
    {
        /// <summary>
        /// Non-nullable short, so a new instance reads 0 until the setter runs, and values are
        /// limited to -32768 through 32767.
        /// </summary>
        private short _ProductPriceId;

        /// <summary>
        /// Null means no lower day bound was supplied; assigning null over a stored number replaces
        /// it, because the lifted comparison treats null and a number as different.
        /// </summary>
        private System.Nullable<short> _FromDays;

        private System.Nullable<short> _ToDays;

        /// <summary>
        /// Nullable decimal keeps a missing amount apart from 0; decimal equality ignores trailing
        /// zeros, so assigning 10.00 over a stored 10.0 is skipped and the field keeps 10.0.
        /// </summary>
        private System.Nullable<decimal> _Amount;

        /// <summary>
        /// Plain bool, so it starts false and cannot record an unknown state, unlike
        /// IsOptionProduct and IsActive.
        /// </summary>
        private bool _IsAnnual;

        /// <summary>
        /// String fields start null, and the setters accept null or empty text as given.
        /// </summary>
        private string _Currency;

        private string _ProductName;

        private string _Area;

        private string _Service_Provider;

        private string _PassengerType;

        private string _ProductGroup;

        private System.Nullable<bool> _IsOptionProduct;

        private System.Nullable<bool> _IsActive;

        private string _PlanCode;
        /// <summary>
        /// Marks the property for data-contract serialization; the backing field has no attribute,
        /// so a serializer honouring these attributes reads and writes through the property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public short ProductPriceId
        {
            get
            {
                return this._ProductPriceId;
            }
            set
            {
                // Skipping a write when the values match gives the same result as a plain
                // assignment, since the setter raises no event and touches nothing else.
                if ((this._ProductPriceId != value))
                {
                    this._ProductPriceId = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> FromDays
        {
            get
            {
                return this._FromDays;
            }
            set
            {
                // For Nullable<short>, != is lifted: 5 against null is true and null against null
                // is false, so the write is skipped only when both are null or both hold the same
                // number.
                if ((this._FromDays != value))
                {
                    this._FromDays = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> ToDays
        {
            get
            {
                return this._ToDays;
            }
            set
            {
                if ((this._ToDays != value))
                {
                    this._ToDays = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                if ((this._Amount != value))
                {
                    this._Amount = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAnnual
        {
            get
            {
                return this._IsAnnual;
            }
            set
            {
                if ((this._IsAnnual != value))
                {
                    this._IsAnnual = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency
        {
            get
            {
                return this._Currency;
            }
            set
            {
                // String != compares contents rather than references and is case-sensitive, so an
                // equal but separate string instance is skipped and the original instance stays,
                // while "usd" over "USD" is stored.
                if ((this._Currency != value))
                {
                    this._Currency = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductName
        {
            get
            {
                return this._ProductName;
            }
            set
            {
                if ((this._ProductName != value))
                {
                    this._ProductName = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Area
        {
            get
            {
                return this._Area;
            }
            set
            {
                if ((this._Area != value))
                {
                    this._Area = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Service_Provider
        {
            get
            {
                return this._Service_Provider;
            }
            set
            {
                if ((this._Service_Provider != value))
                {
                    this._Service_Provider = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PassengerType
        {
            get
            {
                return this._PassengerType;
            }
            set
            {
                if ((this._PassengerType != value))
                {
                    this._PassengerType = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductGroup
        {
            get
            {
                return this._ProductGroup;
            }
            set
            {
                if ((this._ProductGroup != value))
                {
                    this._ProductGroup = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsOptionProduct
        {
            get
            {
                return this._IsOptionProduct;
            }
            set
            {
                // Three states are possible: true, false and null; assigning false over null
                // counts as a change because the lifted comparison sees them as different.
                if ((this._IsOptionProduct != value))
                {
                    this._IsOptionProduct = value;
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                if ((this._IsActive != value))
                {
                    this._IsActive = value;
                }
            }
        }

        /// <summary>
        /// Like the other string columns, it stores whatever text is assigned, with no trimming or
        /// length check.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PlanCode
        {
            get
            {
                return this._PlanCode;
            }
            set
            {
                if ((this._PlanCode != value))
                {
                    this._PlanCode = value;
                }
            }
        }
    }
}
