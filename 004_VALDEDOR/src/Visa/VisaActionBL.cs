using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Visa
{
    /// <summary>
    /// Visa actions (Reissue, Extension, ...): for a booked visa type, the visa type its action books.
    /// </summary>
    public static class VisaActionBL
    {
        /// <summary>
        /// The target visa type of the active action named ActionName set up for the visa type
        /// VisaTypeId; 0 when no such action is set up.
        /// </summary>
        public static int FetchVisaActionID(int VisaTypeId, string ActionName)
        {
            using (STPEntities entities = new STPEntities())
            {
                return entities.VisaAction.Where(x => x.ActionVisaType == VisaTypeId && x.Action == ActionName && x.IsActive == true)
                    .Select(x => x.TargetVisaType).FirstOrDefault() ?? 0;
            }
        }
    }
}
