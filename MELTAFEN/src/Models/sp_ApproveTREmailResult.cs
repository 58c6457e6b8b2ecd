/*
 * Pairs a user id with an email address.
 */
namespace MELTAFEN.Models;

public class sp_ApproveTREmailResult
{
    public int UserId
    {
        get;
        set;
    }

    public string Email
    {
        get;
        set;
    }
}
