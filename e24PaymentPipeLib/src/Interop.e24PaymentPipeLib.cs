/*
 * Connects .NET StatusMessage handlers to a COM connection point, found on the container object
 * passed to the constructor. Adding a handler finds the connection point the first time it is
 * needed and advises a new sink helper that holds the handler. Removing a handler unadvises that
 * handler's sink. Both paths lock on the provider instance. When the last sink is removed, the
 * connection point is released, so the next add has to look it up again.
 */
#pragma warning disable 1591
namespace e24PaymentPipeLib {
    
    internal sealed partial class e24PaymentPipeEvents_EventProvider : e24PaymentPipeEvents_Event, System.IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful Advise, in the order they were added.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp0 = new System.Guid(new byte[] {
                    0xef,
                    0xf9,
                    0xee,
                    0x78,
                    0xe9,
                    0x38,
                    0xd5,
                    0x11,
                    0x9b,
                    0x13,
                    0x0,
                    0xe0,
                    0xb8,
                    0x18,
                    0x45,
                    0x71});
            // FindConnectionPoint takes the interface ID by ref and returns the matching
            // connection point through pCP.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp0, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_StatusMessage(e24PaymentPipeEvents_StatusMessageEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Null means the provider has never been initialized, or the last handler was
                // removed and the connection point released.
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                e24PaymentPipeEvents_SinkHelper sinkHelper = new e24PaymentPipeEvents_SinkHelper();
                int cookie = 0;
                // The cookie from Advise is the only handle Unadvise accepts later, so it is
                // stored on the sink.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_StatusMessageDelegate = handler;
                // Adding the same handler twice creates two sinks and two advises, and each remove
                // call undoes one of them.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_StatusMessage(e24PaymentPipeEvents_StatusMessageEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    for (
                    ; (index < cnt); index = (index + 1)) {
                        e24PaymentPipeEvents_SinkHelper sinkHelper = ((e24PaymentPipeEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((null != sinkHelper.m_StatusMessageDelegate) 
                                    && (sinkHelper.m_StatusMessageDelegate.Equals(handler) == true))) {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // cnt was read before RemoveAt, so 1 means the list is now empty; with
                            // two sinks, cnt is 2 and the connection point stays.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public e24PaymentPipeEvents_EventProvider(object pIConnectionPointContainer) {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pIConnectionPointContainer));
        }
        public void Dispose() {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
