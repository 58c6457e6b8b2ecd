/*
 * Holds eight process-wide ManualResetEvent fields of HotelSearchBL, each created unsignalled. A
 * WaitOne on any of them blocks until some thread calls Set, and a set event stays signalled until
 * Reset. Being static, each event is shared by every request running in the process.
 */
using System.Threading;

namespace VALDEDOR.Hotel
{
    public static partial class HotelSearchBL
    {
        // Signalled by each supplier search thread when it finishes (one event per search group).
        public static ManualResetEvent s_reset = new ManualResetEvent(false);
        public static ManualResetEvent s_reset2 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset3 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset4 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset5 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset6 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset7 = new ManualResetEvent(false);
        public static ManualResetEvent s_reset8 = new ManualResetEvent(false);
    }
}
