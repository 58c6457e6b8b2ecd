/*
 * Describes one passenger's visa application export. It starts with booking keys and travel
 * document data, then adds parent names, marital, religious, education and profession details, the
 * birthplace, an address split into inside fields plus one outside string, a full guarantor block
 * and an additional reference. Two properties use the Column attribute to reach source column
 * names that contain spaces. BookingId and BookDate are the only members that are non-nullable
 * value types.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models;

public class spVisaDocumentExportResult
{
    /// <summary>
    /// A C# identifier cannot contain a space, so this attribute binds the property to the column
    /// name "Super PNRNo". The property itself can be renamed freely, but the attribute text must
    /// stay as it is for the binding to hold.
    /// </summary>
    [Column("Super PNRNo")]
    public long? SuperPNRNo
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable, so every row has a booking id, unlike PaxId below, which may be null.
    /// </summary>
    public int BookingId
    {
        get;
        set;
    }

    public int? PaxId
    {
        get;
        set;
    }

    /// <summary>
    /// Non-nullable DateTime, so an unset value reads as DateTime.MinValue rather than null.
    /// </summary>
    public DateTime BookDate
    {
        get;
        set;
    }

    public string Gender
    {
        get;
        set;
    }

    public DateTime? DOB
    {
        get;
        set;
    }

    public string Title
    {
        get;
        set;
    }

    public string FirstName
    {
        get;
        set;
    }

    public string MiddleName
    {
        get;
        set;
    }

    public string LastName
    {
        get;
        set;
    }

    public string DocumentType
    {
        get;
        set;
    }

    public string DocumentNumber
    {
        get;
        set;
    }

    public string DocumentNationality
    {
        get;
        set;
    }

    public string DocumentCountry
    {
        get;
        set;
    }

    /// <summary>
    /// The document issue and expiry dates are both nullable, so either may be missing
    /// independently of the other.
    /// </summary>
    public DateTime? DocumentIssueDate
    {
        get;
        set;
    }

    public DateTime? DocumentExpireDate
    {
        get;
        set;
    }

    public string DocumentIssuePlace
    {
        get;
        set;
    }

    public string Phone
    {
        get;
        set;
    }

    public string Email
    {
        get;
        set;
    }

    /// <summary>
    /// Bound to the spaced column name "Arrival Date" in the same way as SuperPNRNo; keep the
    /// attribute text exact.
    /// </summary>
    [Column("Arrival Date")]
    public DateTime? ArrivalDate
    {
        get;
        set;
    }

    /// <summary>
    /// GDRFA_User and GDRFA_Status are plain strings with no fixed set of values checked here.
    /// </summary>
    public string GDRFA_User
    {
        get;
        set;
    }

    public string GDRFA_Status
    {
        get;
        set;
    }

    public string FatherName
    {
        get;
        set;
    }

    public string MotherName
    {
        get;
        set;
    }

    public string MaritalStatus
    {
        get;
        set;
    }

    public string Religion
    {
        get;
        set;
    }

    public string Education
    {
        get;
        set;
    }

    public string Profession
    {
        get;
        set;
    }

    public string BirthCountry
    {
        get;
        set;
    }

    public string BirthPlace
    {
        get;
        set;
    }

    /// <summary>
    /// Emirate through InSideFlatVillaNo break the inside address into separate parts, whereas
    /// OutSideAddress below carries the whole outside address as a single string.
    /// </summary>
    public string Emirate
    {
        get;
        set;
    }

    public string InsideCity
    {
        get;
        set;
    }

    public string InSideStreet
    {
        get;
        set;
    }

    public string InSideBuildingVilla
    {
        get;
        set;
    }

    public string InSideArea
    {
        get;
        set;
    }

    public string InSideFlatVillaNo
    {
        get;
        set;
    }

    public string OutSideAddress
    {
        get;
        set;
    }

    public string PreviousNationality
    {
        get;
        set;
    }

    /// <summary>
    /// The guarantor fields run from GuarantorName to GuarantorRelationshipwiththeVisitor. Their
    /// dates are nullable, so each one can be absent when no guarantor is given.
    /// </summary>
    public string GuarantorName
    {
        get;
        set;
    }

    public string GuarantorContactNumber
    {
        get;
        set;
    }

    public string GuarantorEmailAddress
    {
        get;
        set;
    }

    public string GuarantorHomeAddress
    {
        get;
        set;
    }

    public string GuarantorPassportNumber
    {
        get;
        set;
    }

    public DateTime? GuarantorPassportDateofIssue
    {
        get;
        set;
    }

    public DateTime? GuarantorPassportDateofExpiry
    {
        get;
        set;
    }

    public string GuarantorPassportNationality
    {
        get;
        set;
    }

    public string GuarantorPassportVisaNumber
    {
        get;
        set;
    }

    public DateTime? GuarantorPassportVisaExpiryDate
    {
        get;
        set;
    }

    public string GuarantorCompanyName
    {
        get;
        set;
    }

    public string GuarantorCompanyAddress
    {
        get;
        set;
    }

    public string GuarantorRelationshipwiththeVisitor
    {
        get;
        set;
    }

    /// <summary>
    /// A second contact person, separate from the guarantor, with only a name and a number.
    /// </summary>
    public string AdditionalReferenceName
    {
        get;
        set;
    }

    public string AdditionalReferenceContactNumber
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so rows for visitors without a residence visa leave it null.
    /// </summary>
    public DateTime? ExpiryDateofResidenceVisa
    {
        get;
        set;
    }
}
