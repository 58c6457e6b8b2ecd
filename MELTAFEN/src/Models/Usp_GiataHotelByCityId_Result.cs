/*
 * Holds one hotel row as plain properties: numeric ids, a name, contact and address text, location
 * strings, a long run of further string columns and two nullable timestamps. No member looks
 * anything up or computes a value; callers fill the fields and read them back. Every setter stores
 * the new value only when it differs from the current one. For ints and strings that gives the
 * same result as a plain assignment, and it differs only for DateTime values that are equal in
 * ticks but not in Kind. No setter raises an event, so changes are not reported to anything.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    public class Usp_GiataHotelByCityId_Result : global::MELTAFEN.Models.Usp_GiataHotelByCityIdResult
    {
        #region Extensibility Method Definitions
        #endregion

        #region Scalar Property Id

        /// <summary>
        /// Non-nullable, so a new instance reads Id 0 until assigned, and 0 cannot be told apart
        /// from an unset id.
        /// </summary>
        private int _id;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set
            {
                // Int comparison; assigning the same Id again leaves the field untouched, which
                // matches a plain write.
                if (_id != value)
                {
                    _id = value;
                }
            }
        }

        #endregion

        #region Scalar Property GiataCityId

        /// <summary>
        /// Nullable id: null means the row carries no value, which is distinct from 0.
        /// </summary>
        private Nullable<int> _giataCityId;

        [DataMember]
        public Nullable<int> GiataCityId
        {
            get { return _giataCityId; }
            set
            {
                // Lifted comparison: null against null skips the write, and null against 7 stores
                // 7.
                if (_giataCityId != value)
                {
                    _giataCityId = value;
                }
            }
        }

        #endregion

        #region Scalar Property GiataHotelId

        /// <summary>
        /// Nothing here checks that GiataHotelId belongs to GiataCityId; the two are set
        /// independently.
        /// </summary>
        private Nullable<int> _giataHotelId;

        [DataMember]
        public Nullable<int> GiataHotelId
        {
            get { return _giataHotelId; }
            set
            {
                if (_giataHotelId != value)
                {
                    _giataHotelId = value;
                }
            }
        }

        #endregion

        #region Scalar Property HotelName

        /// <summary>
        /// Null until assigned; no trimming is done, so leading or trailing spaces stay part of the
        /// name.
        /// </summary>
        private string _hotelName;

        [DataMember]
        public string HotelName
        {
            get { return _hotelName; }
            set
            {
                // String != compares contents ordinally, so "Hotel" and "hotel" differ and the new
                // casing is stored.
                if (_hotelName != value)
                {
                    _hotelName = value;
                }
            }
        }

        #endregion

        #region Scalar Property Address1

        /// <summary>
        /// Address1 and Address2 are separate lines; nothing joins them or requires Address1 before
        /// Address2.
        /// </summary>
        private string _address1;

        [DataMember]
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (_address1 != value)
                {
                    _address1 = value;
                }
            }
        }

        #endregion

        #region Scalar Property Address2

        private string _address2;

        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 != value)
                {
                    _address2 = value;
                }
            }
        }

        #endregion

        #region Scalar Property Langitude

        /// <summary>
        /// Held as text, not as a number, so nothing here parses it or checks a range; a
        /// non-numeric string is kept.
        /// </summary>
        private string _langitude;

        [DataMember]
        public string Langitude
        {
            get { return _langitude; }
            set
            {
                if (_langitude != value)
                {
                    _langitude = value;
                }
            }
        }

        #endregion

        #region Scalar Property Lattitude

        private string _lattitude;

        /// <summary>
        /// Stored as text like Langitude; the pair is not checked together, so one may be set while
        /// the other is null.
        /// </summary>
        [DataMember]
        public string Lattitude
        {
            get { return _lattitude; }
            set
            {
                if (_lattitude != value)
                {
                    _lattitude = value;
                }
            }
        }

        #endregion

        #region Scalar Property Email

        private string _email;

        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                // No format check; the value is stored as assigned, including null or an empty
                // string.
                if (_email != value)
                {
                    _email = value;
                }
            }
        }

        #endregion

        #region Scalar Property Phone

        /// <summary>
        /// Phone and Fax are independent strings with no shared format or normalisation.
        /// </summary>
        private string _phone;

        [DataMember]
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                }
            }
        }

        #endregion

        #region Scalar Property Fax

        /// <summary>
        /// Fax is stored as given, null by default, with no check against Phone.
        /// </summary>
        private string _fax;

        [DataMember]
        public string Fax
        {
            get { return _fax; }
            set
            {
                if (_fax != value)
                {
                    _fax = value;
                }
            }
        }

        #endregion

        #region Scalar Property URL

        /// <summary>
        /// Kept as a raw string; nothing here parses it into a Uri or checks that it is well
        /// formed.
        /// </summary>
        private string _uRL;

        [DataMember]
        public string URL
        {
            get { return _uRL; }
            set
            {
                if (_uRL != value)
                {
                    _uRL = value;
                }
            }
        }

        #endregion

        #region Scalar Property Iceportal

        /// <summary>
        /// This property and the string properties that follow it through TravelPortHotel share one
        /// pattern: each holds its own text column and is read and written independently.
        /// </summary>
        private string _iceportal;

        [DataMember]
        public string Iceportal
        {
            get { return _iceportal; }
            set
            {
                // Null and an empty string count as different values here, so assigning either one
                // over the other is written.
                if (_iceportal != value)
                {
                    _iceportal = value;
                }
            }
        }

        #endregion

        #region Scalar Property DOTW

        /// <summary>
        /// Like Iceportal, this column holds text only; the class gives it no meaning beyond
        /// storage.
        /// </summary>
        private string _dOTW;

        [DataMember]
        public string DOTW
        {
            get { return _dOTW; }
            set
            {
                if (_dOTW != value)
                {
                    _dOTW = value;
                }
            }
        }

        #endregion

        #region Scalar Property GTA

        private string _gTA;

        [DataMember]
        public string GTA
        {
            get { return _gTA; }
            set
            {
                if (_gTA != value)
                {
                    _gTA = value;
                }
            }
        }

        #endregion

        #region Scalar Property HotelBeds

        /// <summary>
        /// Each of these columns defaults to null, so any column that is never assigned reads null
        /// rather than an empty string.
        /// </summary>
        private string _hotelBeds;

        [DataMember]
        public string HotelBeds
        {
            get { return _hotelBeds; }
            set
            {
                if (_hotelBeds != value)
                {
                    _hotelBeds = value;
                }
            }
        }

        #endregion

        #region Scalar Property LOH

        private string _lOH;

        [DataMember]
        public string LOH
        {
            get { return _lOH; }
            set
            {
                if (_lOH != value)
                {
                    _lOH = value;
                }
            }
        }

        #endregion

        #region Scalar Property GTE

        private string _gTE;

        [DataMember]
        public string GTE
        {
            get { return _gTE; }
            set
            {
                if (_gTE != value)
                {
                    _gTE = value;
                }
            }
        }

        #endregion

        #region Scalar Property VaiCom

        private string _vaiCom;

        [DataMember]
        public string VaiCom
        {
            get { return _vaiCom; }
            set
            {
                if (_vaiCom != value)
                {
                    _vaiCom = value;
                }
            }
        }

        #endregion

        #region Scalar Property Booking

        /// <summary>
        /// Booking is a plain string column, null by default, with the same compare-then-write
        /// setter.
        /// </summary>
        private string _booking;

        [DataMember]
        public string Booking
        {
            get { return _booking; }
            set
            {
                if (_booking != value)
                {
                    _booking = value;
                }
            }
        }

        #endregion

        #region Scalar Property Yalago

        private string _yalago;

        [DataMember]
        public string Yalago
        {
            get { return _yalago; }
            set
            {
                if (_yalago != value)
                {
                    _yalago = value;
                }
            }
        }

        #endregion

        #region Scalar Property Sabre

        /// <summary>
        /// No link between these string columns is checked; any subset can be set.
        /// </summary>
        private string _sabre;

        [DataMember]
        public string Sabre
        {
            get { return _sabre; }
            set
            {
                if (_sabre != value)
                {
                    _sabre = value;
                }
            }
        }

        #endregion

        #region Scalar Property C_24x7

        private string _c_24x7;

        [DataMember]
        public string C_24x7
        {
            get { return _c_24x7; }
            set
            {
                if (_c_24x7 != value)
                {
                    _c_24x7 = value;
                }
            }
        }

        #endregion

        #region Scalar Property IcePortal_image

        /// <summary>
        /// IcePortal_image and IcePortal_Brochure are separate from Iceportal; setting one leaves
        /// the other two unchanged.
        /// </summary>
        private string _icePortal_image;

        [DataMember]
        public string IcePortal_image
        {
            get { return _icePortal_image; }
            set
            {
                if (_icePortal_image != value)
                {
                    _icePortal_image = value;
                }
            }
        }

        #endregion

        #region Scalar Property IcePortal_Brochure

        private string _icePortal_Brochure;

        [DataMember]
        public string IcePortal_Brochure
        {
            get { return _icePortal_Brochure; }
            set
            {
                if (_icePortal_Brochure != value)
                {
                    _icePortal_Brochure = value;
                }
            }
        }

        #endregion

        #region Scalar Property HotelRack

        /// <summary>
        /// From here on the backing fields use a capitalised name such as _HotelRack; they behave
        /// like the lower-case fields above.
        /// </summary>
        private string _HotelRack;

        [DataMember]
        public string HotelRack
        {
            get { return _HotelRack; }
            set
            {
                if (_HotelRack != value)
                {
                    _HotelRack = value;
                }
            }
        }

        #endregion

        #region Scalar Property RateHawk

        private string _RateHawk;

        [DataMember]
        public string RateHawk
        {
            get { return _RateHawk; }
            set
            {
                if (_RateHawk != value)
                {
                    _RateHawk = value;
                }
            }
        }

        #endregion

        #region Scalar Property Ibyta

        private string _Ibyta;

        [DataMember]
        public string Ibyta
        {
            get { return _Ibyta; }
            set
            {
                if (_Ibyta != value)
                {
                    _Ibyta = value;
                }
            }
        }

        #endregion

        #region Scalar Property TBO

        /// <summary>
        /// Fields named in capitals, such as _TBO, still follow the same compare-then-write setter.
        /// </summary>
        private string _TBO;

        [DataMember]
        public string TBO
        {
            get { return _TBO; }
            set
            {
                if (_TBO != value)
                {
                    _TBO = value;
                }
            }
        }

        #endregion

        #region Scalar Property RezLive

        private string _RezLive;

        [DataMember]
        public string RezLive
        {
            get { return _RezLive; }
            set
            {
                if (_RezLive != value)
                {
                    _RezLive = value;
                }
            }
        }

        #endregion

        #region Scalar Property TeamAmerica

        private string _TeamAmerica;

        [DataMember]
        public string TeamAmerica
        {
            get { return _TeamAmerica; }
            set
            {
                if (_TeamAmerica != value)
                {
                    _TeamAmerica = value;
                }
            }
        }

        #endregion

        #region Scalar Property TravelPortHotel

        /// <summary>
        /// Last of the string columns; it ends the run that starts at Iceportal.
        /// </summary>
        private string _TravelPortHotel;

        [DataMember]
        public string TravelPortHotel
        {
            get { return _TravelPortHotel; }
            set
            {
                if (_TravelPortHotel != value)
                {
                    _TravelPortHotel = value;
                }
            }
        }

        #endregion

        #region Scalar Property CreatedDateTime

        /// <summary>
        /// Nullable timestamp: null shows that no creation time was supplied, rather than
        /// DateTime.MinValue.
        /// </summary>
        private Nullable<System.DateTime> _createdDateTime;

        [DataMember]
        public Nullable<System.DateTime> CreatedDateTime
        {
            get { return _createdDateTime; }
            set
            {
                // Lifted DateTime equality compares ticks only, so a value equal in ticks but with
                // another Kind is not written and the old Kind stays.
                if (_createdDateTime != value)
                {
                    _createdDateTime = value;
                }
            }
        }

        #endregion

        #region Scalar Property UpdatedDatetime

        /// <summary>
        /// Nothing here updates UpdatedDatetime when other properties change; it moves only when
        /// assigned directly.
        /// </summary>
        private Nullable<System.DateTime> _updatedDatetime;

        [DataMember]
        public Nullable<System.DateTime> UpdatedDatetime
        {
            get { return _updatedDatetime; }
            set
            {
                // It is also not checked to fall after CreatedDateTime; both timestamps are stored
                // as given.
                if (_updatedDatetime != value)
                {
                    _updatedDatetime = value;
                }
            }
        }

        #endregion

    }
}
