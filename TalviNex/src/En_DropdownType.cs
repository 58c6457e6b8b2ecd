/*
 * Dropdown list kinds, numbered implicitly in one sequence from LeadSourceCall at 0 to OtherType
 * at 39.
 */
namespace TalviNex
{
    public enum En_DropdownType
    {
        /// <summary>
        /// Values are implicit; Visa_Faith is last at 29, and new kinds belong after it.
        /// </summary>
        LeadSourceCall, 
        QuotationStatus, LostWithReason, DocumentType,
        Visa_PassportType, Visa_MaritalStatus, Visa_Religion, Visa_Profession, 
        Visa_Relationship, Visa_Education, Visa_Area, Visa_Emirate, Visa_City, Visa_Purpose, 
        Visa_Duration, 
        Visa_EntryType, VisaBotGdfraStatus,
        Cms_PageName,
        Flight_Destination,
        Flight_TravelType,
        BlogCategory,
        Visa_Gender,
        Visa_DocumentType,
        Visa_GroupType,
        Requested_ServicesType,
        PaymentVia,
        ProfileDocumentType,
        Visa_SalesMainCategory,
        Visa_SalesSubCategory,
        VehicleType,
        Offline_OtherServiceType,
        Offline_ServiceType,
        PaymentMethod,
        /// <summary>
        /// Visa_Faith is 33; five more members follow it, ending with OtherType at 39.
        /// </summary>
        Visa_Faith,
        Booking_ServiceType,
        PageName,
        Visa,
        /// <summary>
        /// PAYMENT_VIA (37) and PaymentVia (25) differ only in case and underscore and are separate
        /// values.
        /// </summary>
        PAYMENT_VIA,
        OtherServiceType,
        OtherType
    }
}
