/*
 * One quotation in full listing form. It holds the quotation id and number, corporate and
 * sub-agency keys, expiry, lead source and lead passenger contacts, CC emails, lost reason and
 * competitor, contact details and total price. It also carries audit fields, company and agency
 * names with their language ids, the owning user's name and hierarchy, status text and id, and
 * segment and travel date lists. QutationId, CorporateLangId and UserId are the only non-nullable
 * numeric members.
 */
using System;

namespace MELTAFEN.Models;

public class spquotationallResult
{
    /// <summary>
    /// The spelling is kept as it stands; any by-name binding depends on it.
    /// </summary>
    public int QutationId
    {
        get;
        set;
    }

    public string QutationNo
    {
        get;
        set;
    }

    public int? CorporateId
    {
        get;
        set;
    }

    public int? SubAgencyId
    {
        get;
        set;
    }

    public DateTime? ExpiryDate
    {
        get;
        set;
    }

    public string LeadSource
    {
        get;
        set;
    }

    public string LeadPaxEmail
    {
        get;
        set;
    }

    public string LeadPaxName
    {
        get;
        set;
    }

    public string LeadPaxPhone
    {
        get;
        set;
    }

    /// <summary>
    /// A single string, so several addresses share one value and must be split by the reader.
    /// </summary>
    public string CCEmails
    {
        get;
        set;
    }

    public string LostReason
    {
        get;
        set;
    }

    public string LostTo
    {
        get;
        set;
    }

    public string ContactNo
    {
        get;
        set;
    }

    public string ContactEmail
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable decimal with no column type set here, unlike the decimal(13,5) amounts in the
    /// booking rows.
    /// </summary>
    public decimal? TotalPrice
    {
        get;
        set;
    }

    public string CreatedBy
    {
        get;
        set;
    }

    public DateTime? CreatedOn
    {
        get;
        set;
    }

    public string ModifyBy
    {
        get;
        set;
    }

    public DateTime? ModifyOn
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable, while SubAgencyLangId is nullable, so a row always has a corporate language id
    /// but may lack a sub-agency one.
    /// </summary>
    public int CorporateLangId
    {
        get;
        set;
    }

    public string CompanyName
    {
        get;
        set;
    }

    public int? SubAgencyLangId
    {
        get;
        set;
    }

    public string AgencyName
    {
        get;
        set;
    }

    public int UserId
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable short, so the user type may be missing even though UserId is always set.
    /// </summary>
    public short? UserTypeId
    {
        get;
        set;
    }

    public string FirstName
    {
        get;
        set;
    }

    public string LastName
    {
        get;
        set;
    }

    public string DisplayName
    {
        get;
        set;
    }

    public int? ReportingTo
    {
        get;
        set;
    }

    public int? Branchid
    {
        get;
        set;
    }

    public int? LeadPaxUserId
    {
        get;
        set;
    }

    /// <summary>
    /// Status, QuotationStatusValue and QuotationStatusId are separate members, and nothing here
    /// keeps them consistent.
    /// </summary>
    public string Status
    {
        get;
        set;
    }

    public string QuotationStatusValue
    {
        get;
        set;
    }

    public int? QuotationStatusId
    {
        get;
        set;
    }

    /// <summary>
    /// SegmentList and TravelDateList each pack a list into one string, so they need parsing to get
    /// single segments or dates.
    /// </summary>
    public string SegmentList
    {
        get;
        set;
    }

    public string TravelDateList
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so quotations without a follow-up user return null.
    /// </summary>
    public int? CorporateFollowUpUserId
    {
        get;
        set;
    }
}
