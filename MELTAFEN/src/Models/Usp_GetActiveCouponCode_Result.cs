/*
 * Wraps the base active-coupon row in same-named properties whose getters return the base row's
 * value and whose setters go through a private shadow field first. Each setter compares the
 * incoming value with its shadow field, not with the base value. Only when they differ does it
 * update both, so the field remembers the last value written through this class. Values put on the
 * base row by any other route are seen by the getters but never copied into the shadow fields.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    /// <summary>
    /// One row of the active coupon listing. Each property reads the base row's value, and the
    /// setter writes its private field and the base row only when the new value differs.
    /// </summary>
    public class Usp_GetActiveCouponCode_Result : Usp_GetActiveCouponCodeResult
    {
        #region Primitive Properties
    
        [DataMember]
        public int CouponCodeId
        {
            // Reads the base member rather than _couponCodeId, so a value placed on the base row
            // directly is returned here even though the shadow field still holds its old value.
            get { return base.CouponCodeId; }
            set
            {
                // The check is against the shadow field, which starts at 0. If the base row
                // already holds 5 from elsewhere, assigning 0 here is skipped and the getter keeps
                // returning 5.
                if (_couponCodeId != value)
                {
                    _couponCodeId = value;
                    base.CouponCodeId = value;
    
                }
            }
        }
        /// <summary>
        /// Holds the last Id assigned through this property, or 0 if none has been.
        /// </summary>
        private int _couponCodeId;
    
        [DataMember]
        public string CouponCodeName
        {
            get { return base.CouponCodeName; }
            set
            {
                // String != compares contents, so assigning an equal but separate string instance
                // writes nothing. The field starts null, so a first assignment of null is also
                // skipped.
                if (_couponCodeName != value)
                {
                    _couponCodeName = value;
                    base.CouponCodeName = value;
    
                }
            }
        }
        private string _couponCodeName;
    
        [DataMember]
        public string CouponCodeDescription
        {
            get { return base.CouponCodeDescription; }
            set
            {
                if (_couponCodeDescription != value)
                {
                    _couponCodeDescription = value;
                    base.CouponCodeDescription = value;
    
                }
            }
        }
        private string _couponCodeDescription;
    
        [DataMember]
        public string CouponCodeDescription_Arabic
        {
            get { return base.CouponCodeDescription_Arabic; }
            set
            {
                if (_couponCodeDescription_Arabic != value)
                {
                    _couponCodeDescription_Arabic = value;
                    base.CouponCodeDescription_Arabic = value;
    
                }
            }
        }
        private string _couponCodeDescription_Arabic;
    
        [DataMember]
        public string AppliedTo_Type
        {
            get { return base.AppliedTo_Type; }
            set
            {
                if (_appliedTo_Type != value)
                {
                    _appliedTo_Type = value;
                    base.AppliedTo_Type = value;
    
                }
            }
        }
        private string _appliedTo_Type;
    
        [DataMember]
        public string AppliedTo_List
        {
            get { return base.AppliedTo_List; }
            set
            {
                if (_appliedTo_List != value)
                {
                    _appliedTo_List = value;
                    base.AppliedTo_List = value;
    
                }
            }
        }
        private string _appliedTo_List;
    
        [DataMember]
        public string Services
        {
            get { return base.Services; }
            set
            {
                if (_services != value)
                {
                    _services = value;
                    base.Services = value;
    
                }
            }
        }
        private string _services;
    
        [DataMember]
        public string AfterServices
        {
            get { return base.AfterServices; }
            set
            {
                if (_afterServices != value)
                {
                    _afterServices = value;
                    base.AfterServices = value;
    
                }
            }
        }
        private string _afterServices;
    
        [DataMember]
        public Nullable<int> Sequence
        {
            get { return base.Sequence; }
            set
            {
                // Lifted comparison on Nullable<int>: null against null counts as equal and skips
                // the write, while null against 3, or 3 against 4, differ and are written.
                if (_sequence != value)
                {
                    _sequence = value;
                    base.Sequence = value;
    
                }
            }
        }
        private Nullable<int> _sequence;
    
        [DataMember]
        public Nullable<bool> Visible
        {
            get { return base.Visible; }
            set
            {
                // Same lifted rule for Nullable<bool>: null to false is a difference and is
                // written, as is true to false.
                if (_visible != value)
                {
                    _visible = value;
                    base.Visible = value;
    
                }
            }
        }
        private Nullable<bool> _visible;
    
        [DataMember]
        public Nullable<bool> Active
        {
            get { return base.Active; }
            set
            {
                if (_active != value)
                {
                    _active = value;
                    base.Active = value;
    
                }
            }
        }
        private Nullable<bool> _active;
    
        /// <summary>
        /// BrandId is a string here, so the setter's check is textual, not numeric: "07" and "7"
        /// count as different and both get written.
        /// </summary>
        [DataMember]
        public string BrandId
        {
            get { return base.BrandId; }
            set
            {
                if (_brandId != value)
                {
                    _brandId = value;
                    base.BrandId = value;
    
                }
            }
        }
        private string _brandId;

        #endregion

    }
}
