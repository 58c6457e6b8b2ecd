/*
 * Describes one web service usage record: the company and PCC it belongs to, the provider and
 * service that were called, who made the call and when, and how the response came back.
 */
using System;

namespace MELTAFEN.Models;

public class spGetWebServiceUsageResult
{
    public string PCC
    {
        get;
        set;
    }

    public string CompanyType
    {
        get;
        set;
    }

    public string CompanyName
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so a row may carry no usage id at all; check HasValue before using it as a key.
    /// </summary>
    public int? WS_Usage_Id
    {
        get;
        set;
    }

    public string ProviderName
    {
        get;
        set;
    }

    public string ServiceType
    {
        get;
        set;
    }

    public string ServiceName
    {
        get;
        set;
    }

    public DateTime? CreatedOn
    {
        get;
        set;
    }

    public string CreatedBy
    {
        get;
        set;
    }

    /// <summary>
    /// A plain integer with no unit stated here; it is null when the row has no timing.
    /// </summary>
    public int? ResponseTime
    {
        get;
        set;
    }

    public string ResponseStatus
    {
        get;
        set;
    }
}
