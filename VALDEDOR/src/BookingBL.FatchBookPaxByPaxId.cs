using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex.Model;

namespace VALDEDOR
{
    public static partial class BookingBL
    {
        /// <summary>
        /// The passenger as the visa pages edit it (the model UpdatePaxVisaDetails writes back): its
        /// BookPaxDetails values under the same names, with the birth place in Arabic and the booking's
        /// parent VMS file number. An unknown PaxId gives an empty model.
        /// </summary>
        public static BookPaxDetailsModel FatchBookPaxByPaxId(int PaxId)
        {
            BookPaxDetailsModel model = new BookPaxDetailsModel();
            BookPaxDetails pax = FetchPaxDetailsByPaxId(PaxId);
            if (pax == null)
            {
                return model;
            }
            foreach (var property in typeof(BookPaxDetailsModel).GetProperties())
            {
                object value = typeof(BookPaxDetails).GetProperty(property.Name)?.GetValue(pax);
                if (value != null)
                {
                    property.SetValue(model, value);
                }
            }
            model.Visa_BirthPlaceAR = pax.BirthPlaceAR;
            using (STPEntities db = new STPEntities())
            {
                model.ParentVMSFileNO = db.BookMaster.Where(b => b.BookingId == pax.BookingId).Select(b => b.ParentVMSFileNo).FirstOrDefault();
            }
            return model;
        }
    }
}
