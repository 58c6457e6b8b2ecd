using System.Runtime.InteropServices;

namespace e24PaymentPipeLib
{
	/// <summary>
	/// The event interface of the e24PaymentPipeEvents source; e24PaymentPipeEvents_EventProvider connects its handlers.
	/// </summary>
	[ComEventInterface(typeof(e24PaymentPipeEvents), typeof(e24PaymentPipeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface e24PaymentPipeEvents_Event
	{
	}
}
