namespace TalviNex
{
    /// <summary>
    /// Numbered from 1; 0 is not a valid action.
    /// </summary>
    public enum ApprovaldoAction
    {
        /// <summary>
        /// nothing to do in this level
        /// </summary>
        Nothing = 1,
        /// <summary>
        /// send mail to designated approver
        /// </summary>
        EmailToApprover = 2,
        /// <summary>
        /// move request to next level
        /// </summary>
        TransferToNextLevel = 3
    }
}
