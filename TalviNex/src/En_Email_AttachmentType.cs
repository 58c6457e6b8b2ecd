/*
 * Attachment kinds NA as 0, the default, and PDF as 1.
 */
namespace TalviNex
{
    public enum En_Email_AttachmentType
    {
        NA, PDF
    }
}
