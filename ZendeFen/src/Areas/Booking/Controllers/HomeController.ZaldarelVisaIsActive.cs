/*
 * Reads the Zaldarel_VisaIsActive setting as an integer, using 0 when it is empty.
 */
using System;
using ObbeMex;

namespace ZendeFen.Areas.Booking.Controllers
{
    public partial class HomeController
    {
        private static int Zaldarel_VisaIsActive => Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Zaldarel_VisaIsActive")) ? "0" : Shared.Value("Zaldarel_VisaIsActive").ToString());
    }
}
