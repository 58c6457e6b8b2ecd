/*
 * Result and state models for the car flow. Car_Search_Result describes one offered car with its
 * price breakdown. Car_Detail_Result wraps that result with the pickup and drop-off offices and
 * lists of cancellation rules, extras, packages and rental terms. Car_Search_RQ1 carries a search
 * together with the selected prices, the payment gateway result, booking numbers, policy flags and
 * VAT. Every class here except Car_Search_RQ1 is marked [Serializable], which binary serialization
 * requires of each type in an object graph.
 */
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Car
{
    [Serializable]
    public class Car_Search_Result
    {
        public string CarId { get; set; }
        public string Acriss { get; set; }
        public bool AirConditioning { get; set; }
        public bool AirportPickUpLocation { get; set; }
        public int BrokerId { get; set; }
        public string BrokerName { get; set; }
        public string CarHireCompany { get; set; }
        public string CarHireCompanyLogo { get; set; }
        public string CarModel { get; set; }
        public string Category { get; set; }
        public string DriveType { get; set; }
        public string FuelType { get; set; }
        public bool GPS { get; set; }
        public int NumberOfBaggages { get; set; }
        public int NumberOfDoors { get; set; }
        public int NumberOfPassenges { get; set; }
        public int NumberOfSuitcases { get; set; }
        public string PackageName { get; set; }
        public string PicLargeURL { get; set; }
        public string PicSmallURL { get; set; }
        public string PromoCode { get; set; }
        public string RepresentingCategory { get; set; }
        public string TransmissionType { get; set; }

        /// <summary>
        /// Price members come in adjusted and Original pairs, such as FinalPrice with OriginalPrice
        /// and ServiceFee with OriginalServiceFee. Nothing here derives one from the other, so
        /// whoever fills the object must set each of them.
        /// </summary>
        public decimal FinalPrice { get; set; }
        public decimal FinalPriceInSupplierCurrency { get; set; }
        public decimal OriginalPrice { get; set; }
        public decimal OriginalPriceInSupplierCurrency { get; set; }
        public decimal PayOnArrivalFinal { get; set; }
        public decimal PayOnArrivalOriginal { get; set; }
        public decimal TotalBasePrice { get; set; }
        public decimal OriginalTotalBasePrise { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal SubAgentFee { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal NetPrice { get; set; }
        public decimal OriginalServiceFee { get; set; }
        public decimal OriginalSubAgentFee { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal ManualDiscount { get; set; }
    }

    [Serializable]
    public class Car_Detail_Result
    {
        public Car_Search_Result CarBasicDeail { get; set; }
        public OfficeDetail DropoffOffice { get; set; }
        public OfficeDetail PickupOffice { get; set; }
        /// <summary>
        /// These four are public fields, not properties, so they start null and are skipped by
        /// binders and serializers that read only properties; binary serialization under
        /// [Serializable] does include fields.
        /// </summary>
        public List<CancellationRule> CancellationRule_List;
        public List<CarExtras> CarExtras_List;
        public List<PackageDetails> PackageDetails_List;
        public List<CarRentalTerm> CarRentalTerm_List;
    }

    [Serializable]
    public class CancellationRule
    {
        /// <summary>
        /// Computed on each read and has no setter: a null or empty FromDate reads as "Today", and
        /// any other value is returned unchanged.
        /// </summary>
        public string FromDateValue
        {
            get
            {

                return string.IsNullOrEmpty(FromDate) ? "Today" : FromDate;
            }
        }
        /// <summary>
        /// A null or empty ToDate reads as "Onward", so a rule with neither date set reads "Today"
        /// to "Onward".
        /// </summary>
        public string ToDateValue
        {
            get
            {

                return string.IsNullOrEmpty(ToDate) ? "Onward" : ToDate;
            }
        }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public bool NoShow { get; set; }
        public decimal Charge { get; set; }
        public bool IsCancellationRestricted { get; set; }
        public string Description { get; set; }
    }

    [Serializable]
    public class OfficeDetail
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string PhoneNumber { get; set; }
    }

    [Serializable]
    public class CarExtras
    {
        public string CarExtraId { get; set; }
        public string Currency { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
    }

    [Serializable]
    public class PackageDetails
    {
        public string PackageName { get; set; }

    }

    [Serializable]
    public class CarRentalTerm
    {
        public string Condition { get; set; }

        public string[] ConditionDetail { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// Search and booking state, in groups: search fields first, then Selected_* price totals, PG_*
    /// gateway results, the new booking and record numbers, policy limits, and VAT figures. Nothing
    /// here links these groups or checks them against one another.
    /// </summary>
    public class Car_Search_RQ1
    {
        [Required]
        public string PickUpLocation { get; set; }
        [Required]
        public string DropOffLocation { get; set; }
        [Required]
        public DateTime PickUpDate { get; set; }
        [Required]
        public string PickUpTime { get; set; }
        [Required]
        public DateTime DropOffDate { get; set; }
        [Required]
        public string DropOffTime { get; set; }
        /// <summary>
        /// Counts are shorts, so each holds at most 32767, and none of them is Required.
        /// </summary>
        public short NumberOfAdult { get; set; }
        public short NumberOfChildren { get; set; }
        public short NumberOfInfant { get; set; }
        /// <summary>
        /// Required on a non-nullable int never fails, so a DriverAge of 0 passes validation.
        /// </summary>
        [Required]
        public int DriverAge { get; set; }
        [Required]
        public string CaptchaValue { get; set; }
        public short TotalCars { get; set; }

        /// <summary>
        /// Declared without an access modifier, so it is private: outside code, binders and
        /// property-based serializers cannot read or set it.
        /// </summary>
        Cars_Selected_Car Selected_Car { get; set; }
        public decimal Selected_NetTotal { get; set; }
        public decimal Selected_ServiceFee { get; set; }
        public decimal Selected_OriginServiceFee { get; set; }
        public decimal Selected_GrossServiceFee { get; set; }
        public decimal Selected_MarkupFee { get; set; }
        public decimal Selected_AgencyFee { get; set; }
        public decimal Selected_AutoDiscount { get; set; }
        public decimal Selected_ManualDiscount { get; set; }
        public decimal Selected_PG_ServiceFee { get; set; }
        public decimal Selected_SubAgentFee { get; set; }
        public decimal Selected_OriginalSubAgentFee { get; set; }
        public decimal Selected_OrginalNetTotal { get; set; }
        public decimal Selected_PriceOrigin { get; set; }

        public int PG_ReceiptId { get; set; }
        public string PG_ReceiptNo { get; set; }
        public string PG_TransactionNo { get; set; }
        public string PG_CreditCardNo { get; set; }
        public decimal PG_Amount { get; set; }
        /// <summary>
        /// Nullable, so it stays null when unset, whereas PG_Amount reads 0 when unset.
        /// </summary>
        public DateTime? PG_CreatedOn { get; set; }
        public string PG_ReferenceID { get; set; }
        public string PG_TrackID { get; set; }
        public string PG_ResultCode { get; set; }

        public int NewBookingId { get; set; }
        public long NewSuperPNRNo { get; set; }

        public long TRNo { get; set; }
        public bool AllowLPO { get; set; }

        public bool SendMailForItinerary { get; set; }
        public bool IsTRRequest { get; set; }
        public bool IsEmailSend { get; set; }

        public int TripTypeId { get; set; }

        /// <summary>
        /// Two separate flags; nothing here keeps them exclusive, so both can be true, or neither.
        /// </summary>
        public bool Is_InPolicy { get; set; }
        public bool Is_OutPolicy { get; set; }
        public decimal minprice { get; set; }
        public decimal maxprice { get; set; }

        public string minpricedescription { get; set; }

        public string maxpricedescription { get; set; }
        public int SearchId { get; set; }
        public string QuotationNo { get; set; }
        public int QuotationDetailId { get; set; }

        /// <summary>
        /// The VAT members are independent values, and VATAmount is not computed from VATRate here.
        /// </summary>
        public decimal VATRate { get; set; }
        public decimal VATAmount { get; set; }
        public decimal InputVAT { get; set; }
        public int VATCode { get; set; }
    }

    /// <summary>
    /// Repeats the price breakdown of Car_Search_Result for the chosen car and adds two
    /// confirmation status strings.
    /// </summary>
    [Serializable]
    public class Cars_Selected_Car
    {
        public string CarId { get; set; }
        /// <summary>
        /// Also private by default, so this list of selected extras can be reached only from inside
        /// Cars_Selected_Car.
        /// </summary>
        List<Cars_Selected_CarExtras> Selected_CarExtras { get; set; }
        public decimal Price { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal OriginalServiceFee { get; set; }
        public decimal PG_ServiceFee { get; set; }
        public decimal NetPrice { get; set; }
        public decimal OriginalNetPrice { get; set; }
        public decimal OriginalPrice { get; set; }
        public string ConfirmStatus { get; set; }
        public decimal GrossServiceFee { get; set; }
        public decimal MarkupFee { get; set; }
        public decimal AgencyFee { get; set; }
        public decimal AutoDiscount { get; set; }
        public decimal ManualDiscount { get; set; }
        public string ConfirmStatusValue { get; set; }
        public decimal SubAgentFee { get; set; }
    }

    [Serializable]
    public class Cars_Selected_CarExtras
    {
        public string CarExtraId { get; set; }
        public string Currency { get; set; }
        public decimal Price { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
    }
}
