/*
 * Confirms a visa order by calling InsertBooking, then WhatsappBL.WhatsappNotify with the Visa
 * module name, and catches any exception to return false.
 */
using MELTAFEN;
using TalviNex;
using ZentaVik;
using System;
using System.Net.Http;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;

namespace VALDEDOR.Visa
{
    public partial class VisaServiceBL
    {
        public static bool ConfirmOrdering()
        {
            try
            {
                InsertBooking();

                // This runs only if InsertBooking did not throw. If this call throws, the method
                // returns false even though the booking was already inserted.
                WhatsappBL.WhatsappNotify(En_STP_Module.Visa.ToString());
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(" Error in ConfirmOrdering Visa Service BL", ex);
                return false;
            }
        }
    }
}
