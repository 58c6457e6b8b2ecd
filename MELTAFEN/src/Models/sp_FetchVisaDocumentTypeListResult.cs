/*
 * Plain data holder with no logic for one document type rule, with nullable ids, age bounds and
 * flags.
 */
namespace MELTAFEN.Models;

public class sp_FetchVisaDocumentTypeListResult
{
    public int Id { get; set; }

    public int? DocumentCategoryId { get; set; }

    public string DocumentName { get; set; }

    public string DocumentType { get; set; }

    public int? VisaGroupTypeId { get; set; }

    public string VisaGroupTypeName { get; set; }

    public int? NationalityGroupId { get; set; }

    public string Nationalities { get; set; }

    public string NationalityGroupName { get; set; }

    public string DestinationCountryCode { get; set; }

    public int? DocumentSequence { get; set; }

    public int? GenericDocumentId { get; set; }

    /// <summary>
    /// FromAge and ToAge are nullable, and nothing here checks that FromAge does not exceed ToAge.
    /// </summary>
    public int? FromAge { get; set; }

    public int? ToAge { get; set; }

    /// <summary>
    /// The flags are nullable bools, so each may be true, false or null. This class does not keep
    /// IsOnlyForAdult and IsOnlyForChild exclusive.
    /// </summary>
    public bool? IsMandatoryBasedOnAge { get; set; }

    public bool? IsOnlyForAdult { get; set; }

    public bool? IsOnlyForChild { get; set; }

    public bool? IsMandatoryForAdult { get; set; }

    public bool? IsMandatoryForChild { get; set; }

    public bool? IsActive { get; set; }

    public bool? IsDeleted { get; set; }
}
