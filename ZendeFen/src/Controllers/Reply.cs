namespace ZendeFen.Controllers
{
    /// <summary>
    /// The Result value of a partner/CMS API reply.
    /// </summary>
    public enum Reply
    {
        Success,
        ErrorValidation,
        ErrorException
    }
}
