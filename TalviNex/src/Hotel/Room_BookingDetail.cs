/*
 * Records the room and rate a hotel booking selected, together with its pricing breakdown,
 * confirmation data and cancellation rules. It also provides a copy constructor that builds an
 * independent snapshot of another instance. Scalar and string values are assigned straight across;
 * strings are immutable, so sharing them is harmless. The cancellation-rule list is the only
 * mutable member, and it gets its own list, so edits to the copy's rules never reach the source.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public partial class Room_BookingDetail
    {
        public decimal Selected_RateBasis_AgencyFee { get; set; }
        public decimal Selected_RateBasis_ManualDiscount { get; set; }
        public string Selected_RoomTypeName { get; set; }
        public string Selected_RateBasisName { get; set; }
        public decimal Selected_RateBasis_NetPrice { get; set; }
        public DateTime Selected_CheckInDate { get; set; }
        public DateTime Selected_CheckOutDate { get; set; }
        /// <summary>
        /// Selected_NoOfNIghts is stored on its own and is not computed from the check-in and
        /// check-out dates, so a caller that changes the dates must update it too.
        /// </summary>
        public int Selected_NoOfNIghts { get; set; }
        public string Selected_SabreHotelPNRNo { get; set; }
        public string Selected_SabrePaymentText { get; set; }
        public string Selected_SabreHotelAmountText { get; set; }
        public string Selected_SabreHotelStatus { get; set; }
        public string Selected_SabreHotelPhone { get; set; }
        public bool Confirm_Status { get; set; }
        public string Confirm_BookingReferenceNo { get; set; }
        public string Confirm_BookingCode { get; set; }
        /// <summary>
        /// CancellationRules is null by default and stays null after copying a source whose list is
        /// null.
        /// </summary>
        public List<string> CancellationRules { get; set; }
        public decimal Selected_RateBasis_GrossServiceFee { get; set; }
        public decimal Selected_RateBasis_MarkupFee { get; set; }
        public decimal Selected_RateBasis_AutoDiscount { get; set; }
        public decimal Selected_RateBasis_Price { get; set; }
        public decimal Selected_RateBasis_ServiceFee { get; set; }
        public decimal Selected_RateBasis_VATRate { get; set; }
        public decimal Selected_RateBasis_VATAmount { get; set; }
        public decimal Selected_RateBasis_OrginalNetPrice { get; set; }
        public decimal Selected_RateBasis_OrginalPrice { get; set; }
        public decimal Selected_RateBasis_OrginalServiceFee { get; set; }
        public string Selected_RoomTypeCode { get; set; }
        /// <summary>
        /// Selected_RateBasisId is an Int16, so it holds ids only from -32768 to 32767.
        /// </summary>
        public Int16 Selected_RateBasisId { get; set; }
        public string CurrentStatus { get; set; }

        /// <summary>
        /// Leaves every property at its default, with null strings, zero amounts, DateTime.MinValue
        /// dates and a null rule list.
        /// </summary>
        public Room_BookingDetail()
        {
        }

        /// <summary>
        /// Copies every value of the given object; lists are copied into new lists.
        /// </summary>
        public Room_BookingDetail(Room_BookingDetail obj)
        {
            // A null source yields an object in the same state as the parameterless constructor
            // rather than throwing.
            if (obj == null)
            {
                return;
            }
            // Every property declared in this class is copied below, so a newly added property
            // must also be assigned here or copies will silently lose it.
            Selected_RateBasis_AgencyFee = obj.Selected_RateBasis_AgencyFee;
            Selected_RateBasis_ManualDiscount = obj.Selected_RateBasis_ManualDiscount;
            Selected_RoomTypeName = obj.Selected_RoomTypeName;
            Selected_RateBasisName = obj.Selected_RateBasisName;
            Selected_RateBasis_NetPrice = obj.Selected_RateBasis_NetPrice;
            Selected_CheckInDate = obj.Selected_CheckInDate;
            Selected_CheckOutDate = obj.Selected_CheckOutDate;
            Selected_NoOfNIghts = obj.Selected_NoOfNIghts;
            Selected_SabreHotelPNRNo = obj.Selected_SabreHotelPNRNo;
            Selected_SabrePaymentText = obj.Selected_SabrePaymentText;
            Selected_SabreHotelAmountText = obj.Selected_SabreHotelAmountText;
            Selected_SabreHotelStatus = obj.Selected_SabreHotelStatus;
            Selected_SabreHotelPhone = obj.Selected_SabreHotelPhone;
            Confirm_Status = obj.Confirm_Status;
            Confirm_BookingReferenceNo = obj.Confirm_BookingReferenceNo;
            Confirm_BookingCode = obj.Confirm_BookingCode;
            if (obj.CancellationRules != null)
            {
                // Building a new List from the source means adding, removing or replacing a rule
                // on either object leaves the other unchanged, for example a copy of ["A","B"]
                // keeps two rules after the source clears its list.
                CancellationRules = new List<string>(obj.CancellationRules);
            }
            Selected_RateBasis_GrossServiceFee = obj.Selected_RateBasis_GrossServiceFee;
            Selected_RateBasis_MarkupFee = obj.Selected_RateBasis_MarkupFee;
            Selected_RateBasis_AutoDiscount = obj.Selected_RateBasis_AutoDiscount;
            Selected_RateBasis_Price = obj.Selected_RateBasis_Price;
            Selected_RateBasis_ServiceFee = obj.Selected_RateBasis_ServiceFee;
            Selected_RateBasis_VATRate = obj.Selected_RateBasis_VATRate;
            Selected_RateBasis_VATAmount = obj.Selected_RateBasis_VATAmount;
            Selected_RateBasis_OrginalNetPrice = obj.Selected_RateBasis_OrginalNetPrice;
            Selected_RateBasis_OrginalPrice = obj.Selected_RateBasis_OrginalPrice;
            Selected_RateBasis_OrginalServiceFee = obj.Selected_RateBasis_OrginalServiceFee;
            Selected_RoomTypeCode = obj.Selected_RoomTypeCode;
            Selected_RateBasisId = obj.Selected_RateBasisId;
            CurrentStatus = obj.CurrentStatus;
        }
    }
}
