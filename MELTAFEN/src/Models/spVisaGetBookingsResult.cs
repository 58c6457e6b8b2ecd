/*
 * One row of a visa booking listing. It gathers the transaction and PNR identifiers, client and
 * agency keys, issue and travel dates, issuer, reporter and verifier, amounts and fees, supplier
 * and provider, several status strings, visa lifecycle dates, deposit data, guarantor contact and
 * insurance flags. Several properties carry Column attributes, either to reach source names that
 * contain spaces or to fix decimal(13,5) storage. Amounts are mixed: Amount is text, while the fee
 * and price fields are decimals.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class spVisaGetBookingsResult
{
    public string Transactions
    {
        get;
        set;
    }

    public int PaxId
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable long, so every row has a master PNR number, unlike TransNo and SearchId, which
    /// may be null.
    /// </summary>
    public long MasterPNRNo
    {
        get;
        set;
    }

    public int? TransNo
    {
        get;
        set;
    }

    public string Client
    {
        get;
        set;
    }

    public string BackOfficeID
    {
        get;
        set;
    }

    public int? SearchId
    {
        get;
        set;
    }

    /// <summary>
    /// IssueDateOnly and IssueDate are separate nullable dates, so code must pick the one it needs;
    /// nothing here keeps them in step.
    /// </summary>
    public DateTime? IssueDateOnly
    {
        get;
        set;
    }

    public DateTime? IssueDate
    {
        get;
        set;
    }

    public int? SubAgencyId
    {
        get;
        set;
    }

    public int? CorporateId
    {
        get;
        set;
    }

    public string BookingType
    {
        get;
        set;
    }

    /// <summary>
    /// TravelDateOnly and TravelDate likewise stand side by side as independent nullable dates.
    /// </summary>
    public DateTime? TravelDateOnly
    {
        get;
        set;
    }

    public DateTime? TravelDate
    {
        get;
        set;
    }

    /// <summary>
    /// The source names "Booking Detail" and "Pax Detail" contain spaces, so the Column attribute
    /// is the only link between each property and its column.
    /// </summary>
    [Column("Booking Detail")]
    public string BookingDetail
    {
        get;
        set;
    }

    [Column("Pax Detail")]
    public string PaxDetail
    {
        get;
        set;
    }

    public string PNRNo
    {
        get;
        set;
    }

    public string DocumentNumber
    {
        get;
        set;
    }

    /// <summary>
    /// Held as a string, unlike the decimal amounts below, so arithmetic on it needs parsing first.
    /// </summary>
    public string Amount
    {
        get;
        set;
    }

    /// <summary>
    /// Bound to the spaced column name "Issued By"; keep the attribute text exact.
    /// </summary>
    [Column("Issued By")]
    public string IssuedBy
    {
        get;
        set;
    }

    public string LPO_Number
    {
        get;
        set;
    }

    public string VMS_FileNO
    {
        get;
        set;
    }

    public string ParentVMSFileNO
    {
        get;
        set;
    }

    /// <summary>
    /// Bound to "Reported By" in the same way, and ReportedOn holds the matching nullable date.
    /// </summary>
    [Column("Reported By")]
    public string ReportedBy
    {
        get;
        set;
    }

    public DateTime? ReportedOn
    {
        get;
        set;
    }

    /// <summary>
    /// Bound to "Verify By"; VerifyOn holds its nullable date.
    /// </summary>
    [Column("Verify By")]
    public string VerifyBy
    {
        get;
        set;
    }

    public DateTime? VerifyOn
    {
        get;
        set;
    }

    public string LPOAttachment
    {
        get;
        set;
    }

    public int? UserId
    {
        get;
        set;
    }

    public string UserName
    {
        get;
        set;
    }

    public int? Branchid
    {
        get;
        set;
    }

    public int? ReportingTo
    {
        get;
        set;
    }

    /// <summary>
    /// A lower-case name kept as it stands; any by-name binding depends on this exact spelling.
    /// </summary>
    public string supplier
    {
        get;
        set;
    }

    /// <summary>
    /// The column name equals the property name, so the attribute only sets the type decimal(13,5):
    /// at most 8 digits before the point and 5 after, for example 12345678.12345.
    /// </summary>
    [Column("InvoiceAmount", TypeName = "decimal(13,5)")]
    public decimal? InvoiceAmount
    {
        get;
        set;
    }

    /// <summary>
    /// Unlike the other amounts, this one is a non-nullable decimal, so it reads 0 when no refund
    /// insurance price is present.
    /// </summary>
    [Column("RefundInsurancePrice", TypeName = "decimal(13,5)")]
    public decimal RefundInsurancePrice
    {
        get;
        set;
    }

    [Column("NetAmount", TypeName = "decimal(13,5)")]
    public decimal? NetAmount
    {
        get;
        set;
    }

    public int? VoidedBy
    {
        get;
        set;
    }

    public string VisaDownload
    {
        get;
        set;
    }

    public string PreviousNationality
    {
        get;
        set;
    }

    public string PreviousNationalityName
    {
        get;
        set;
    }

    public string VisaInsuranceFile
    {
        get;
        set;
    }

    public string VisaPostedApplication
    {
        get;
        set;
    }

    public DateTime? VisaFirstUsage
    {
        get;
        set;
    }

    public DateTime? VisaExpiryDate
    {
        get;
        set;
    }

    public string TicketType
    {
        get;
        set;
    }

    public int? VoidedRefNo
    {
        get;
        set;
    }

    public int? CancelRefNo
    {
        get;
        set;
    }

    /// <summary>
    /// DisplayinDSR and EBOOSflag are nullable bools, so null is separate from false.
    /// </summary>
    public bool? DisplayinDSR
    {
        get;
        set;
    }

    public bool? EBOOSflag
    {
        get;
        set;
    }

    /// <summary>
    /// Uses the same decimal(13,5) type as InvoiceAmount; a fee of 25 is held as 25.00000.
    /// </summary>
    [Column("ServiceFee", TypeName = "decimal(13,5)")]
    public decimal? ServiceFee
    {
        get;
        set;
    }

    public string PG_ReceiptNo
    {
        get;
        set;
    }

    public string Provider
    {
        get;
        set;
    }

    public string Source
    {
        get;
        set;
    }

    public string PassengerEmail
    {
        get;
        set;
    }

    public string PassengerPhone
    {
        get;
        set;
    }

    /// <summary>
    /// The status strings from GDFRA_Status to GroupingStatus are free text with no allowed values
    /// enforced here.
    /// </summary>
    public string GDFRA_Status
    {
        get;
        set;
    }

    public string SupplierStatus
    {
        get;
        set;
    }

    public string SystemStatus
    {
        get;
        set;
    }

    public string VMSStatus
    {
        get;
        set;
    }

    public string VisaDepositRefundStatus
    {
        get;
        set;
    }

    public string GDFRA_User
    {
        get;
        set;
    }

    public string RobotName
    {
        get;
        set;
    }

    public string VisaEmailStatus
    {
        get;
        set;
    }

    public string GroupingStatus
    {
        get;
        set;
    }

    public string VisaOwner
    {
        get;
        set;
    }

    public string PassportNumber
    {
        get;
        set;
    }

    public string VisaFileNo
    {
        get;
        set;
    }

    /// <summary>
    /// VisaReceiveDate, VisaEnteredDate and VisaExitedDate are non-nullable, so a visa not yet
    /// received, entered or exited shows DateTime.MinValue rather than null.
    /// </summary>
    public DateTime VisaReceiveDate
    {
        get;
        set;
    }

    public DateTime VisaEnteredDate
    {
        get;
        set;
    }

    public DateTime VisaExitedDate
    {
        get;
        set;
    }

    public DateTime? VisaOverstayEmailFollowUpDate
    {
        get;
        set;
    }

    public bool? IsVMSPost
    {
        get;
        set;
    }

    public string VisaVerificationType
    {
        get;
        set;
    }

    /// <summary>
    /// DepositAmt and BaseFare share the decimal(13,5) type; both are nullable, so a missing
    /// deposit is null rather than 0.
    /// </summary>
    [Column("DepositAmt", TypeName = "decimal(13,5)")]
    public decimal? DepositAmt
    {
        get;
        set;
    }

    [Column("BaseFare", TypeName = "decimal(13,5)")]
    public decimal? BaseFare
    {
        get;
        set;
    }

    public string Visa_GuarantorName
    {
        get;
        set;
    }

    public string Visa_GuarantorEmailAddress
    {
        get;
        set;
    }

    public string Visa_GuarantorContactNumber
    {
        get;
        set;
    }

    public string Visa_ApplicationNo
    {
        get;
        set;
    }

    public string VisaOverstayEmailFollowUpRemark
    {
        get;
        set;
    }

    public string ImmigrationRVNo
    {
        get;
        set;
    }

    /// <summary>
    /// VerifiedBy and VerifiedOn are separate members from VerifyBy and VerifyOn above, and each
    /// pair is read on its own.
    /// </summary>
    public string VerifiedBy
    {
        get;
        set;
    }

    public DateTime? VerifiedOn
    {
        get;
        set;
    }

    public bool? IsVisaVerified
    {
        get;
        set;
    }

    public int? GuarantorId
    {
        get;
        set;
    }

    public string CouponCode
    {
        get;
        set;
    }

    public string VisaDeposit_Remark
    {
        get;
        set;
    }

    public string Visa_InsPlanCode
    {
        get;
        set;
    }

    public bool? Is_VisaInsurance_Book
    {
        get;
        set;
    }

    /// <summary>
    /// OverstayDays and ValidityDays are nullable counts, so null means no figure rather than zero
    /// days.
    /// </summary>
    public int? OverstayDays
    {
        get;
        set;
    }

    public int? ValidityDays
    {
        get;
        set;
    }

    public string StaxTransactionNo
    {
        get;
        set;
    }

    public string DepositIIMID
    {
        get;
        set;
    }

    public string DepositTrackingNo
    {
        get;
        set;
    }

    public string CustomerBranch
    {
        get;
        set;
    }

    public string VisaGroupType
    {
        get;
        set;
    }
}
