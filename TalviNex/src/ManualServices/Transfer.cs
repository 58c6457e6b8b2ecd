/*
 * Data for a manually entered transfer booking. Transfer holds the trip, pickup and dropoff
 * details, cost, fee, VAT and payment fields, along with lists of PriceDetails and
 * PassengerDetails. PriceDetails repeats the vehicle and pricing fields for one priced line, and
 * PassengerDetails holds the contact data for one traveller. No member computes another, so totals
 * such as NetTotal, Cost and Sales hold only what callers assign.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.ManualServices
{
    /// <summary>
    /// A single transfer booking. The vehicle and price fields here sit alongside the per-line
    /// copies in Vehiclepricedetails and are not kept in sync with them.
    /// </summary>
    public class Transfer
    {
        public string Supp { get; set; }
        public string SuppRef { get; set; }
        public int Trip { get; set; }
        public string PickupForm { get; set; }
        public string DropoffTo { get; set; }
        /// <summary>
        /// Date and time are separate nullable values, and null means not given.
        /// </summary>
        public DateTime? PickupDate { get; set; }
        public DateTime? PickupTime { get; set; }
        public DateTime? DropoffDate { get; set; }
        public DateTime? DropoffTime { get; set; }
        /// <summary>
        /// Null until assigned, so callers must create the list before adding lines.
        /// </summary>
        public List<PriceDetails> Vehiclepricedetails { get; set; }
        public string VehType { get; set; }
        public string VehName { get; set; }
        public string DriverName { get; set; }
        public string DriverContact { get; set; }
        public string TransType { get; set; }
        public int VehCnt { get; set; }
        public string BookingConf { get; set; }
        public string Currency { get; set; }
        public decimal CostFCY { get; set; }
        public decimal CostLCY { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal ExtFee1 { get; set; }
        public decimal ExtFee2 { get; set; }
        public decimal ExtFee3 { get; set; }
        public decimal Discount { get; set; }
        public decimal BaseFare { get; set; }
        public decimal NetTotal { get; set; }
        public decimal Cost { get; set; }
        public decimal Sales { get; set; }
        public decimal AgencyFee { get; set; }
        /// <summary>
        /// Within this namespace, PassengerDetails refers to the class at the end of this file, not
        /// to the SabreWebservices type of the same name.
        /// </summary>
        public List<PassengerDetails> PassengerDetails { get; set; }
        public string CancelPolicy { get; set; }
        public DateTime? LastCxlDate { get; set; }
        public string IntRmrks { get; set; }
        public string ExtRmrks { get; set; }
        public string ManualSupplier { get; set; }
        public string OtherServiceType { get; set; }
        public int SearchId { get; set; }
        public int WalletID { get; set; }
        public int VATCode { get; set; }
        public decimal VATPercent { get; set; }
        public decimal VATAmount { get; set; }
        public decimal InputVAT { get; set; }
        public int NewBookingId { get; set; }
        /// <summary>
        /// Nullable, so it has three states: true, false, or null when unset.
        /// </summary>
        public bool? AllowLPO { get; set; }
        public bool SendMailForItinerary { get; set; }
        public string ConfirmNo { get; set; }
        public string ServiceType { get; set; }
        public decimal InvoiceAmount { get; set; }
        public string CRVoucherNo { get; set; }
        public decimal CRVoucherAmount { get; set; }
        /// <summary>
        /// Not nullable, so it holds DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime CRApprovalOn { get; set; }
        public string CRApprovalBy { get; set; }
        public decimal OfflinePaymentFee { get; set; }
        public decimal OfflineCC { get; set; }
        public decimal Cash { get; set; }
        public string JourneyName { get; set; }
        public string QuoteNo { get; set; }
        public decimal Cheque { get; set; }
        public decimal CheapestAmount { get; set; }
        public string CheapestDescription { get; set; }
        public decimal MaximumAmount { get; set; }
        public string MaximumDescription { get; set; }
        public int Reasonidforbooking { get; set; }
        public string ReasonRemark { get; set; }
        public string VccRequest { get; set; }
        public string Remarks { get; set; }
        public Int64 NewSuperPNRNo { get; set; }
        public string InvoiceType { get; set; }
        public string OfflineModule { get; set; }
        public En_PaymentType PaymentType { get; set; }
        public bool IsOffline { get; set; }
        public string AdvanceRVNo { get; set; }
        public Decimal AdvanceRVAmt { get; set; }
        public string OfflineTransactionType { get; set; }
        public string CurrentServiceCode { get; set; }
        public string OfflineTripType { get; set; }
        public bool IsXO { get; set; }
        public bool IsNoCreditLimitCheck { get; set; }
    }

    /// <summary>
    /// One priced line for a transfer. SupplierCost and RefundToCustomer have no counterpart on
    /// Transfer.
    /// </summary>
    public class PriceDetails
    {
        public string TransType { get; set; }
        public string VehType { get; set; }
        public string VehName { get; set; }
        public string DriverName { get; set; }
        public string DriverContact { get; set; }
        public int VehCnt { get; set; }
        public string BookingConf { get; set; }
        public string Currency { get; set; }
        public decimal CostFCY { get; set; }
        public decimal CostLCY { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal ExtFee1 { get; set; }
        public decimal ExtFee2 { get; set; }
        public decimal ExtFee3 { get; set; }
        public decimal Discount { get; set; }
        public decimal Cost { get; set; }
        public decimal Sales { get; set; }
        public decimal NetTotal { get; set; }
        public decimal SupplierCost { get; set; }
        public decimal RefundToCustomer { get; set; }
        public decimal InputVAT { get; set; }
        public string OtherType { get; set; }
    }
    /// <summary>
    /// Contact details of one traveller on a transfer; ProfileId is 0 until it is assigned.
    /// </summary>
    public class PassengerDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Phone_CountryCode { get; set; }
        public int ProfileId { get; set; }
    }
}
