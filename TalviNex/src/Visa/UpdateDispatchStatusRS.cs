/*
 * Wraps an UpdateDispatchStatus in UpdateDispatchStatusResult, which is a public field, not a
 * property.
 */
namespace TalviNex.Visa
{
    public class UpdateDispatchStatusRS
    {
        public UpdateDispatchStatus UpdateDispatchStatusResult;
    }
}
