/*
 * Tears down the COM event connection while holding a lock on this provider instance, so it cannot
 * interleave with other code that locks the same instance.
 */
namespace e24PaymentPipeLib {

    internal sealed partial class e24PaymentPipeEvents_EventProvider {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        public void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                // Once the object has been torn down, the connection point is null and the whole
                // block is skipped, so a second call does nothing.
                if ((m_ConnectionPoint != null)) {
                    foreach (e24PaymentPipeEvents_SinkHelper sinkHelper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Setting the connection point to null is what lets a later call skip the
                    // teardown.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
