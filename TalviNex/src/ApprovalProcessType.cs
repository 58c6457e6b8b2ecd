namespace TalviNex
{
    /// <summary>
    /// Numbered from 1, so a default value of 0 matches neither process.
    /// </summary>
    public enum ApprovalProcessType
    {
        /// <summary>
        /// Send request to all group users and one who approve remaining will be rejected
        /// </summary>
        ShotGun = 1,
        /// <summary>
        /// Send to one user in a group and wait for a response if approve then move on to next level else reject
        /// </summary>
        onebyone = 2
    }
}
