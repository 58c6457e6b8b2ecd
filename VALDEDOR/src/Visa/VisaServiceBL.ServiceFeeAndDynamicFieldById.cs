using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        /// <summary>
        /// The visa service-fee rule with this id; null when there is none.
        /// </summary>
        public static VisaServicefee FatchVisaServicByID(int VisaServiceid)
        {
            using (STPEntities entities = new STPEntities())
            {
                return entities.VisaServicefee.Where(x => x.VisaServiceid == VisaServiceid).FirstOrDefault();
            }
        }

        /// <summary>
        /// The visa dynamic field with this id; null when there is none.
        /// </summary>
        public static VisaDynamicFieldMaster FatchVisaDynamicField(int VisaFieldId)
        {
            using (STPEntities entities = new STPEntities())
            {
                return entities.VisaDynamicFieldMaster.Where(x => x.VisaFieldId == VisaFieldId).FirstOrDefault();
            }
        }
    }
}
