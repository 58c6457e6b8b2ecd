/*
 * One email to send for a TR approval: the target user and address, the template id and type,
 * subject and body, an HTML flag, a link flag and traveller name and date.
 */
using System;

namespace MELTAFEN.Models;

public class sp_ApproveTRResult
{
    public int UserId
    {
        get;
        set;
    }

    public string template
    {
        get;
        set;
    }

    public bool? IsLink
    {
        get;
        set;
    }

    public string Email
    {
        get;
        set;
    }

    public int? EmailTemplateId
    {
        get;
        set;
    }

    public string EmailType
    {
        get;
        set;
    }

    public string Subject
    {
        get;
        set;
    }

    public string Body
    {
        get;
        set;
    }

    /// <summary>
    /// Nullable, so null leaves the format undecided; callers choosing between HTML and plain text
    /// must handle it.
    /// </summary>
    public bool? IsHtml
    {
        get;
        set;
    }

    public string TravellerName
    {
        get;
        set;
    }

    public DateTime? TravellerOn
    {
        get;
        set;
    }
}
