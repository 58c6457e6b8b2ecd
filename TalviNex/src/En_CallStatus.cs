/*
 * Ten call states, Ringing 0 through Incoming 9, in declaration order.
 */
namespace TalviNex
{
    public enum En_CallStatus
    {
        Ringing,Answered,Transfered,Disconnect,
        RingOut,
        OnCall,
        OffCall,
        Connected,
        Anonymous,
        Incoming
    }

}
