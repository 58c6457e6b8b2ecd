using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// One row of the active coupon listing. Each property keeps its value in a private field, and
    /// the setter writes the field only when the new value differs.
    /// </summary>
    public class Usp_GetActiveCouponCode_Result : Usp_GetActiveCouponCodeResult
    {
        #region Primitive Properties
    
        [DataMember]
        public int CouponCodeId
        {
            get { return _couponCodeId; }
            set
            {
                // The guard only skips writing an identical value. Nothing else runs when the
                // value changes, so a caller sees the same result as a plain assignment.
                if (_couponCodeId != value)
                {
                    _couponCodeId = value;
    
                }
            }
        }
        private int _couponCodeId;
    
        [DataMember]
        public string CouponCodeName
        {
            get { return _couponCodeName; }
            set
            {
                // String inequality in C# compares contents ordinally and is case-sensitive, so
                // "ABC" replacing "abc" is stored. Null and empty count as different values.
                if (_couponCodeName != value)
                {
                    _couponCodeName = value;
    
                }
            }
        }
        private string _couponCodeName;
    
        [DataMember]
        public string CouponCodeDescription
        {
            get { return _couponCodeDescription; }
            set
            {
                if (_couponCodeDescription != value)
                {
                    _couponCodeDescription = value;
    
                }
            }
        }
        private string _couponCodeDescription;
    
        [DataMember]
        public string CouponCodeDescription_Arabic
        {
            get { return _couponCodeDescription_Arabic; }
            set
            {
                if (_couponCodeDescription_Arabic != value)
                {
                    _couponCodeDescription_Arabic = value;
    
                }
            }
        }
        private string _couponCodeDescription_Arabic;
    
        [DataMember]
        public string AppliedTo_Type
        {
            get { return _appliedTo_Type; }
            set
            {
                if (_appliedTo_Type != value)
                {
                    _appliedTo_Type = value;
    
                }
            }
        }
        private string _appliedTo_Type;
    
        [DataMember]
        public string AppliedTo_List
        {
            get { return _appliedTo_List; }
            set
            {
                if (_appliedTo_List != value)
                {
                    _appliedTo_List = value;
    
                }
            }
        }
        private string _appliedTo_List;
    
        [DataMember]
        public string Services
        {
            get { return _services; }
            set
            {
                if (_services != value)
                {
                    _services = value;
    
                }
            }
        }
        private string _services;
    
        [DataMember]
        public string AfterServices
        {
            get { return _afterServices; }
            set
            {
                if (_afterServices != value)
                {
                    _afterServices = value;
    
                }
            }
        }
        private string _afterServices;
    
        [DataMember]
        public Nullable<int> Sequence
        {
            get { return _sequence; }
            set
            {
                // The lifted comparison treats null as a value of its own: null to 5 is stored,
                // and null to null is skipped. Callers must allow for Sequence being null when
                // ordering rows.
                if (_sequence != value)
                {
                    _sequence = value;
    
                }
            }
        }
        private Nullable<int> _sequence;
    
        /// <summary>
        /// Visible and Active each have three states. Null is neither true nor false, so a check
        /// such as Visible == true leaves out rows where the value is null.
        /// </summary>
        [DataMember]
        public Nullable<bool> Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
    
                }
            }
        }
        private Nullable<bool> _visible;
    
        [DataMember]
        public Nullable<bool> Active
        {
            get { return _active; }
            set
            {
                if (_active != value)
                {
                    _active = value;
    
                }
            }
        }
        private Nullable<bool> _active;
    
        /// <summary>
        /// BrandId is held as a string, not a number, so it is compared and stored exactly as the
        /// row supplies it.
        /// </summary>
        [DataMember]
        public string BrandId
        {
            get { return _brandId; }
            set
            {
                if (_brandId != value)
                {
                    _brandId = value;
    
                }
            }
        }
        private string _brandId;

        #endregion

    }
}
