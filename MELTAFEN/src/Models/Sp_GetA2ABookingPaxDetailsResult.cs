/*
 * Plain data holder with no logic for one passenger. Unlike
 * Sp_GetA2ABookingDetailsFromTemplateIDResult, DOB and the document dates here are nullable
 * DateTime rather than strings.
 */
using System;

namespace MELTAFEN.Models;

public class Sp_GetA2ABookingPaxDetailsResult
{
    public int? ManualId { get; set; }

    /// <summary>
    /// BookingId and PaxId are non-nullable and read zero when unset, while ManualId, SuperPNR and
    /// LockValue may be null.
    /// </summary>
    public int BookingId { get; set; }

    public int PaxId { get; set; }

    public string Type { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public DateTime? DOB { get; set; }

    public string Title { get; set; }

    public string Gender { get; set; }

    public string DocumentNumber { get; set; }

    public string DocumentCountry { get; set; }

    public string DocumentNationality { get; set; }

    public DateTime? DocumentIssueDate { get; set; }

    public DateTime? DocumentExpireDate { get; set; }

    public string Customer { get; set; }

    public long? SuperPNR { get; set; }

    public int? LockValue { get; set; }
}
